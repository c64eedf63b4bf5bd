/*
 * Runs a prize wheel. SpinFunction starts a spin, and FixedUpdate turns the wheel by an amount
 * that shrinks as timer runs down. When timer reaches zero, the wheel's z angle picks a band: cash
 * bands add to PlayerPrefs cash, show the reward panel and stop; empty bands stop without a
 * reward; respin bands leave spin true, so the wheel turns again with a fresh timer. Every
 * stopping band stores spintimer, writes the current time under timeHr and clears
 * DailyBonus.LetsSpin.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SpinningWheel : MonoBehaviour
{
    public float timer;
    public bool spin;
    public GameObject Spinbutton;
    public Text reward;
    public GameObject CashReward_Panel;
    public Text  CashReward;
    public Text time;
    public float oldDate, oldTime;



    void Start()
    {

        // Integer Random.Range excludes the upper bound, so the first spin lasts 2, 3 or 4
        // seconds.
        timer = UnityEngine.Random.Range(2, 5);
    }
    void FixedUpdate()
    {
        // Once DailyBonus finds 12 hours gone, the spin button shows again.
        if (DailyBonus.LetsSpin && !spin)
        {
            Spinbutton.SetActive(true);
        }
        if (spin)
        {
            if (timer > 0)
            {
                timer = timer - Time.deltaTime;
                // The step per FixedUpdate is timer times 1.5 degrees. With timer at 3 it turns
                // 4.5 degrees; as timer nears 0 it barely moves, so the wheel slows to rest.
                gameObject.transform.Rotate(0,0, timer*1.5f);
            }

            if (timer <= 0)
            {
                // localEulerAngles.z lies in 0 to 360, so this band wraps around zero with OR:
                // both 350 and 10 pay 5.
                if (gameObject.transform.localEulerAngles.z > 344 || gameObject.transform.localEulerAngles.z < 14)
                {
                    // GetInt reads 0 for a missing key, so the first reward leaves cash at exactly
                    // 5.
                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 5);
                    reward.text = "5$";
                    PlayerPrefs.SetFloat("spintimer", 250);
                    spin = false;
                    CashReward.text = "You Have Been Rewarded 5$ Cash !!!";
                    PlayerPrefs.SetString("timeHr", DateTime.Now.ToString());
                    DailyBonus.LetsSpin = false;
                    CashReward_Panel.SetActive(true);
                    Spinbutton.SetActive(false);
                }
                // Respin band: spin stays true and timer is refilled below, so the wheel keeps
                // turning.
                if (gameObject.transform.localEulerAngles.z > 15 && gameObject.transform.localEulerAngles.z < 35)
                {
                    
                    Spinbutton.SetActive(false);
                    spin = true;
                }
                // For example, a wheel stopping at z 50 adds 10 to cash and shows 10$.
                if (gameObject.transform.localEulerAngles.z > 36 && gameObject.transform.localEulerAngles.z < 66)
                {

                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 10);
                    reward.text = "10$";
                    PlayerPrefs.SetFloat("spintimer", 250);
                    CashReward.text = "You Have Been Rewarded 10$ Cash !!!";
                    PlayerPrefs.SetString("timeHr", DateTime.Now.ToString());
                    DailyBonus.LetsSpin = false;
                    spin = false;
                    CashReward_Panel.SetActive(true);
                    Spinbutton.SetActive(false);

                }
                // Empty band: the spin is used up and recorded, but no cash is given and no panel
                // is shown.
                if (gameObject.transform.localEulerAngles.z > 67 && gameObject.transform.localEulerAngles.z < 97)
                {
                    PlayerPrefs.SetFloat("spintimer", 250);
                    PlayerPrefs.SetString("timeHr", DateTime.Now.ToString());
                    DailyBonus.LetsSpin = false;
                    spin = false;
                    Spinbutton.SetActive(false);

                }
                if (gameObject.transform.localEulerAngles.z > 98 && gameObject.transform.localEulerAngles.z < 128)
                {

                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 15);
                    reward.text = "15$";
                    PlayerPrefs.SetFloat("spintimer", 250);
                    spin = false;
                    CashReward.text = "You Have Been Rewarded 15$ Cash !!!";
                    PlayerPrefs.SetString("timeHr", DateTime.Now.ToString());
                    DailyBonus.LetsSpin = false;
                    CashReward_Panel.SetActive(true);
                    Spinbutton.SetActive(false);
                }

                if (gameObject.transform.localEulerAngles.z > 129 && gameObject.transform.localEulerAngles.z < 159)
                {
                    spin = true;
                    Spinbutton.SetActive(false);
                }
                if (gameObject.transform.localEulerAngles.z > 160 && gameObject.transform.localEulerAngles.z < 190)
                {

                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 20);
                    reward.text = "20$";
                    PlayerPrefs.SetFloat("spintimer", 250);
                    spin = false;
                    CashReward.text = "You Have Been Rewarded 20$ Cash !!!";
                    PlayerPrefs.SetString("timeHr", DateTime.Now.ToString());
                    DailyBonus.LetsSpin = false;
                    CashReward_Panel.SetActive(true);
                    Spinbutton.SetActive(false);
                }
                if (gameObject.transform.localEulerAngles.z > 191 && gameObject.transform.localEulerAngles.z < 221)
                {
                    PlayerPrefs.SetFloat("spintimer", 250);
                    PlayerPrefs.SetString("timeHr", DateTime.Now.ToString());
                    DailyBonus.LetsSpin = false;
                    spin = false;
                    Spinbutton.SetActive(false);

                }
                if (gameObject.transform.localEulerAngles.z > 222 && gameObject.transform.localEulerAngles.z < 252)
                {

                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 25);
                    reward.text = "25$";
                    PlayerPrefs.SetFloat("spintimer", 250);
                    spin = false;
                    CashReward.text = "You Have Been Rewarded 25$ Cash !!!";
                    PlayerPrefs.SetString("timeHr", DateTime.Now.ToString());
                    DailyBonus.LetsSpin = false;
                    CashReward_Panel.SetActive(true);
                    Spinbutton.SetActive(false);
                }
                if (gameObject.transform.localEulerAngles.z > 253 && gameObject.transform.localEulerAngles.z < 283)
                {
                    spin = true;
                    Spinbutton.SetActive(false);
                }
                if (gameObject.transform.localEulerAngles.z > 284 && gameObject.transform.localEulerAngles.z < 314)
                {

                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 30);
                    reward.text = "30$";

                    PlayerPrefs.SetFloat("spintimer", 250);
                    CashReward.text = "You Have Been Rewarded 30$ Cash !!!";
                    PlayerPrefs.SetString("timeHr", DateTime.Now.ToString());
                    DailyBonus.LetsSpin = false;
                    spin = false;
                    Spinbutton.SetActive(false);
                    CashReward_Panel.SetActive(true);
                }
                if (gameObject.transform.localEulerAngles.z > 315 && gameObject.transform.localEulerAngles.z < 343)
                {
                    PlayerPrefs.SetFloat("spintimer", 250);
                    PlayerPrefs.SetString("timeHr", DateTime.Now.ToString());
                    DailyBonus.LetsSpin = false;
                    spin = false;
                    Spinbutton.SetActive(false);
                }

                // Refilled after every outcome; it only matters when a respin band left spin true,
                // e.g. z 140 spins again for 4 to 6 seconds.
                timer = UnityEngine.Random.Range(4, 7);
                Debug.Log("reward");
            }

        }
    }
    /// <summary>
    /// Only sets spin; FixedUpdate carries out the rest of the spin.
    /// </summary>
    public void SpinFunction()
    {
        spin = true;
    }
}
