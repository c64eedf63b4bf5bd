using UnityEngine;

/// <summary>
/// Level script for three cars that speed up when the player fires. The level fails once car1 comes
/// within 5 units of the destination.
/// </summary>
public class Level20 : MonoBehaviour {

	// Use this for initialization
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject Destinaton;
	public float Distance;
	void Start () 
	{
		GuiScript.failed = false;
		GuiScript.completed = false;
	}
	
	// Update is called once per frame
	void Update () {
		Distance = Vector3.Distance(Destinaton.transform.position, car1.transform.position);
		if(Gun.shot)
		{
			car1.GetComponent<BezierMover>().speed = 4;
			car2.GetComponent<BezierMover>().speed = 4;
			car3.GetComponent<BezierMover>().speed = 4;
		}
		// All three cars are hidden when the level fails. Only the failed flag is set here;
		// FailFunction is not called.
		if(Distance < 5)
		{
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);

			GuiScript.failed = true;
			Debug.Log("over");
		}
		if(General.score >= 10)
		{
			GuiScript.completed = true;
		}
	}
}
