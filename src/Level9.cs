/*
 * Spawns a copy of killers at the next spawn point every five seconds. It derives kills and
 * remaining from the score at ten points per kill and completes the level at a score of 100.
 */
using UnityEngine;

public class Level9 : MonoBehaviour {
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
		remaining = 10 - kills;
		if(timer > 0)
		{
			timer -= Time.deltaTime;
		}
		if(timer <= 0)
		{
			Instantiate(killers,points[counter].transform.position,points[counter].transform.rotation);
			// Spawns go to point 0, then to points 1 to 6 in a repeating cycle, so points needs at
			// least seven entries.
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
		if(General.score >= 100)
		{
			GuiScript.completed = true;
		}
	}
}
