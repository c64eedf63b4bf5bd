/*
 * Holds six enemies idle until the gun fires, then after a half-second delay switches on their
 * attack, navigation and movement components at speed 1. Update runs every frame and reads the
 * static Gun.shot and General.score values. It sets GuiScript.completed once the score reaches 60.
 */
using UnityEngine;

public class Level11 : MonoBehaviour {
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	public GameObject enemy5;
	public GameObject enemy6;
	public float delay;

	// Use this for initialization
	void Start () 
	{
		// Start clears both static result flags so the outcome of an earlier level does not carry
		// into this one.
		GuiScript.failed = false;
		GuiScript.completed = false;
		delay = 0.5f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(General.score >= 60)
		{
			GuiScript.completed = true;
		}
		// Until the shot, the idle clips are played again on every frame.
		if(!Gun.shot)
		{
			enemy1.GetComponent<Animation>().Play("Idle1");
			enemy3.GetComponent<Animation>().Play("Idle");
			enemy2.GetComponent<Animation>().Play("Idle2");
			enemy4.GetComponent<Animation>().Play("Idle1");
			enemy5.GetComponent<Animation>().Play("Idle");
			enemy6.GetComponent<Animation>().Play("Idle2");
		}
		if(Gun.shot)
		{
			if(delay>0)
			{
				// Time.deltaTime is the frame time, so the enemies wait about 0.5 s after the
				// shot, which is roughly 30 frames at 60 fps.
				delay -= Time.deltaTime;
			}
			if(delay<=0)
			{
				// Once the delay is used up, this block repeats every frame. It enables the same
				// components and sets each agent's speed to 1 again each time.
				enemy1.GetComponent<Attackers>().enabled=true;
				enemy1.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled=true;
				enemy1.GetComponent<Mover>().enabled=true;
				enemy2.GetComponent<Attackers>().enabled=true;
				enemy2.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled=true;
				enemy2.GetComponent<Mover>().enabled=true;
				enemy3.GetComponent<Attackers>().enabled=true;
				enemy3.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled=true;
				enemy3.GetComponent<Mover>().enabled=true;
				enemy4.GetComponent<Attackers>().enabled=true;
				enemy4.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled=true;
				enemy4.GetComponent<Mover>().enabled=true;
				enemy5.GetComponent<Attackers>().enabled=true;
				enemy5.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled=true;
				enemy5.GetComponent<Mover>().enabled=true;
				enemy6.GetComponent<Attackers>().enabled=true;
				enemy6.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled=true;
				enemy6.GetComponent<Mover>().enabled=true;
				enemy1.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 1;
				enemy2.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 1;
				enemy3.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 1;
				enemy4.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 1;
				enemy5.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 1;
				enemy6.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 1;
			}
		}
	}
}
