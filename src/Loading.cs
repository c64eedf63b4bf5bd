/*
 * Waits about one second of scaled time, then loads the level chosen in
 * MainMenuScript.leveltoload.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

	public float timer;
	
	void Start () {
	
		// Without this, a time scale left at zero would stop the countdown from reaching zero.
		Time.timeScale=1;
		timer=1;
	
	}
	
	// Update is called once per frame
	void Update () {
	if(timer>0)
		{
			
			timer-=Time.deltaTime;
			
		}
		
		if(timer<=0)
		{
			
			Application.LoadLevel(MainMenuScript.leveltoload);
			
		}
	}
	
	public void InterstitialAdShow()
    {
        if (MainMenuScript.isShowLoadingAd == true)
        {
            MainMenuScript.isShowLoadingAd = false;
        }
    }
}
