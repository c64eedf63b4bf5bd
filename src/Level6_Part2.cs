/*
 * After the shot, puts both soldiers into their aiming pose once. It then counts initial from 0
 * toward the target-to-player distance measured in Start and shows the count with two decimals.
 * The level completes at a score of 30.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level6_Part2 : MonoBehaviour {
	// Use this for initialization
	public GameObject target;
	public GameObject Bullet;
	public GameObject player;
	public GameObject soldier;
	public GameObject soldier2;
	public float distance;
	public float distancetraveled;
	public float initial;
	public Text bulletdistance;
	private bool once;
	
	void Start () {
		distance = Vector3.Distance(target.transform.position,player.transform.position);
		soldier.GetComponent<Animation>().Play("Idle");
		soldier2.GetComponent<Animation>().Play("Idle");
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
				soldier2.GetComponent<Animation>().Play("IdleAim");
				once = true;
			}
			if(initial <= distance) 
			{
				// Below half time scale the rate is 500 per second instead of 10, so a 0.01 s
				// frame adds 5.
				if(Time.timeScale < 0.5)
				{ 
					initial += Time.deltaTime * 500;
				}
				else
				{
					initial += Time.deltaTime * 10;
				}
			}
			if(initial >= distance)
			{
				distancetraveled = initial;

			}
		}

		bulletdistance.text = initial.ToString("F2");
		Debug.Log(initial);
	Bullet = GameObject.FindGameObjectWithTag("Bullet");
		if(General.score >= 30)
		{
			GuiScript.completed = true;
		}
	}
}
