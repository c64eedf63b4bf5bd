/*
 * Homes toward the Player-tagged object each frame; on contact it deals 5 damage, sets the shared
 * static hit flag and destroys itself.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
    public float bulletSpeed; 
    public GameObject player;
    public static bool bulletHit;
    void Start()
    {
        // Static, so any new bullet's Start clears a hit set by an earlier one.
        bulletHit = false;
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, player.transform.position, Time.deltaTime * bulletSpeed);
    }
    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            col.gameObject.GetComponent<PlayerHealth>().ApplyDamage(5);
            bulletHit = true;
            Destroy(gameObject);
        }
    }
}
