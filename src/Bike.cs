using UnityEngine;
using UnityEngine.SceneManagement;

public class Bike : MonoBehaviour
{
    public GameObject tire1;
    public GameObject tire2;
    public GameObject bike;
    public GameObject rider;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns a fixed 8 degrees per frame, so the wheels spin faster at higher frame rates.
        tire1.transform.Rotate(8, 0, 0);
        tire2.transform.Rotate(8, 0, 0);
        if (General.score >= 10 ) 
        {
            bike.GetComponent<BezierMover>().enabled = false;
            // Adds the Rigidbody only on the first frame that score reaches ten, since this block
            // runs every frame afterwards.
            if (bike.GetComponent<Rigidbody>() == null)
                bike.AddComponent<Rigidbody>();
            bike.GetComponent<Rigidbody>().useGravity = true;
        }
    }
}
