using UnityEngine;

public class CameraSHake : MonoBehaviour {

public GameObject camera1;

public float shakeamount;
public float shake;
public float decreasefactor;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	Shake ();

	}

	public void Shake(){

				// shake is a countdown: it drops by decreasefactor per second, and the camera is
				// offset only while it is positive.
				if (shake > 0) {
						camera1.transform.localPosition = Random.insideUnitSphere * shakeamount;
						shake -= Time.deltaTime * decreasefactor;
				} else {
						shake = 0f;
				}

	}
}
