using UnityEngine;

public class PlayerView : MonoBehaviour
{
    public GameObject Target;

    // Use this for initialization
    void Start()
    {

        // Faces Target once at start; later movement of either object is not followed.
        transform.LookAt(Target.transform);

    }

    // Update is called once per frame
    void Update()
    {

    }
}
