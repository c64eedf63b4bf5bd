/*
 * Drives a four-gun shop screen whose state lives in PlayerPrefs: gun1 to gun4 mark owned guns,
 * selectedgun holds the chosen one, and cash is the money to spend. The static counter picks which
 * gun is on show, and Next and Previous move it between 1 and 4. Update runs every frame and
 * rebuilds the screen from counter and PlayerPrefs, setting stat bars, showing one gun model, and
 * filling the price and button label. Buy reads that label to decide whether a tap buys or
 * selects, so it acts on what Update last wrote for the current counter. FinallyPLay leaves for
 * build index 21.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GunsUnlock : MonoBehaviour
{
    /// <summary>
    /// Its text is both display and state. Buy compares it with the exact strings Update writes, so
    /// the strings in both methods must stay identical.
    /// </summary>
    public Text Buytext;
    /// <summary>
    /// Shown when cash is short; while it is active, Update hides every gun model.
    /// </summary>
    public GameObject GetcashPanel;
    public GameObject selectbtn;
    public GameObject buybtn;
    /// <summary>
    /// Ends each frame active only when the gun on show is owned and selected.
    /// </summary>
    public GameObject play;
    public GameObject gun1;
    public GameObject gun2;
    public GameObject gun3;
    public GameObject gun4;

    /// <summary>
    /// Static index of the gun on show, 1 to 4. Start does not reset it, so it keeps its value when
    /// this scene loads again.
    /// </summary>
    public static int counter = 1;
    public Text price;
    public Text cash;

    /// <summary>
    /// Stat bars; Update sets each fillAmount from fixed per-gun values between 0.3 and 0.9.
    /// </summary>
    public Image damage;
    public Image range;
    public Image shot;
    public Image scope;
    public Image ptani;
    /// <summary>
    /// Images swapped between the owned state and the for-sale state.
    /// </summary>
    public Image selected;
    public Image buy;







    // Use this for initialization
    void Start()
    {


        // Every load of this scene makes gun 1 owned and selected, replacing any earlier choice
        // saved in selectedgun.
        PlayerPrefs.SetInt("selectedgun", 1);
        PlayerPrefs.SetInt("gun1", 1);



    }

    // Update is called once per frame
    void Update()

    {
     // First pass on play: it ends up on only for counter 1 with gun 1 selected. The
     // owned-and-selected blocks further down can turn it back on for guns 2 to 4 in the same
     // frame.
     if (counter == 1 && PlayerPrefs.GetInt("selectedgun") == 1)
        {
            play.SetActive(true);
        }
        else if(counter == 2 && PlayerPrefs.GetInt("selectedgun") == 2)
        {
            play.SetActive(false);
        }
        else if (counter == 3 && PlayerPrefs.GetInt("selectedgun") == 3)
        {
            play.SetActive(false);
        }
        else if (counter == 4 && PlayerPrefs.GetInt("selectedgun") == 4)
        {
            play.SetActive(false);
        }
        else
        {
            play.SetActive(false);
        }



        // F0 prints the saved integer with no decimal places, for example 12500.
        cash.text = PlayerPrefs.GetInt("cash").ToString("F0");

        // Next and Previous keep counter in 1 to 4, so exactly one of these blocks runs. Each
        // block sets its own stat fills and leaves only its own model active.
        if (counter == 1)
        {
           

            // stats
            damage.fillAmount = 0.5f;
            range.fillAmount = 0.4f;
            shot.fillAmount = 0.5f;
            scope.fillAmount = 0.6f;
            ptani.fillAmount = 0.3f;


            //gun
            gun1.SetActive(true);
            gun2.SetActive(false);
            gun3.SetActive(false);
            gun4.SetActive(false);
        }

        if (counter == 2)
        {

            damage.fillAmount = 0.6f;
            range.fillAmount = 0.5f;
            shot.fillAmount = 0.3f;
            scope.fillAmount = 0.4f;
            ptani.fillAmount = 0.6f;


            gun2.SetActive(true);
            gun1.SetActive(false);
            gun3.SetActive(false);
            gun4.SetActive(false);
        }
        if (counter == 3)
        {
            damage.fillAmount = 0.7f;
            range.fillAmount = 0.4f;
            shot.fillAmount = 0.6f;
            scope.fillAmount = 0.8f;
            ptani.fillAmount = 0.4f;

            gun3.SetActive(true);
            gun2.SetActive(false);
            gun1.SetActive(false);
            gun4.SetActive(false);

        }
        if (counter == 4)
        {
            damage.fillAmount = 0.4f;
            range.fillAmount = 0.7f;
            shot.fillAmount = 0.5f;
            scope.fillAmount = 0.9f;
            ptani.fillAmount = 0.5f;

            gun4.SetActive(true);
            gun2.SetActive(false);
            gun3.SetActive(false);
            gun1.SetActive(false);
        }
        // Runs after the model blocks, so an open cash panel hides the model they just turned on,
        // on every frame until back closes it.
        if (GetcashPanel.activeInHierarchy)
        {
            gun1.SetActive(false);
            gun2.SetActive(false);
            gun3.SetActive(false);
            gun4.SetActive(false);
        }
        // Start guarantees gun1 == 1. When gun 1 is selected, the selected label shows and
        // selectbtn and play stay on. Otherwise the select label shows with buybtn on, and a Buy
        // tap turns that into a selection.
        if (counter == 1 && PlayerPrefs.GetInt("gun1") == 1)
        {
            price.text = "0";
            if (PlayerPrefs.GetInt("selectedgun") == 1)
            {
                Buytext.text = "已选择";
                selected.enabled = true;
                buy.enabled = false;
                selectbtn.SetActive(true);
                play.SetActive(true);
                buybtn.SetActive(false);

            }
            else
            {
                Buytext.text = "选择";
                selected.enabled = true;
                buy.enabled = false;
                selectbtn.SetActive(false);
                play.SetActive(false);
                buybtn.SetActive(true);
            }
        }


        if (counter == 2)
        {
                // An owned gun behaves like gun 1. An unowned gun shows its buy label and price
                // (10000 for gun 2, 25000 for gun 3, 35000 for gun 4) and leaves selectbtn and
                // buybtn as they were.
                if (PlayerPrefs.GetInt("gun2") == 1)
                {
                    price.text = "0";
                    if (PlayerPrefs.GetInt("selectedgun") == 2)
                    {
                        Buytext.text = "已选择";
                        selected.enabled = true;
                        buy.enabled = false;
                        selectbtn.SetActive(true);
                        play.SetActive(true);
                        buybtn.SetActive(false);

                    }
                    else
                    {
                        Buytext.text = "选择";
                        selected.enabled = true;
                        buy.enabled = false;
                        selectbtn.SetActive(false);
                        play.SetActive(false);
                        buybtn.SetActive(true);
                    }
                }
                else
                {
                    // Buy matches this exact string to start a purchase.
                    Buytext.text = "购买10000$";
                    buy.enabled = true;
                    selected.enabled = false;
                    price.text = "10000";
                }
        }


        if (counter == 3)
        {
                if (PlayerPrefs.GetInt("gun3") == 1)
                {
                    price.text = "0";
                    if (PlayerPrefs.GetInt("selectedgun") == 3)
                    {
                        Buytext.text = "已选择";
                        selectbtn.SetActive(true);
                        selected.enabled = true;
                        buy.enabled = false;
                        play.SetActive(true);
                        buybtn.SetActive(false);
                    }
                    else

                    {
                        Buytext.text = "选择";
                        selectbtn.SetActive(false);
                        play.SetActive(false);
                        buybtn.SetActive(true);
                    }
                }
                else
                {
                    Buytext.text = "购买25000$";
                    buy.enabled = true;
                    selected.enabled = false;
                    price.text = "25000";
                }
            }
                if (counter == 4)
                {
                if (PlayerPrefs.GetInt("gun4") == 1)
                {
                    price.text = "0";
                    if (PlayerPrefs.GetInt("selectedgun") == 4)
                    {
                        Buytext.text = "已选择";
                        selectbtn.SetActive(true);
                        selected.enabled = true;
                        buy.enabled = false;
                        play.SetActive(true);
                        buybtn.SetActive(false);
                    }
                    else

                    {
                        Buytext.text = "选择";
                        selectbtn.SetActive(false);
                        play.SetActive(false);
                        buybtn.SetActive(true);
                    }
                }

                    else
                {
                    Buytext.text = "购买35000$";
                    buy.enabled = true;
                    selected.enabled = false;
                    price.text = "35000";
                }
            }
        }
    



    /// <summary>
    /// Closes the cash panel and turns on all four models; on the next frame Update leaves only the
    /// one for counter active.
    /// </summary>
    public void back()
    {
        GetcashPanel.SetActive(false);
        gun1.SetActive(true);
        gun2.SetActive(true);
        gun3.SetActive(true);
        gun4.SetActive(true);
    }
    /// <summary>
    /// Start always sets selectedgun to 1, so this check passes after any load of this scene.
    /// </summary>
    public void FinallyPLay()
    {
        if (PlayerPrefs.GetInt("selectedgun") >= 1)
        {
            Application.LoadLevel(21);
        }
    }
	/// <summary>
	/// Clamps at 4: on the last gun a tap leaves counter unchanged.
	/// </summary>
	public void Next()
    {
        if(counter == 4)
        {
            counter = 4;
        }
        else
        {
            counter++;
        }
    }
    /// <summary>
    /// Clamps at 1: on the first gun a tap leaves counter unchanged.
    /// </summary>
    public void Previous()
    {
        if (counter == 1)
        {
            counter = 1;
        }
        else
        {
            counter--;
        }
    }
	/// <summary>
	/// Decides from Buytext, which Update filled on the last frame. For gun 1 it only selects. For
	/// guns 2 to 4, a tap on the buy label spends cash when there is enough; the label is then
	/// rebuilt from PlayerPrefs, and if it reads the select string the gun is selected at once, so
	/// one tap both buys and selects. Example: cash 30000 and counter 3 make gun3 owned, drop cash
	/// to 5000 and set selectedgun to 3.
	/// </summary>
	public void Buy()
    {
        if(counter == 1)
        {
            price.text = "0";
            if (PlayerPrefs.GetInt("selectedgun") == 1)
            {
                Buytext.text = "已选择";
            }
            else
            {
                Buytext.text = "选择";
            }
            if (Buytext.text == "选择")
            {
                Buytext.text = "已选择";
                PlayerPrefs.SetInt("selectedgun", 1);
            }
        }

        if (counter == 2)
        {
            if (Buytext.text == "购买10000$")
            {
                price.text = "10000";

                // Short on cash: nothing is spent and the cash panel opens. The label keeps the
                // buy string, so the select step below is skipped.
                if(PlayerPrefs.GetInt("cash") >= 10000)
                {
                    PlayerPrefs.SetInt("gun2", 1);
                    // The amount was checked just above, so the stored total stays at 0 or more.
                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash")-10000);

                }
                else
                {
                    GetcashPanel.SetActive(true);
                }
            }
            // Runs whether or not the buy branch ran, so a tap on an owned gun refreshes the label
            // before the select check.
            if (PlayerPrefs.GetInt("gun2") == 1)
            {
                price.text = "0";
                if (PlayerPrefs.GetInt("selectedgun") == 2)
                {
                    Buytext.text = "已选择";
                }
                else
                {
                    Buytext.text = "选择";
                }

            }
            if(Buytext.text == "选择")
            {
                PlayerPrefs.SetInt("selectedgun", 2);
                Buytext.text = "已选择";
            }
        }

        if (counter == 3)
        {
                if (Buytext.text == "购买25000$")
                {
                    price.text = "25000";
                    if (PlayerPrefs.GetInt("cash") >= 25000)
                    {
                        PlayerPrefs.SetInt("gun3", 1);
                        PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") -25000);

                    }
                    else
                    {
                        GetcashPanel.SetActive(true);
                    }
                    // For gun 3 the label refresh sits inside the buy branch; for an already owned
                    // gun, the select check below uses the label Update set.
                    if (PlayerPrefs.GetInt("gun3") == 1)
                    {
                        price.text = "0";
                        if (PlayerPrefs.GetInt("selectedgun") == 3)
                        {
                            Buytext.text = "已选择";
                        }
                        else
                        {
                            Buytext.text = "选择";
                        }

                    }
                }

                if (Buytext.text == "选择")
            {
                PlayerPrefs.SetInt("selectedgun", 3);
                Buytext.text = "已选择";
            }
            }
            if (counter == 4)
            {
            if (Buytext.text == "购买35000$")
            {
                price.text = "35000";
                if (PlayerPrefs.GetInt("cash") >= 35000)
                {
                    PlayerPrefs.SetInt("gun4", 1);
                    PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 35000);

                }
                else
                {
                    GetcashPanel.SetActive(true);
                }
                if (PlayerPrefs.GetInt("gun4") == 1)
                {
                    price.text = "0";
                    if (PlayerPrefs.GetInt("selectedgun") == 4)
                    {
                        Buytext.text = "已选择";
                    }
                    else
                    {
                        Buytext.text = "选择";
                    }

                }
            }
            if (Buytext.text == "选择")
            {
                PlayerPrefs.SetInt("selectedgun", 4);
                Buytext.text = "已选择";
            }


        }
    }
    }
