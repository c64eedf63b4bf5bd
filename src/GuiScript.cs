/*
 * Runs the in-level result flow: level scripts raise the static failed and completed flags, and
 * this component turns them into saved progress, credited cash and timed panels. Start binds the
 * pause, complete, fail and quit panels from DxCanvasManager and resets static flags left over
 * from the previous scene. Update polls FailFunction every frame; that method checks the current
 * build index against per-level fail conditions and runs a three-second countdown before the fail
 * panel. CompleteFunction compares General.score with a per-level threshold and, once per run,
 * unlocks the next level and credits cash. Panels and ad hooks are shown through Invoke by method
 * name, so those methods must keep their exact names.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



/// <summary>
/// Expects Gunn, generalScript, ActionCameraa, ZoomRect and buttonsound to be assigned in the
/// Inspector, because the result, pause and button paths use them without checks.
/// </summary>
public class GuiScript : MonoBehaviour
{

    /// <summary>
    /// Set in Start; level scripts call FailFunction through this, so there must be exactly one
    /// GuiScript in each level scene.
    /// </summary>
    public static GuiScript Instance;
    /// <summary>
    /// Panel references; BindCanvas replaces these in Start, so Inspector values here are
    /// overwritten.
    /// </summary>
    public  GameObject Pauseui  ;
    public  GameObject CompleteUI;
    public  GameObject FailUI;
    public  GameObject QuitUI;
    public  GameObject ScopeUI;
    public GameObject TouchSensitivityPanel;

    /// <summary>
    /// Raised by level scripts when the player may have lost. FailFunction clears it on entry and
    /// raises it again while its countdown runs. Being static, it outlives a scene load, so Start
    /// resets it.
    /// </summary>
    public static bool failed;
    /// <summary>
    /// Raised by level scripts or by CompleteFunction when the score target is met.
    /// CompleteFunction consumes it by setting it back to false once it has acted.
    /// </summary>
    public static bool completed;
    /// <summary>
    /// Build index of the active scene, set in Start. CompleteFunction's switch and FailFunction's
    /// branches both key on it, so the numbers there are scene indices in build order.
    /// </summary>
    public int currentlevelno;


    public GameObject ActionCameraa;
    /// <summary>
    /// Must carry a Gun component; its Zooming flag is forced off on results and on pause.
    /// </summary>
    public GameObject Gunn;

    /// <summary>
    /// Must carry a General component; FailFunction and MainMenuButton read its HealthBar fill and
    /// its timer.
    /// </summary>
    public GameObject generalScript;
    /// <summary>
    /// Seconds FailFunction waits before crediting cash and scheduling the fail panel; Start sets
    /// it to 3. It counts down with scaled Time.deltaTime, so a timeScale of 0 stops the countdown.
    /// </summary>
    public float delaytimer;
    /// <summary>
    /// Set by NextButton before it loads scene 0; Start clears it.
    /// </summary>
    public static bool nextbool;
    public static bool mainbool;
    /// <summary>
    /// Guard for Preferences, so the unlock key is written once per scene load; Start resets it.
    /// </summary>
    public bool levelonce;
    public int freescore;




    public GameObject buttonsound;
    public 	GameObject ZoomRect;

	private void BindCanvas()
    {
		// Reads from DxCanvasManager.Instance, which must already exist when this Start runs.
		Pauseui = DxCanvasManager.Instance.Pauseui;
		CompleteUI = DxCanvasManager.Instance.CompleteUI;
		FailUI = DxCanvasManager.Instance.FailUI;
		QuitUI = DxCanvasManager.Instance.QuitUI;
		TouchSensitivityPanel = DxCanvasManager.Instance.TouchSensitivityPanel;
    }


	void Start()
	{
		// The panels must be bound before the first Update, because Update can already reach
		// FailFunction's scheduled FailActive.
		BindCanvas();


        MainMenuScript.isShowLoadingAd = false;
        // Pausing and the ad hook set timeScale to 0, and timeScale carries over a scene load, so
        // a reload from a paused state would otherwise start frozen.
        Time.timeScale = 1;
        Instance = this;
        // Run cash starts at 0 on every load of a level scene.
        General.cash = 0;
        cashonce = false;
        // Statics such as escape, failed, completed and Gun.shot survive scene loads, so each one
        // is reset here and stale values from the previous run cannot reach the level scripts.
        Level02Walk.escape = false;
        levelonce = false;
        nextbool = false;
       
        failed = false;
        completed = false;
        delaytimer = 3f;
        Gun.shot = false;
        completeonce = false;
        completiononce = false;
        failonce = false;
        Application.targetFrameRate = 300;
        currentlevelno = SceneManager.GetActiveScene().buildIndex;


        
           
    }
    /// <summary>
    /// A level that only raises failed reaches the fail path here; FailFunction's own guard decides.
    /// </summary>
    void Update()
    {
        FailFunction();
    }

    public void ActionCameraActive()
    {
        // Sets ActionCameraa inactive. It is scheduled through Invoke by name two seconds after a
        // result.
        ActionCameraa.SetActive(false);

    }

    public void ZoomDeactive()
    {
        // Hides the zoom overlay; results schedule it 0.1 s out.
        ZoomRect.SetActive(false);
    }


    public void FailActive()
    {
        FailUI.SetActive(true);
    }
    public void CompleteActive()
    {
        CompleteUI.SetActive(true);

    }

    public void PauseActive()
    {
        Pauseui.SetActive(true);
    }
    public void PauseDeactive()
    {
        Pauseui.SetActive(false);
    }
   
    public void AdmobelargeBannerAd()
	{
		
	}
    /// <summary>
    /// Freezes game time. It is scheduled after a result, and it is called on pause when ADSUNLOCK
    /// is not 1. ResumeButton and QuitNoButton set timeScale back to 1.
    /// </summary>
    public void UnityelseAdmobeAd()
    {
        Time.timeScale = 0;
   }
	public void removeAdmobeBannerAd()
	{
		
	}
	public void scopPanel()
	{
		if (Gunn.GetComponent<Gun>().Zooming)
		{

		}
	}

    private bool completeonce; 

    void ShowAd()
    {
        
        // PlayerPrefs.GetInt returns 0 for a missing key, so the ad calls run unless ADSUNLOCK has
        // been saved as exactly 1. completeonce keeps them to a single scheduling per run.
        if (!completeonce && PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            completeonce = true;
            Invoke("AdmobelargeBannerAd", 2.4f);
            Invoke("UnityelseAdmobeAd", 2.5f);
        }
    }

    private bool failonce;

    /// <summary>
    /// Guarded by failonce because FailFunction can run many times in a row once delaytimer has run
    /// out.
    /// </summary>
    void ShowFailAd()
    {
        if(!failonce)
        {
            failonce = true;
            
            if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
            {
              
                // The banner hook fires at 0.5 s and the time freeze at 0.9 s, both after the fail
                // panel's 0.2 s.
                Invoke("UnityelseAdmobeAd", 0.9f);
                Invoke("AdmobelargeBannerAd", 0.5f);
            }
        }
        
    }


    public void CompleteFunction()
    {

        // Keys on the build index. Scenes without a case leave completed as it is, so a level's
        // own script can still raise it, as Level1 and Level02Walk do at a score of 10. Example:
        // in scene 9 a score of 99 does nothing, and a score of 100 raises completed.
        switch (currentlevelno)
        {
            case 2:
                // A threshold of 20,000,000 makes level 2 effectively impossible to win by score;
                // that level saves a best score in FailFunction instead.
                if (General.score >= 20000000)
                {
                    GuiScript.completed = true;
                }
                break;
            case 3:
                if (General.score >= 10)
                {
                    Debug.Log("Completed");
                    GuiScript.completed = true;
                }
                break;
            case 4:
                if (General.score >= 10)
                {
                    Debug.Log("Completed");
                    GuiScript.completed = true;
                }
                break;
            case 5:
                if (General.score >= 10)
                {
                    Debug.Log("Completed");
                    GuiScript.completed = true;
                }
                break;

          
            case 6:
                if (General.score >= 10)
                {
                    Debug.Log("Completed");
                    GuiScript.completed = true;
                }
                break;
         
            case 7:
                if (General.score >= 20)
                {
                    GuiScript.completed = true;
                }
                break;
            case 8:
                if (General.score >= 10)
                {
                    Debug.Log("Completed");
                    GuiScript.completed = true;
                }
                break;
            case 9:
                if (General.score >= 100)
                {
                    GuiScript.completed = true;
                }
                break;
            case 10:
                if (General.score >= 30)
                {
                    GuiScript.completed = true;
                }
                break;
            case 11:
                if (General.score >= 30)
                {
                    GuiScript.completed = true;
                }
                break;
            case 12:
                if (General.score >= 20)
                {
                    GuiScript.completed = true;
                }
                break;
            case 13:
                if (General.score >= 30)
                {
                    GuiScript.completed = true;
                }
                break;
            case 14:
                if (General.score >= 100)
                {
                    GuiScript.completed = true;
                }
                break;
            case 15:
                if (General.score >= 10)
                {
                    Debug.Log("Completed");
                    GuiScript.completed = true;
                }
                break;
            case 16:
                if (General.score >= 60)
                {
                    GuiScript.completed = true;
                }
                break;
            case 17:
                if (General.score >= 10)
                {
                    Debug.Log("Completed");
                    GuiScript.completed = true;
                }
                break;
            case 18:
                if (General.score >= 100)
                {
                    GuiScript.completed = true;
                }
                break;

            case 19:
                if (General.score >= 10)
                {
                    Debug.Log("Completed");
                    GuiScript.completed = true;
                }
                break;
           
            case 20:
                if (General.score >= 10)
                {
                    Debug.Log("Completed");
                    GuiScript.completed = true;
                }
                break;
            case 21:
                if (General.score >= 10)
                {
                    Debug.Log("Completed");
                    GuiScript.completed = true;
                }
                break;
            case 22:
                if (General.score >= 10)
                {
                    Debug.Log("Completed");
                    GuiScript.completed = true;
                }
                break;
            case 23:
                if (General.score >= 10)
                {
                    Debug.Log("Completed");
                    GuiScript.completed = true;
                }
                break;

            case 30:
                if (General.score >= 30)
                {
                    GuiScript.completed = true;
                }
                break;
        }


        // completiononce keeps the unlock, cash credit and delayed panels to the first time the
        // flag is raised in a run; a later kill at or above the threshold repeats none of them.
        if (GuiScript.completed && !completiononce)
        {
            completiononce = true;
            GuiScript.completed = false;
            // Writes the unlock key for the next level; levelonce inside Preferences guards it as
            // well.
            Preferences();
           
            // Adds this run's cash to the saved total and zeroes it, so the restart and menu paths
            // credit only what the run earns after this.
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + General.cash);
            General.cash = 0;
            // Zoom is forced off now. The zoom overlay hides at 0.1 s, the action camera at 2 s,
            // and the complete panel appears at 2.5 s.
            Gunn.GetComponent<Gun>().Zooming = false;
            Invoke("ActionCameraActive", 2);
            Invoke("ZoomDeactive", 0.1f);
            Invoke("CompleteActive", 2.5f);
            ShowAd();
           

        }
    }
    private bool cashonce;
    private bool completiononce;

    /// <summary>
    /// Called every frame by Update, and directly by level scripts right after they raise failed.
    /// It clears failed, runs the branch for the current build index, then runs the shared
    /// countdown. The countdown raises failed again while delaytimer is above 0, so any raise of
    /// failed leads to the fail panel after about 3 s of scaled time, whatever the branch found.
    /// </summary>
    public void FailFunction()
    {
        if (GuiScript.failed)
        {
            
            GuiScript.failed = false;

            // Levels 1, 9, 14, 16 and 18 fail on an empty health bar. For them the fail panel is
            // scheduled at once, without waiting for the countdown.
            if (currentlevelno == 1)
            {
                if (generalScript.GetComponent<General>().HealthBar.fillAmount == 0)
                {
                    
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                    Gunn.GetComponent<Gun>().Zooming = false;

                }
            }else if (currentlevelno == 9)
            {

                if (generalScript.GetComponent<General>().HealthBar.fillAmount == 0)
                {
                 
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                    Gunn.GetComponent<Gun>().Zooming = false;

                }
            }

            else if (currentlevelno == 14)
            {

                if (generalScript.GetComponent<General>().HealthBar.fillAmount == 0)
                {
                  
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                    Gunn.GetComponent<Gun>().Zooming = false;

                }
            }

            else if (currentlevelno == 16)
            {

                if (generalScript.GetComponent<General>().HealthBar.fillAmount == 0)
                {
                   
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                    Gunn.GetComponent<Gun>().Zooming = false;

                }
            }

            else if (currentlevelno == 18)
            {

                if (generalScript.GetComponent<General>().HealthBar.fillAmount == 0)
                {
                  
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                    Gunn.GetComponent<Gun>().Zooming = false;

                }
            }

            else if (currentlevelno == 2)
            {
                // Scene 2 ends on its timer: once General.timer has reached 0, a score above the
                // saved FreeScore is stored. Example: saved 40 and score 55 gives FreeScore 55; a
                // score of 30 leaves 40.
                if (generalScript.GetComponent<General>().timer <= 0 && PlayerPrefs.GetInt("FreeScore") < General.score)
                {
                    PlayerPrefs.SetInt("FreeScore", General.score);

                }
            }
           
            else if (currentlevelno == 3)
            {
                // Escape levels read the static escape flag of that level's script. Raising failed
                // again here keeps this branch, and the final block, running on every later frame
                // too.
                if (Level1.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }
            }
            else if (currentlevelno == 4)
            {
                if (AttackersSniper.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }
            }
            else if (currentlevelno == 5)
            {
                if (Level02Walk.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }
            }
            else if (currentlevelno == 6)
            {
                if (Level3.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }
            }
            else if (currentlevelno == 8)
            {
                if (Level9a.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }

            }

            else if (currentlevelno == 10)
            {
                if (Level6.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }

            }
            else if (currentlevelno == 12)
            {
                if (Level7.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }

            }
            else if (currentlevelno == 13)
            {
                if (Level8.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }

            }

            else if (currentlevelno == 17)
            {
                if (Level12.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }

            } 
            else if (currentlevelno == 15)
            {
                if (Level7.escape)
                {
                    failed = true;
                    Gunn.GetComponent<Gun>().Zooming = false;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }

            }
            else if (currentlevelno == 19)
            {
                if (Level14First.escape)
                {
                    failed = true;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }

            }
            else if (currentlevelno == 20)
            {
                if (Level15.escape)
                {
                    failed = true;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }
            }

            else if (currentlevelno == 22)
            {
                if (Level9a.escape)
                {
                    failed = true;
                    Invoke("FailActive", 0.2f);
                    Invoke("ZoomDeactive", 0.1f);
                }

            }



            // failed stays raised while the delay runs, so Update counts it down every frame.
            if (delaytimer > 0)
            {
                delaytimer -= Time.deltaTime;
                failed = true;
            }

            // Runs on every frame from the one that takes delaytimer to 0 or below, including that
            // frame. cashonce limits the cash credit to one time, but the Invokes are scheduled
            // again on each frame that gets here.
            if (delaytimer <= 0)
            {
                if (!cashonce)
                {
                    // Same credit as on completion; zeroing General.cash leaves nothing for
                    // RestartButton or MainMenuButton to add a second time.
                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + General.cash);
                    General.cash = 0;
                    cashonce = true;
                }
                Gunn.GetComponent<Gun>().Zooming = false;
                Invoke("ActionCameraActive", 2);
                Invoke("FailActive", 0.2f);
                Invoke("ZoomDeactive", 0.1f);
                ShowFailAd();
            }
        }
    }




    /// <summary>
    /// Turns zoom off and hides the action camera and touch panel before freezing time.
    /// ResumeButton restores time and the camera.
    /// </summary>
    public void PauseButton()
    {
        Gunn.GetComponent<Gun>().Zooming = false;
        ActionCameraa.SetActive(false);
        TouchSensitivityPanel.SetActive(false);
        Invoke("PauseActive", 0);
        Time.timeScale = 0;
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {   
            Invoke("UnityelseAdmobeAd", 0);
            Invoke("AdmobelargeBannerAd", 0);
        }
    }

    public void ResumeButton()
    {
        
        buttonsound.GetComponent<AudioSource>().Play();
        Invoke("PauseDeactive", 0);
        ActionCameraa.SetActive(true);
        
       
        Invoke("removeAdmobeBannerAd", 0f);
        // Time resumes only after the pause panel and the banner removal have been scheduled.
        Time.timeScale = 1;
    }

    /// <summary>
    /// Credits the run's cash not yet credited before reloading the scene; Start then resets
    /// General.cash to 0.
    /// </summary>
    public void RestartButton()
    {
        PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + General.cash);
        Gunn.GetComponent<Gun>().Zooming = false;
        buttonsound.GetComponent<AudioSource>().Play();
        // Reloading the loaded index restarts this scene, and Start then runs on the new instance.
        Application.LoadLevel(Application.loadedLevel);
        Invoke("removeAdmobeBannerAd", 0f);
    }

    public void NextButton()
    {
        // These MainMenuScript statics survive the load of build index 0, where they are read.
        MainMenuScript.levelsMenu = true;
        MainMenuScript.splashcheck = false;
        nextbool = true;
        Application.LoadLevel(0);
        Invoke("removeAdmobeBannerAd", 0f);
    }
    public void MainMenuButton()
    {
        MainMenuScript.splashcheck = false; 

        // Adds run cash to the saved total. Scene 2 then keeps its best score and scene 1 its
        // longest timer, each only when it beats the saved value. Example: saved Timer 42.5 and
        // timer 50 stores 50.
        PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + General.cash);
        if (Application.loadedLevel == 2 && PlayerPrefs.GetInt("FreeScore") < General.score)
        {
            PlayerPrefs.SetInt("FreeScore", General.score);
      
        }
        if (Application.loadedLevel == 1 && PlayerPrefs.GetFloat("Timer") < generalScript.GetComponent<General>().timer)
        {
            PlayerPrefs.SetFloat("Timer", generalScript.GetComponent<General>().timer);

        }
        MainMenuScript.leveltoload = 0;
        
        
        // Build index 21 is the same scene that GunsUnlock.FinallyPLay loads.
        Application.LoadLevel(21);
    }

    public void QuitYesButton()
    {
        buttonsound.GetComponent<AudioSource>().Play();
        Application.Quit();
    }

    public void QuitNoButton()
    {
        // Undoes the frozen time and hidden camera left by opening the quit panel.
        ActionCameraa.SetActive(true);
        QuitUI.SetActive(false);
        Time.timeScale = 1;

    }
    /// <summary>
    /// Maps the loaded build index to a PlayerPrefs key set to 1. The key names do not follow the
    /// index one-for-one: scenes 3 to 7 write Level2 to Level6, scene 8 writes Level8, scene 12
    /// writes Level13, and scenes 22 and 23 write Level7 and Level12. Example: completing scene 12
    /// stores Level13 = 1.
    /// </summary>
    public void Preferences(){
        if (!levelonce)
        {   
            if (Application.loadedLevel == 3)
            {
                PlayerPrefs.SetInt("Level2", 1);
                levelonce = true;
            }
            if (Application.loadedLevel == 4)
            {
                PlayerPrefs.SetInt("Level3", 1);
                levelonce = true;
            }
            if (Application.loadedLevel == 5)
            {
                PlayerPrefs.SetInt("Level4", 1);
                levelonce = true;
            }
            if (Application.loadedLevel == 6)
            {
                PlayerPrefs.SetInt("Level5", 1);
                levelonce = true;
            }
            if (Application.loadedLevel == 7)
            {
                PlayerPrefs.SetInt("Level6", 1);
                levelonce = true;
            }
            if (Application.loadedLevel == 8)
            {
                PlayerPrefs.SetInt("Level8", 1);
                levelonce = true;
            }
            if (Application.loadedLevel == 9)
            {
                PlayerPrefs.SetInt("Level9", 1);
            }
            if (Application.loadedLevel == 10)
            {
                PlayerPrefs.SetInt("Level10", 1);
                levelonce = true;
            }
            if (Application.loadedLevel == 11)
            {
                PlayerPrefs.SetInt("Level11", 1);
                levelonce = true;
            }
            if (Application.loadedLevel == 12)
            {
                PlayerPrefs.SetInt("Level13", 1);
                levelonce = true;
            }
            if (Application.loadedLevel == 13)
            {
                PlayerPrefs.SetInt("Level14", 1);
                levelonce = true;
            }
            if (Application.loadedLevel == 14)
            {
                PlayerPrefs.SetInt("Level15", 1);
                levelonce = true;
            }
            if (Application.loadedLevel == 15)
            {
                PlayerPrefs.SetInt("Level16", 1);
                levelonce = true;
            }
            if (Application.loadedLevel == 16)
            {
                PlayerPrefs.SetInt("Level17", 1);
                levelonce = true;
            }
            if (Application.loadedLevel == 17)
            {
                PlayerPrefs.SetInt("Level18", 1);
                levelonce = true;
            }
            if (Application.loadedLevel == 18)
            {
                PlayerPrefs.SetInt("Level19", 1);
                levelonce = true;
            }
            if (Application.loadedLevel == 19)
            {
                PlayerPrefs.SetInt("Level20", 1);
                levelonce = true;
            }

            if (Application.loadedLevel == 22)
            {
                PlayerPrefs.SetInt("Level7", 1);
                levelonce = true;
            }

            if (Application.loadedLevel == 23)
            {
                PlayerPrefs.SetInt("Level12", 1);
                levelonce = true;
            }


        }


    }

    public void MoreGames()
    {
        // Opens a store listing in the device's browser or store app.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio+Ltd");
    }

}
