using UnityEngine;

public class Crowd : MonoBehaviour {

public GameObject crowds ;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
		{

	// Gun.shot switches the crowd from walking at 0.5 to running at 2.5 every frame.
	if(Gun.shot == false)	
			{
			
	crowds.GetComponent<Animation>().Play("walk");
			crowds.GetComponent<BezierMover>().speed = 0.5f;
			
			}	

	    if(Gun.shot == true)	
		{
	crowds.GetComponent<Animation>().Play("run");
	crowds.GetComponent<BezierMover>().speed  = 2.5f;
		}
		}
}
