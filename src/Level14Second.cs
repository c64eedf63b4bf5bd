/*
 * Runs a scripted car-and-target sequence. The car's BezierMover starts at speed 3. When this
 * object enters a "stop" trigger, the car halts and the target walks in at speed 1. Once the
 * target is within 5 units of carpoint, it is swapped for the dummy and the car moves again. While
 * Gun.shot is set, both movers speed up.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level14Second : MonoBehaviour
{
    public GameObject car;
    public GameObject target;
    public GameObject dummy;
    public GameObject carpoint;
    public float distance;

    public bool once;
    // Start is called before the first frame update
    void Start()
    {
        car.GetComponent<BezierMover>().speed = 3f;
    }

    // Update is called once per frame
    void Update()
    {
        distance = Vector3.Distance(target.transform.position, carpoint.transform.position);

        // Distance is still read from the target after it is deactivated, so without once the swap
        // would repeat every frame.
        if (distance < 5 && once == false)
        {
            target.SetActive(false);
            dummy.SetActive(true);
            car.GetComponent<BezierMover>().enabled = true;
            once = true;
        }

        if(Gun.shot == true)
        {
            if(target.activeInHierarchy == true)
            {
                target.GetComponent<BezierMover>().speed = 6f;                
            }
            car.GetComponent<BezierMover>().speed = 7f;
        }


    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "stop")
        {
            car.GetComponent<BezierMover>().enabled = false;
            target.SetActive(true);
            target.GetComponent<Animation>().Play("walk");
            target.GetComponent<BezierMover>().speed = 1f;
        }

        if (col.tag == "over")
        {
            car.SetActive(false);
        }
    }
}
