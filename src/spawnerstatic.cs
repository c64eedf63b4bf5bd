/*
 * Every 5 seconds of scaled time, creates enemyspawn at a randomly chosen point's position and
 * rotation and plays its RunForward animation.
 */
using UnityEngine;

public class spawnerstatic : MonoBehaviour {
    public GameObject enemyspawn;
    private float timer;
    public GameObject[] points;
    public int i;
    // Use this for initialization
    void Start()
    {
        timer = 5;
    }

    // Update is called once per frame
    void Update()
    {

        if (timer > 0)
            timer = timer - Time.deltaTime;

        if (timer <= 0)
        {
            // Integer Random.Range excludes 5, so i runs 0 to 4 and points needs at least five
            // entries.
            i = Random.Range(0, 5);

            GameObject enemy = Instantiate(enemyspawn,points[i].transform.position,points[i].transform.rotation);
            enemy.GetComponent<Animation>().Play("RunForward");
            timer = 5;
        }
    }
}
