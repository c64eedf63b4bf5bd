/*
 * Times the level while it is neither completed nor failed, and on completion turns that time into
 * a bonus and adds a cash reward to the saved "cash" preference. Start binds the text fields from
 * DxCanvasManager, resets the counters and publishes the component as the static instance. A
 * coroutine started in OnEnable refreshes the bonus text. Completion and failure come from the
 * static flags on GuiScript.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class LevelTimer : MonoBehaviour {

	public static LevelTimer instance;
	public float timer;
	public static int bonus;

	public static int levelcompletecash;
	public static int totalcash;
	bool once;
	bool timeronce;
	public Text timerbonus;
	public Text totalreward;

float temp;
	public GameObject countaudio;
	bool audioonce;
	float delay;
	

	void BindCanvas()
	{
		
		timerbonus = DxCanvasManager.Instance.timerbonus;
		totalreward = DxCanvasManager.Instance.totalreward;
	
	}
	void Start () 
	{
		BindCanvas ();

		// Restores normal time scale so that Time.deltaTime is not zero and the timer can advance.
		Time.timeScale=1;
		timer= 0;
		bonus=0;
	
		
		levelcompletecash=25;
		once=false;
		timeronce=false;
		temp=0;
		audioonce=false;
        delay = 3;
		instance = this;
	
	}
	
	IEnumerator DisplayTime()
	{
		while(GuiScript.completed==false || GuiScript.failed==false)
		{
			// The first wait also lets Start assign timerbonus before the text is written, since
			// OnEnable runs first.
			yield return new WaitForSeconds(0.1f);
			timerbonus.text=""+bonus;
			yield return new WaitForSeconds(0);
		}
	}
	void OnEnable()
	{
		StartCoroutine (DisplayTime ());
	}

	void CountSoundOn()
	{
		countaudio.GetComponent<AudioSource>().Play();
	}

	void CountSoundOff()
	{
		countaudio.GetComponent<AudioSource>().Stop();	
	}
	
	void Update () 
	{
		if(GuiScript.completed==false && GuiScript.failed==false)
		{
			timer += Time.deltaTime;
		}
		if(GuiScript.completed==true)
		{
			Debug.Log("complete"+GuiScript.completed);
			// Picks the bonus tier from the elapsed seconds: 12 gives 100, 20 gives 50 and 40
			// gives 25; timeronce locks in the first value.
			if(timer<=15)
			{
				if(timeronce==false)
				{
					bonus=100;
					
					timeronce=true;
				}
				
				
			}
			
			else if(timer>15 && timer<=30)
			{
				if(timeronce==false)
				{
					bonus=50;
					
					timeronce=true;
					
				}
			}
			
			else 
			{
				if(timeronce==false)
				{
					bonus=25;
					
					timeronce=true;
				}
				
			}
			
		}
        if (GuiScript.completed)
        {
            if (delay > 0)
                delay -= Time.deltaTime;
            // The once flag keeps the reward from being added every frame, e.g. 500 plus a 50
            // bonus adds 550 to the stored cash a single time.
            if (!once)
            {
                totalcash = 500;
                totalcash += bonus;
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + totalcash);
                totalreward.text = "500";
                once = true;
            }
        }
	
	// A time scale of zero means play is paused, so the count sound is stopped.
	if (Time.timeScale == 0) 
		{
			Invoke("CountSoundOff", 0); 
		}
	}

    public void ScoreShow()
    {
        Debug.Log("ScoreActive");
        PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + totalcash);
       
       
    }
}
