/*
 * Each frame, it waits 0.5 s of frame time after the shot before setting the car's speed to 3. It
 * sets the failed flag when this object comes within 2 units of the destination and marks the
 * level complete at a score of 10.
 */
using UnityEngine;

public class Level4 : MonoBehaviour {


	public GameObject car;
	public float delay;
	public GameObject destination;
	public float distance;
	// Use this for initialization
	void Start () 
	{
		delay = 0.5f;
		GuiScript.failed = false;
		GuiScript.completed = false;

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(General.score >= 10)
		{
			GuiScript.completed = true;
		}

		distance = Vector3.Distance(destination.transform.position, transform.position);
	

		if(Gun.shot)

		{

			if(delay>0)
			{
				delay -= Time.deltaTime;
			}
			if(delay<=0)
			{
			car.GetComponent<BezierMover>().speed=3;

			}
		
		}
		if(distance<2)

		{
			GuiScript.failed = true;
		}
		}
	}
