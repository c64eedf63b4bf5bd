using UnityEngine;

/// <summary>
/// Spins the object by 0.5 degrees about the Y axis every frame, so the speed depends on the frame
/// rate.
/// </summary>
public class GunsRotation : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.Rotate(0, 0.5f, 0);
    }
}
