/*
 * Slows time to 0.05 on start and, after the shot, runs a distance readout up toward the distance
 * between target and player. The counter adds 500 units per scaled second while timeScale is under
 * 0.5, and 10 otherwise; at 0.05 that comes to 25 units per real second. A General.score of 10 or
 * more raises GuiScript.completed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level1_part2 : MonoBehaviour {


    public GameObject target;
    public GameObject Bullet;
    public GameObject player;
    public float distance;
    public float distancetraveled;

    public float initial;
   


    public Text bulletdistance;
    // Use this for initialization
    void Start ()
    {
        Time.timeScale = 0.05f;
        distance = Vector3.Distance(target.transform.position, player.transform.position);
       
    }
	
	// Update is called once per frame
	void Update () {


        if (Gun.shot)
        {
            // The check comes before the add, so the last step can carry initial slightly past
            // distance.
            if(initial <= distance)
            {
                if (Time.timeScale < 0.5)
                {
                    initial += Time.deltaTime * 500;
                }else
                {
                    initial += Time.deltaTime * 10;
                }
            }

            // Set once the counter has reached the distance.
            if(initial >= distance)
            {
                distancetraveled = initial;
            }
        }

        bulletdistance.text = initial.ToString("F2");





        Bullet = GameObject.FindGameObjectWithTag("Bullet");

        if (General.score >= 10)
        {
            GuiScript.completed = true;
        }
    }

}
