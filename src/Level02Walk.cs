/*
 * Moves a walking target for one level on a half-second tick, starting after 1 s. Once Gun.shot is
 * set, the target switches to a faster run one tick later. The level fails through the static
 * escape flag and GuiScript.FailFunction when the target comes within 3 units of Target or this
 * object touches a collider tagged stopper. A General.score of 10 or more raises
 * GuiScript.completed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level02Walk : MonoBehaviour
{
    public GameObject Girl;

    public float timerdelay;

    public GameObject car;
    public GameObject Target;
	public static bool escape;
	public float distance;
    // Use this for initialization
    void Start()
    {
        timerdelay = 0.5f;
        escape = false;
        InvokeRepeating("_Update", 1, 0.5f);
    }



    void _Update()
    {
        if (escape )
        {
            // After escape is set, the tick stops, so the distance check cannot fail the level a
            // second time.
            return;
        }
		distance = Vector3.Distance(Target.transform.position, this.transform.position);
		if (distance <= 3)
		{
			Girl.SetActive(false);
			escape = true;
			LevelFailed();

		}

        if (!Gun.shot)
        {
            Girl.GetComponent<BezierMover>().speed = 1.0f;
            Girl.GetComponent<Animation>().Play("walk");
        }

		

		if (Gun.shot)
        {

			

			// This runs in the 0.5 s repeating tick, so each tick counts 0.5 s off the delay.
			if (timerdelay > 0)
            {
                timerdelay -= 0.5f;
            }

            if (timerdelay <= 0)
            {
                Girl.GetComponent<Animation>().Play("run");
                Girl.GetComponent<BezierMover>().speed = 2.0f;
            }
            
        }
        if (General.score >= 10)
        {
            GuiScript.completed = true;
        }



    }



    void LevelFailed()
    {
        GuiScript.failed = true;
        // FailFunction reads escape for this level's scene, so escape must already be set when
        // this runs.
        GuiScript.Instance.FailFunction();
    }

	private void OnTriggerEnter(Collider col)
    {

        if(col.tag == "stopper")
        {
            escape = true;
            Girl.SetActive(false);
            LevelFailed();
        }
    }

}
