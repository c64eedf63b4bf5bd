/*
 * Runs a one-hour countdown, a twelve-hour countdown and a daily check from timestamps kept in
 * PlayerPrefs as DateTime strings. On the first run it stores "time" one hour back and "timeHr"
 * twelve hours back. That makes 60 elapsed minutes exceed 59, so the minute text hides at once,
 * and 12 hours exceed 11, so LetsSpin is set at once. Update recomputes both countdowns every
 * frame. dayCheck runs only from Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DailyBonus : MonoBehaviour 
{

	/// <summary>
	/// These are start values; each frame the matching elapsed component is subtracted from them to
	/// build the countdown text.
	/// </summary>
	private int mins, secs, hrs, minsHrs;
	public Text time, hrstime;

	public bool dayPast;
	public bool halfHourPassed, halfdaypassed;

	public static bool LetsSpin;


	// Use this for initialization
	void Start ()
	{
	mins = 59;
	secs = 60;
	hrs = 11;
	minsHrs = 59;
	halfHourPassed = false;
	halfdaypassed = false;
	LetsSpin = false;
			// A "first" value of 1 marks that the timestamps have been seeded, so this runs once
			// per install.
			if(PlayerPrefs.GetInt("first") != 1)
		   {
	    PlayerPrefs.SetInt("first",1);
		halfHourPassed = true;
		halfdaypassed = true;
		PlayerPrefs.SetString("PlayDate", DateTime.Now.ToString());
		PlayerPrefs.SetString("time", DateTime.Now.AddHours(-1).ToString());
		PlayerPrefs.SetString("timeHr", DateTime.Now.AddHours(-12).ToString());
		   } 
		   dayCheck();
	}
	
	// Update is called once per frame
	void Update ()
	{
	timeCheck();
	On12HourCheck();
	}

public void Day(int dayNo)
{
}

public void On12HourCheck()
           {
		    
		     DateTime starttime2 = Convert.ToDateTime(PlayerPrefs.GetString("timeHr"));

		    DateTime EndTime2 = DateTime.Now;
		    TimeSpan Difference2 = EndTime2.Subtract(starttime2);
				   // Whole hours of the span, so once 12 hours have gone LetsSpin is set, also
				   // after more than a day.
				   if(hrs - (int)Difference2.TotalHours >= 0)
				   {
		       // Example: 3 h 20 m 10 s elapsed shows "8 : 39 : 50".
		       hrstime.text =  (hrs - Difference2.Hours).ToString()+" : " +(minsHrs - Difference2.Minutes).ToString() + " : " + (secs - Difference2.Seconds).ToString() ;
				   }
				   else
				  {
			   LetsSpin = true;
			  }
                }

 public void timeCheck() {
		
		 DateTime starttime = Convert.ToDateTime(PlayerPrefs.GetString("time"));


		    DateTime EndTime = DateTime.Now;
		    TimeSpan Difference = EndTime.Subtract(starttime);
		   // Whole minutes of the span, so after an hour the text hides for good.
		   if(mins - (int)Difference.TotalMinutes >= 0)
		   {
		       // Example: 5 m 30 s elapsed shows "54 : 30".
		       time.text = (mins -Difference.Minutes).ToString()+" : " + (secs - Difference.Seconds).ToString() ;
		   }
	    else
		  {
		   time.gameObject.SetActive(false);
		  }
	  }
	
	public void dayCheck()
	{
	DateTime starttime = Convert.ToDateTime(PlayerPrefs.GetString("PlayDate"));
    DateTime EndTime = DateTime.Now;
    TimeSpan Difference = EndTime.Subtract(starttime);
	
	 // Days counts whole days only. Exactly one full day sets dayPast and restarts PlayDate. Two
	 // or more days restart PlayDate and reset "d" to 0.
	 if(Difference.Days > 0 && Difference.Days <= 1)
{
dayPast = true;
PlayerPrefs.SetString("PlayDate", EndTime.ToString());
}
	else
	{      
	dayPast = false;
	}

    if(Difference.Days > 1)
	{      
PlayerPrefs.SetString("PlayDate", DateTime.Now.ToString());
PlayerPrefs.SetInt("d",0);
	}	
	
	
	
	}
}
