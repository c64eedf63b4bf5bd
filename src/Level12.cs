using UnityEngine;

/// <summary>
/// Level script where a car carries the target to a "stop" trigger, then the target walks toward
/// the destination. The level fails when the target comes within 1 unit of the destination.
/// </summary>
public class Level12 : MonoBehaviour {

	public GameObject Dummy;
	public GameObject Target;
	public GameObject car;
	public GameObject destination;
	public float distance;
	public float timerdelay;
	public static bool escape;

	// Use this for initialization
	void Start () {
		timerdelay = 0.5f;
		escape = false;
		// Checks run every 0.5 seconds, starting 1 second after Start, not every frame.
		InvokeRepeating( "_Update", 1.0f, 0.5f);
	}
	
	// Update is called once per frame
	void _Update () {
		distance = Vector3.Distance(destination.transform.position, Target.transform.position);
		if(Target.activeInHierarchy && Gun.shot)
		{
		Target.GetComponent<Animation>().Play("run");
		Target.GetComponent<BezierMover>().speed = 2.0f;
		}
		if(!Target.activeInHierarchy && Gun.shot)
		{
			Debug.Log ("over");
		}
		if(distance<= 1.0f)
		{
			escape = true;
			LevelFailed();
			Target.SetActive (false);
		}
		if(General.score >= 10)
		{
			GuiScript.completed = true;
		}
	
	}
	void LevelFailed()
	{
		GuiScript.failed = true;
		GuiScript.Instance.FailFunction();
	}
	/// <summary>
	/// On reaching "stop", the car halts and the dummy is swapped for the live target, which starts
	/// walking.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "stop")
		{
			car.GetComponent<BezierMover>().enabled = false;
			Dummy.SetActive (false);
			Target.SetActive(true);
			Target.GetComponent<Animation>().Play("walk");
			Target.GetComponent<BezierMover>().speed = 2.0f;
		}
	}
}
