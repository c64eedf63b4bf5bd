// Stand-in for the bullet kit's bullet: records where it was shot from, flies along its forward,
// and hands the first collider it meets on a step to that collider's AS_BulletHiter.
using UnityEngine;

public class AS_Bullet : MonoBehaviour
{
    public int Damage = 50;
    public float HitForce = 100;
    public float Speed = 300;
    public Vector3 pointShoot;

    void Start()
    {
        pointShoot = transform.position;
    }

    void Update()
    {
        float step = Speed * Time.deltaTime;
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, step))
        {
            AS_BulletHiter hiter = hit.collider.GetComponent<AS_BulletHiter>();
            if (hiter)
            {
                hiter.OnHit(hit, this);
            }
            Destroy(gameObject);
            return;
        }
        transform.position = transform.position + transform.forward * step;
    }
}
