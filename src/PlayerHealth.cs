/*
 * Keeps player health in a static field reset to 100 in Start; ApplyDamage subtracts, shakes the
 * camera and triggers GuiScript failure at zero or below.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {
    public static float health;
    public bool once;
    public GameObject shaker;
    // Use this for initialization
    void Start () {
        health = 100;

    }
    public void ApplyDamage(int i)
    {
        health = health - i;
        shaker.GetComponent<CameraSHake>().shake = 0.02f;

        if(health <=0)
        {
            GuiScript.failed = true;
            GuiScript.Instance.FailFunction();
        }
        

    }
}
