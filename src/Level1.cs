/*
 * Checks every half second, starting after 1 s, whether target is within 2 units of destination.
 * If it is, the script raises escape, fails the level through GuiScript and hides target. A
 * General.score of 10 or more raises GuiScript.completed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level1 : MonoBehaviour
{
    public GameObject target;
    public GameObject destination;
    public float distance;
    public float timerdelay;
    public static bool escape;
   

    // Use this for initialization
    void Start()
    {
        timerdelay = 0.5f;
        escape = false;
        InvokeRepeating("_Update", 1, 0.5f);
    }



    void _Update()
    {
        distance = Vector3.Distance(target.transform.position, destination.transform.position);

        if (distance < 2)
        {
            escape = true;
            LevelFailed();
            target.SetActive(false);
        }

        if (General.score >= 10)
        {
            GuiScript.completed = true;
        }

    }



    void LevelFailed()
    {
        GuiScript.failed = true;
        GuiScript.Instance.FailFunction();
    }



}
