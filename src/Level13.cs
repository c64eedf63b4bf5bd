/*
 * Keeps ten enemies idle until the shot, then, after 0.5 s of frame time, activates each one
 * through SetEnemy. The level completes at a score of 100. Apart from delay, all state comes from
 * the static Gun.shot, General.score and GuiScript values.
 */
using UnityEngine;

public class Level13 : MonoBehaviour {
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	public GameObject enemy5;
	public GameObject enemy6;
	public GameObject enemy7;
	public GameObject enemy8;
	public GameObject enemy9;
	public GameObject enemy10;
	public float delay;

	// Use this for initialization
	void Start () 
	{
		GuiScript.failed = false;
		GuiScript.completed = false;
		delay = 0.5f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!Gun.shot)
		{
			enemy1.GetComponent<Animation>().Play("Idle1");
			enemy3.GetComponent<Animation>().Play("Idle");
			enemy2.GetComponent<Animation>().Play("Idle2");
			enemy4.GetComponent<Animation>().Play("Idle1");
			enemy5.GetComponent<Animation>().Play("Idle");
			enemy6.GetComponent<Animation>().Play("Idle2");
			enemy7.GetComponent<Animation>().Play("Idle2");
			enemy8.GetComponent<Animation>().Play("Idle2");
			enemy9.GetComponent<Animation>().Play("Idle2");
			enemy10.GetComponent<Animation>().Play("Idle2");
		}
		if(Gun.shot)
		{
			if(delay>0)
			{
				delay -= Time.deltaTime;
			}
			if(delay<=0)
			{
				// These calls run on every frame after the delay, so the components stay enabled
				// and the speed stays at 1.
				SetEnemy(enemy1);
				SetEnemy(enemy2);
				SetEnemy(enemy3);
				SetEnemy (enemy4);
				SetEnemy(enemy5);
				SetEnemy(enemy6);
				SetEnemy(enemy7);
				SetEnemy(enemy8);
				SetEnemy(enemy9);
				SetEnemy(enemy10);
			}

		}
		if(General.score >= 100)
		{
			GuiScript.completed = true;
		}
	}
	private void SetEnemy(GameObject Enemy)
	{
		// A null slot is skipped. The agent is enabled before its speed is set.
		if(Enemy!=null)
		{
			Enemy.GetComponent<Attackers>().enabled=true;
			Enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled=true;
			Enemy.GetComponent<Mover>().enabled=true;
			Enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 1;
		}
	}
}
