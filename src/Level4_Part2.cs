/*
 * After the shot, counts initial up toward the target-to-player distance measured in Start and
 * shows the count with two decimals. The count rises fifty times faster while time runs below half
 * speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level4_Part2 : MonoBehaviour {
	public GameObject target;
	public GameObject Bullet;
	public GameObject player;
	public GameObject soldier;
	public float distance;
	public float distancetraveled;
	public float initial;
	public Text bulletdistance;
	private bool once;
	
	// Use this for initialization
	void Start () {
	distance = Vector3.Distance(target.transform.position,player.transform.position);
		soldier.GetComponent<Animation>().Play("Idle");
			once = false;
	}
	
	// Update is called once per frame
	void Update () {
	if(Gun.shot)
		{
			if(!once)
			{
				initial = 0;
				soldier.GetComponent<Animation>().Play("IdleAim");
				once = true;
			}
			// The counter can overshoot. With distance 100 and a 0.02 s frame it adds 0.2 per
			// frame at normal speed but 10 per frame when slowed, so it may stop above 100.
			if(initial <= distance) 
			{
				if(Time.timeScale < 0.5)
				{ 
					initial += Time.deltaTime * 500;
				}
				else
				{
					initial += Time.deltaTime * 10;
				}
			}
			// Set once the counter has reached the distance.
			if(initial >= distance)
			{
				distancetraveled = initial;
			}
		}
		bulletdistance.text = initial.ToString("F2");
		Debug.Log(initial);
	Bullet = GameObject.FindGameObjectWithTag("Bullet");
		if(General.score >= 20)
		{
			GuiScript.completed = true;
		}
	}
}
