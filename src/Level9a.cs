using UnityEngine;

/// <summary>
/// Level script where the target escapes by bike. The level fails when the target comes within 10
/// units of the destination.
/// </summary>
public class Level9a : MonoBehaviour {
	public GameObject bike;
	public GameObject target;
	public GameObject destination;
	public float distance;
	public static bool escape;
	public float timerdelay;
	// Use this for initialization
	void Start () 
	{
		escape = false;
		InvokeRepeating( "_Update", 1.0f, 0.5f);
		timerdelay = 0.5f;
	}
	
	// Update is called once per frame
	private void _Update () {
		distance = Vector3.Distance(target.transform.position, destination.transform.position);
		// After the shot timerdelay counts down 0.5 s each tick, as in Level02Walk, before the
		// bike speeds up.
		if(Gun.shot && timerdelay > 0)
		{
			timerdelay -= 0.5f;
		}
		if(target.activeInHierarchy && Gun.shot &&timerdelay <= 0)
		{
			bike.GetComponent<BezierMover>().speed = 4;
		}
		if(distance < 10)
		{
			escape = true;
			LevelFailed();
			target.SetActive(false);
			// The mass change is applied every tick while the target is within range.
			bike.GetComponent<Rigidbody>().mass = 100;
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
}
