/*
 * Runs a pickup-and-escape sequence on a half-second tick. When the target reaches the car point
 * it is swapped for a dummy and the car starts moving. A stop trigger lets the target walk out
 * again. The level fails if the car nears the endpoint or hits an over trigger. After the shot,
 * the car and any active target speed up to 4.
 */
using UnityEngine;

public class Level14First : MonoBehaviour {
	public GameObject car;
	public GameObject target;
	public GameObject dummy;
	public GameObject carpoint;
	public GameObject endpoint;
	public float distance;
	public bool once;
	public float distanceover;
	public float timerdelay;
	public static bool escape;
	// Use this for initialization
	void Start () 
	{
		timerdelay = 0.5f;
		escape = false;
		InvokeRepeating( "_Update", 1.0f, 0.5f);
		car.GetComponent<BezierMover>().speed = 3;
	}
	void _Update()
	{
		distance = Vector3.Distance(target.transform.position, carpoint.transform.position);
		distanceover = Vector3.Distance(car.transform.position, endpoint.transform.position);
		if(distanceover < 4.5)
		{
			escape = true;
			LevelFailed();

		}
		if(General.score >= 10)
		{
			GuiScript.completed = true;
		}
		// once makes the swap happen a single time. Without it, a later tick near the car point
		// would hide the target again after the stop trigger shows it.
		if(distance <  4.5 && !once)
		{
			target.SetActive(false);
			dummy.SetActive(true);
			car.GetComponent<BezierMover>().enabled = true;
			once = true;
		}
		if(Gun.shot)
		{
			if(target.activeInHierarchy)
			{
				target.GetComponent<BezierMover>().speed = 4;
				target.GetComponent<Animation>().Play("run");
			}
			car.GetComponent<BezierMover>().speed = 4;
		}


		
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "stop")
		{
			car.GetComponent<BezierMover>().enabled = false;
			target.SetActive(true);
			target.GetComponent<Animation>().Play("walk");
			target.GetComponent<BezierMover>().speed = 1;
		}
		if(col.tag == "over")
		{
			Debug.Log("over");
			car.SetActive(false);
			escape = true;
			LevelFailed();
		}
	}
	void LevelFailed()
	{
		GuiScript.failed = true;
		GuiScript.Instance.FailFunction();
	}
}
