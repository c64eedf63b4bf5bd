/*
 * Every half second after a one-second delay, _Update checks whether this object came within 2
 * units of destination and fails the level if so. It also marks completion once score reaches 10,
 * slows target's BezierMover as its hp falls, and fills EnemyHealth with hp divided by 500.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enemies : MonoBehaviour {

public GameObject target;
public GameObject destination ;

public float distance; 

public Image EnemyHealth;
public float temp;

public float timerdelay;

public static bool escape ;

	private int textNumber;
	public Text TextObject;

	// Use this for initialization
	void Start () {
	timerdelay = 0.8f;
	escape = false;
		InvokeRepeating("_Update",1f, 0.5f);
		target.GetComponent<Animation>().Play("run");
		target.GetComponent<BezierMover>().speed = 4;
	}




	
	void _Update () {

	
	distance = Vector3.Distance(destination.transform.position, transform.position); 
if(distance < 2f)
{
escape = true;	
LevelFailed();	
}


if(General.score >= 10)
{
	GuiScript.completed = true;
}

	// The checks run in order, so the lowest matching threshold decides the speed. Example: hp 200
	// sets 2.5, then 2.
	if(target.GetComponent<DamageManager>().hp < 500)
	{
	target.GetComponent<BezierMover>().speed = 2.5f;
	}
	
	if(target.GetComponent<DamageManager>().hp < 300)
	{
	target.GetComponent<BezierMover>().speed = 2f;
	}	
	
	
	if(target.GetComponent<DamageManager>().hp < 125)
	{
	target.GetComponent<BezierMover>().speed = 2f;
	}	
	
	
	temp = target.GetComponent<DamageManager>().hp;

if (TextObject != null) 
			{	
				
		
				// Set the text on the object
			  textNumber = textNumber - 1;
				TextObject.text = textNumber.ToString();
			}	
// Example: hp 250 fills half the bar.
EnemyHealth.fillAmount = (temp/500);

}



	void LevelFailed()
	{
		GuiScript.failed = true;
		GuiScript.Instance.FailFunction();
	}
}
