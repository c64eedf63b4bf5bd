using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Flies the intro camera to the player, then swaps it for the real player rig and HUD.
/// </summary>
public class CameraMover : MonoBehaviour {

public GameObject player;
public GameObject cameraa;
public GameObject target;
public GameObject playergun;
public float speed ;
public float distance ;

public GameObject canvas1;
public GameObject canvas2;

	// Use this for initialization
	void Start () {
        // Reads the HUD canvas from DxCanvasManager, so that Instance must already be set when
        // this starts.
        canvas2 = DxCanvasManager.Instance.gameObject;
		speed = 12;
		player.SetActive(false);
		playergun.SetActive(false);
		canvas1.SetActive (false);
		canvas2.SetActive (false);
        if (DXAdTool.Instance != null) {
            DXAdTool.Instance.isNoShowNextInsert = true;
        }
	}
	
	// Update is called once per frame
	void Update () {
cameraa.transform.LookAt(target.transform);

// Moves from this object's position, so this script is expected to sit on cameraa itself.
cameraa.transform.position =Vector3.MoveTowards(transform.position , player.transform.position  ,speed * Time.deltaTime);
distance = Vector3.Distance(cameraa.transform.position,player.transform.position );
// Under 1 unit the fly-in ends; disabling cameraa stops further updates.
if(distance < 1)
{
canvas1.SetActive (true);
canvas2.SetActive (true);
player.SetActive(true);
playergun.SetActive(true);
cameraa.SetActive(false);
}
}
}
