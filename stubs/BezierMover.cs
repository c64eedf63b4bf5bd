// Stand-in for the path-mover package: moves its object through its path points at speed units a
// second, facing where it goes, and stops at the last point.
using UnityEngine;

public class BezierMover : MonoBehaviour
{
    public float speed;
    public Transform[] path = new Transform[0];
    int next;

    void Update()
    {
        if (next >= path.Length)
        {
            return;
        }
        Vector3 target = path[next].position;
        if (target - transform.position != Vector3.zero)
        {
            transform.LookAt(path[next]);
        }
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if (transform.position == target)
        {
            next++;
        }
    }
}
