/*
 * Drives the gameplay HUD. Start copies UI references from DxCanvasManager.Instance, resets the
 * static score and cash, sets up widgets by build index and turns on only the gun stored in
 * "selectedgun". Update writes the distance, counter, cash, timer, health and score text every
 * frame. Whenever score passes initialScore, it pays 100 cash, restores health on level 1, adds 60
 * seconds on level 2 and raises the threshold by 100. The remaining methods change touch
 * sensitivity and which panels are visible.
 */
using UnityEngine;
using UnityEngine.UI;
using TouchControlsKit;

public class General : MonoBehaviour {
	public static General Instance;


	/// <summary>
	/// Because Update tests score &gt; initialScore, the first reward comes at score 100, the next
	/// at 200, and so on.
	/// </summary>
	public int initialScore = 99 ;
	public GameObject timegiven, healthGiven;
	public float bloodtimer;
	public Image HealthBar;
	public Text Scoring;
	public Text timerBox, counterbox, cashtext;
	public static int cash;
	public static int score;
	public float timer;
	int temp;
public GameObject Player;

/// <summary>
/// globaltimer times the two-second display of healthGiven or timegiven, and goes back to 2 after
/// each display.
/// </summary>
bool timeronce;
float globaltimer;
bool cashonce;

public GameObject Gun1, Gun2, Gun3, Gun4;

//Zooming Stuff
public Text DistanceToTarget;
float DtoTarget;
public GameObject Enemy, Ruler;
public Image Zoomer;
public GameObject Touchpad,Zoomrect;
	public static bool Active;
	public GameObject TouchSensitivityPanel;
	
	public GameObject GunScript;
public GameObject SensButton;

    /// <summary>
    /// Overwrites any values set in the Inspector with the canvas manager's references. Start calls
    /// it first, so DxCanvasManager.Instance must already be set.
    /// </summary>
    void BindCanvas() {
        timegiven = DxCanvasManager.Instance.timegiven;
        healthGiven = DxCanvasManager.Instance.healthGiven;
        HealthBar = DxCanvasManager.Instance.HealthBar;
        Scoring = DxCanvasManager.Instance.Scoring;
        timerBox = DxCanvasManager.Instance.timerBox;
        counterbox = DxCanvasManager.Instance.counterbox;
        cashtext = DxCanvasManager.Instance.cashtext;
        DistanceToTarget = DxCanvasManager.Instance.DistanceToTarget;
        TouchSensitivityPanel = DxCanvasManager.Instance.TouchSensitivityPanel;
        SensButton = DxCanvasManager.Instance.SensButton;
	}
	
