/*
 * Sends the target running along its path at speed 4. Every half second it slows the target as its
 * health falls and mirrors that health on a UI bar. The level fails once this object comes within
 * 2 units of the destination.
 */
using UnityEngine;
using UnityEngine.UI;
public class Level15 : MonoBehaviour {

	// Use this for initialization
	public GameObject target;
	public GameObject destination;
	public float distance;
	public UnityEngine.UI.Image EnemyHealth;
	public float temp;
	public float timerdelay;
	public static bool escape;
	
	void Start()
	{
		timerdelay = 0.8f;
		escape = false;
		InvokeRepeating( "_Update", 1.0f, 0.5f);
		target.GetComponent<Animation>().Play("run");
		target.GetComponent<BezierMover>().speed = 4.0f;
	}
	void _Update () {
		distance = Vector3.Distance(destination.transform.position, transform.position);
		if(distance < 2.0f)
		{
			escape = true;
			LevelFailed();
		}
		if(General.score >= 10)
		{
			GuiScript.completed = true;
		}
		// These checks run in order and the last match wins. At hp 450 the speed is 2.5; at hp 200
		// the first two checks match and the speed ends at 2.0.
		if(target.GetComponent<DamageManager>().hp < 500)
		{
			target.GetComponent<BezierMover>().speed = 2.5f;
		}
		if(target.GetComponent<DamageManager>().hp < 300)
		{
			target.GetComponent<BezierMover>().speed = 2.0f;
		}
		if(target.GetComponent<DamageManager>().hp < 125)
		{
			target.GetComponent<BezierMover>().speed = 2.0f;
		}

		temp = target.GetComponent<DamageManager>().hp;
		// Full health is taken as 500, so hp 250 fills half the bar.
		EnemyHealth.fillAmount = temp/500;
	}
	void LevelFailed()
	{
		GuiScript.failed = true;
		GuiScript.Instance.FailFunction();
	}
}
