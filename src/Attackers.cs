using UnityEngine;

/// <summary>
/// An attacker that, within distanceToShoot of the player, raises attack, turns to the player and
/// fires its EnemyBullet every fireRate seconds; out of range it lowers attack.
/// </summary>
public class Attackers : MonoBehaviour
{
    public static bool attack;
    public GameObject Target;
    public Transform rayCastEmitter;
    public GameObject bullet;
    public float fireRate = 1;
    public float fireTimer;
    public float distanceToShoot = 30;

    void Start()
    {
        Target = GameObject.FindGameObjectWithTag("Player");
    }

    void Update()
    {
        if (Vector3.Distance(Target.transform.position, transform.position) <= distanceToShoot)
        {
            attack = true;
            transform.LookAt(Target.transform);
            GetComponent<Animation>().Play("FireGun");
            if (fireTimer > 0)
            {
                fireTimer -= Time.deltaTime;
            }
            if (fireTimer <= 0)
            {
                Instantiate(bullet, rayCastEmitter.position, rayCastEmitter.rotation);
                fireTimer = fireRate;
            }
        }
        else
        {
            attack = false;
        }
    }
}
