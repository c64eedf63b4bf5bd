using UnityEngine;

/// <summary>
/// Sets success once the assigned characters group is inactive. A null reference never succeeds.
/// </summary>
public class LevelCharacters : MonoBehaviour {

	// Use this for initialization
	public GameObject characters;
	public static bool success;
	void Start () {
		// Restores normal time in case slow motion was left on from earlier.
		Time.timeScale = 1;
		success = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(characters != null)
		{
			if(!characters.activeInHierarchy)
			{
				success = true;
			}
		}
	}
}
