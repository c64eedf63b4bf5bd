/*
 * Keeps person1 running and, on a half-second tick, sets its speed to 2 once the delay after the
 * shot has run out. The level fails within 3 units of the destination and completes at a score of
 * 30.
 */
using UnityEngine;

public class Level8 : MonoBehaviour {

	// Use this for initialization
	public GameObject person1;
	public GameObject destination;
	public float delay;
	public float distance;
	public float timerdelay;
	public static bool escape;
	// Use this for initialization
	void Start () {
		timerdelay = 0.5f;
		escape = false;
		InvokeRepeating( "_Update", 1.0f, 0.5f);
		person1.GetComponent<Animation>().Play("run");
	}
	void _Update () {
	distance = Vector3.Distance(destination.transform.position, transform.position);
		if(Gun.shot)
		{
			// Start leaves delay at its Inspector value, and each tick takes 0.5 off it.
			if(delay>0)
			{
				delay -= 0.5f;
			}
			if(delay<=0)
			{
				person1.GetComponent<BezierMover>().speed=2;
			}
		}
		if(distance <3)
		{
			Debug.Log("over");
			escape = true;
			LevelFailed();
		}
		if(General.score >= 30)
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
