/*
 * Ticks every half second after a one-second wait. After the shot, the crowd and the target start
 * running. The level completes at a score of 10 and fails when this object gets within 3 units of
 * the there point.
 */
using UnityEngine;

public class Level3 : MonoBehaviour {

	public GameObject target;
	public GameObject crowd1;
	public GameObject there;
	public float distance;
	public float timerdelay;
	public static bool escape;

	// Use this for initialization
	void Start () 
	{
		timerdelay = 0.5f;
		escape = false;
		InvokeRepeating( "_Update", 1.0f, 0.5f);
		crowd1.GetComponent<Animation>().Play("idle");
		target.GetComponent<Animation>().Play("walk");
	}
	
	// Update is called once per frame
	void _Update () {
		distance = Vector3.Distance(there.transform.position, transform.position);
		if(Gun.shot)
		{
			crowd1.GetComponent<BezierMover>().enabled=true;
			crowd1.GetComponent<BezierMover>().speed = 2;
			crowd1.GetComponent<Animation>().Play("run");
			target.GetComponent<BezierMover>().speed = 2;
			target.GetComponent<Animation>().Play("run");
		}

		if(General.score >= 10)
		{
			GuiScript.completed = true;
		}
		if(distance <= 3)
		{
			escape = true;
			LevelFailed();
			target.SetActive (false);
		}
		// Scoring while the target is still active sets the failed flag directly, without calling
		// FailFunction.
		if(target.activeInHierarchy && General.score >0)
		{
			GuiScript.failed = true;
		}
	}
	void LevelFailed()
	{
		GuiScript.failed = true;
		GuiScript.Instance.FailFunction();
	}
}
