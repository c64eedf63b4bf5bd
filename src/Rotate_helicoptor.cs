using UnityEngine;

public class Rotate_helicoptor : MonoBehaviour {
    // Use this for initialization
    void Start () {
	
	}

    void FixedUpdate()
    {
        // Turns a fixed 20 degrees per physics step, so speed depends on the fixed timestep.
        transform.Rotate(0, 0, 20);
    }
}
