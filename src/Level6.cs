using UnityEngine;

/// <summary>
/// Level script for a walking person who runs 0.5 seconds' worth of countdown after the shot. The
/// level fails within 3 units of the destination.
/// </summary>
public class Level6 : MonoBehaviour {

	public GameObject person1;
	public GameObject destination;
	public float distance;
	public float delay;
	public float timerdelay;
	public static bool escape;
	public GameObject zoom;
	// Use this for initialization
	void Start () {
		timerdelay = 0.5f;
		escape = false;
		InvokeRepeating( "_Update", 1.0f, 0.5f);
		person1.GetComponent<Animation>().Play("walk");

	}
	void _Update () {

	distance = Vector3.Distance(destination.transform.position, transform.position);

		if(Gun.shot)
		{
			// delay keeps the Inspector value because Start does not set it. Each step runs every
			// 0.5 seconds and counts that off the delay.
			if(delay>0)
			{
				delay -= 0.5f;
			}
			if(delay<=0)
			{
				person1.GetComponent<Animation>().Play("run");
				person1.GetComponent<BezierMover>().speed=3;
			}
		}

	if(distance < 3)
	{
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