	void Start ()
	{
        BindCanvas();
		Active = true;
		Time.timeScale = 1;
cash = 0;
cashonce = false;
globaltimer = 2;
		timeronce = false;

	bloodtimer = 1;
	score = 0;

Player = GameObject.FindGameObjectWithTag("Player");

if(Application.loadedLevel == 1)
{
	HealthBar.enabled = true;
	timerBox.enabled = true;
	timer = 0;
}

	if(Application.loadedLevel == 2)
{

	HealthBar.enabled = false;
	timerBox.enabled = true;
	timer = 0;
}

	if(Application.loadedLevel == 9 || Application.loadedLevel == 14)
{
counterbox.enabled = true;
}


			// Values 1 to 4 each turn on one gun and turn off the other three. Any other value,
			// including an unset 0, leaves all four guns as they are in the scene.
			if(PlayerPrefs.GetInt("selectedgun") == 1)
			{
			Gun1.SetActive(true);
		 Gun2.SetActive(false); 
		 Gun3.SetActive(false);
		 Gun4.SetActive(false);
			}
			if(PlayerPrefs.GetInt("selectedgun") == 2)
			{
			Gun2.SetActive(true);
    		 Gun1.SetActive(false); 
		 Gun3.SetActive(false);
		 Gun4.SetActive(false);
			}	
			
				if(PlayerPrefs.GetInt("selectedgun") == 3)
				{
						Gun3.SetActive(true);
		 Gun1.SetActive(false); 
			Gun2.SetActive(false);
		  Gun4.SetActive(false);
				}	

		if(PlayerPrefs.GetInt("selectedgun") == 4)
				{
						Gun4.SetActive(true);
		 Gun1.SetActive(false); 
		 Gun3.SetActive(false);
		Gun2.SetActive(false);
				}
	
	Zoomer.GetComponent<Scrollbar>().value= 0;
	// 5 is the unzoomed sensitivity that ZoomPanel also uses.
	Touchpad.GetComponent<TouchpadBase>().sensitivity = 5;
	}

public void ZoomPanel()
{
		if(GunScript.GetComponent<Gun>().Zooming)
		{

		if(Zoomer.GetComponent<Scrollbar>().value > 0 || Zoomer.GetComponent<Scrollbar>().value <= 0.15)
		{
				Touchpad.GetComponent<TouchpadBase>().sensitivity = 5;
		}
	
		if(Zoomer.GetComponent<Scrollbar>().value == 1 || Zoomer.GetComponent<Scrollbar>().value >= 0.18)
		{
						// This check runs second, so it overrides the value set above whenever
						// both match.
						Touchpad.GetComponent<TouchpadBase>().sensitivity = 0.5f;
		}

		print("TouychpadSensitivity" + Touchpad.GetComponent<TouchpadBase>().sensitivity);
		if(Zoomer.enabled)
			{
			Ruler.SetActive(true);
			}
			else
				{
				Ruler.SetActive(false);

				}
		}		
}

void Update ()
{

// Shows the distance only on levels above 2, except 9 and 14. Example: 12.4 units shows "37". If
// Enemy is null, the last distance computed stays on screen.
if(Application.loadedLevel >2 &&Application.loadedLevel !=9&& Application.loadedLevel != 14)
{
if(Enemy != null)
DtoTarget = Vector3.Distance(Player.transform.position, Enemy.transform.position);
DistanceToTarget.text = (DtoTarget*3).ToString("F0");
}

if(Application.loadedLevel == 9)
{
counterbox.text = Level5.counter.ToString();
}
	
	if(Application.loadedLevel == 14)
	{
	counterbox.text = Level9.remaining.ToString();
	}
	cashtext.text = cash.ToString();	
	
		if(Application.loadedLevel ==1)
	{
				// The health notice stays up for globaltimer seconds, then hides and the timer
				// resets.
				if (healthGiven.activeInHierarchy == true)
		{
				if(globaltimer > 0)
				{
					globaltimer -= Time.deltaTime;
				}
		
			if(globaltimer <= 0)
			{
			healthGiven.SetActive(false);
			globaltimer = 2;
			
			}
		
		}
	
	}
	
	if(Application.loadedLevel ==2)
	{
		
	if (timegiven.activeInHierarchy == true)
		{
				if(globaltimer > 0)
				{
					globaltimer -= Time.deltaTime;
				}
		
			if(globaltimer <= 0)
			{
			timegiven.SetActive(false);
			globaltimer = 2;
			
			}
		
		}	
		
	}
timerBox.text = timer.ToString("F0");

if(Application.loadedLevel == 1)
{
timer += Time.deltaTime;
}

if(Application.loadedLevel ==2)
{
timer +=Time.deltaTime;
}

	// Example: score 105 against 99 adds 100 cash and moves the threshold to 199. Clearing
	// cashonce afterwards lets the next threshold pay again.
	if(score > initialScore)
{
	if(!cashonce)
		{
		cash += 100;
			cashonce = true;
		}
	if(Application.loadedLevel == 1)
	{	
		// Example: health 60 becomes 85 and the health notice appears.
		if(PlayerHealth.health < 75)
			{
			PlayerHealth.health += 25;
			healthGiven.SetActive(true);
			}
	}
	
	if(Application.loadedLevel == 2)
	{
			if(!timeronce)
				{
				timer += 60;
		timegiven.SetActive(true);
						timeronce = false;
				}
	}
	initialScore +=100;
	cashonce = false;
}

HealthBar.fillAmount = PlayerHealth.health/100;
Scoring.text = score.ToString();
	}


/// <summary>
/// Closing the sensitivity panel brings back Zoomrect; OpenTouchPanel does the reverse.
/// </summary>
public void BackToGp()
{
	
	TouchSensitivityPanel.SetActive(false);
	Zoomrect.SetActive(true);
}

public void OpenTouchPanel()
{
	TouchSensitivityPanel.SetActive(true);
	Zoomrect.SetActive(false);
}

/// <summary>
/// Switches Active. Turning it off hides SensButton and shows Zoomrect and Ruler. Turning it on
/// shows SensButton and hides Ruler.
/// </summary>
public void SensbuttonOff()
	{
	if(Active)
	{
	    Active= false;
		SensButton.SetActive(false);
		    Zoomrect.SetActive(true);
				Ruler.SetActive(true);
	}
	else
	    if(!Active)
	    {
	Active = true;
		SensButton.SetActive(true);
				Ruler.SetActive(false);

	}


}


}
