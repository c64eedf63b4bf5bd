/*
 * Each frame, it waits 0.5 s of frame time after the shot before setting the car's speed to 2.5.
 * Within 2 units of the destination it sets only the failed flag.
 */
using UnityEngine;

public class Level7a : MonoBehaviour {

	public GameObject car;
	public float delay;
	public GameObject destination;
	public float distance;
	// Use this for initialization
	void Start () 
	{
		GuiScript.failed = false;
		GuiScript.completed = false;
		delay = 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
		distance = Vector3.Distance(destination.transform.position, transform.position);
		if(Gun.shot)
		{
			if(delay>0)
			{
				delay -= Time.deltaTime;
			}
			if(delay<=0)
			{
				car.GetComponent<BezierMover>().speed=2.5f;
			}
			
		}
		if(distance<2)
			
		{
			GuiScript.failed = true;
		}
	}
}
