/*
 * Starts the vehicle's BezierMover at speed 10 once Level02Walk.escape is true, and stops it when
 * this trigger meets a collider tagged stopper, then sets the static flag and activates the
 * assigned object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class cars : MonoBehaviour
{
    public GameObject vehicel;
    public static bool walkBitch;
    public GameObject bitch;
    // Start is called before the first frame update
    void Start()
    {
        // Static flag is reset whenever a cars instance starts.
        walkBitch = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Level02Walk.escape == true)
        {
            vehicel.GetComponent<BezierMover>().enabled = true;
            vehicel.GetComponent<BezierMover>().speed = 10f;

        }
    }

    void OnTriggerEnter(Collider carstop)
    {
        if(carstop.tag == "stopper")
        {
            
            vehicel.GetComponent<BezierMover>().speed = 0f;
            vehicel.GetComponent<BezierMover>().enabled = false;
            walkBitch = true;
            bitch.SetActive(true);
        }
    }
}
