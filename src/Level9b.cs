/*
 * Spawns a copy of killers every five seconds, cycling through the spawn points. Kills come from
 * the score by integer division, so a score of 35 gives 3 kills and 17 remaining.
 */
using UnityEngine;

public class Level9b : MonoBehaviour {
	public GameObject killers;
	public float timer;
	public int counter;
	public GameObject[] points;
	public static int kills;
	public static int remaining;
	// Use this for initialization
	void Start () 
	{
		GuiScript.failed = false;
		GuiScript.completed = false;
		timer = 5f;
		counter = 0;
		kills = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		kills = General.score /10;
		remaining = 20 - kills;
		if(timer > 0)
		{
			timer -= Time.deltaTime;
		}
		if(timer <= 0)
		{
			Instantiate(killers,points[counter].transform.position,points[counter].transform.rotation);
			// After point 6 the index wraps to 1, so point 0 is used only for the first spawn.
			if(counter<=6)
			{
				counter++;
			}
			if(counter > 6)
			{
				counter = 1;
			}
			timer = 5;
		}

		if(General.score >= 30)
		{
			GuiScript.completed = true;
		}
	}
}
