/*
 * Button handlers for a reward screen. Each one plays the click sound first. Some show or hide
 * spinpanel. Others add cash to the PlayerPrefs "cash" value and show CashRewarded_Panel with the
 * amount. staticadd gives 10 and stores statictimer as 60. ViewAd gives 30, stores rewardedtimer
 * as 150 and sets Time.timeScale back to 1 so game time runs again.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreePanelScript : MonoBehaviour
{
    public bool heyzaponce;


	public GameObject spinpanel;

	void Start ()
	{
		heyzaponce = false;
		
	}

	public GameObject CashRewarded_Panel;
	public Text RewardGiven;

    public GameObject buttonSound;

    public void staticadd()
    {
        buttonSound.GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 10);
       
        PlayerPrefs.SetFloat("statictimer", 60);
        
        CashRewarded_Panel.SetActive(true);
        RewardGiven.text = "You Have Been Rewarded 10$ Cash !!!";

    }

	public void spinbutton()
	{
    buttonSound.GetComponent<AudioSource>().Play();
		spinpanel.SetActive(true);

	}

	public void backfromSpin()
	{
 buttonSound.GetComponent<AudioSource>().Play();
		spinpanel.SetActive(false);
	}

	public void ViewAd()
	{
        buttonSound.GetComponent<AudioSource>().Play();

        PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 30);
        PlayerPrefs.SetFloat("rewardedtimer", 150);
        
        CashRewarded_Panel.SetActive(true);
        RewardGiven.text = "You Have Been Rewarded 30$ Cash !!!";
        Time.timeScale = 1;
    }


public void BackFromSpin()
{
		buttonSound.GetComponent<AudioSource>().Play();
		spinpanel.SetActive(false);
		}
}
