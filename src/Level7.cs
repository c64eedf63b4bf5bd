/*
 * On a half-second tick, sets the car's speed to 2.5 after the shot and fails the level near the
 * destination. The fail range and the completion score depend on the loaded scene index.
 */
using UnityEngine;

public class Level7 : MonoBehaviour {

	public GameObject car;
	public float delay;
	public GameObject destination;
	public float distance;
	public static bool escape;
	// Use this for initialization
	void Start () {
		escape = false;
		InvokeRepeating( "_Update", 1.0f, 0.5f);
		delay =0.5f;
	}
	
	// Update is called once per frame
	void _Update () {
		distance = Vector3.Distance(destination.transform.position, transform.position);
		if(Gun.shot)
		{
			if(delay>0)
			{
				// delay starts at 0.5, so the first tick after the shot brings it to 0 and the car
				// speeds up in that same tick.
				delay -= 0.5f;
			}
			if(delay<=0)
			{
				car.GetComponent<BezierMover>().speed=2.5f;
			}

		}

		if(Application.loadedLevel == 15 &&  distance< 15)
		{
			escape = true;
			LevelFailed();	
		}
		if(distance<2)
		{
			escape = true;
			LevelFailed();
		}
		if(Application.loadedLevel == 12 && General.score >= 20)
		{
			GuiScript.completed = true;
		}


		if(Application.loadedLevel == 15 &&  General.score >= 10)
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
