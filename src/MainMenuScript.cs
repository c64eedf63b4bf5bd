using UnityEngine;

/// <summary>
/// Main menu: the splash shows on the first visit only, a level sends the player back to the level
/// list, and a level button remembers its scene and opens the gun shop, whose Play goes to Loading.
/// </summary>
public class MainMenuScript : MonoBehaviour
{
    public static bool isShowLoadingAd;
    public static bool levelsMenu;
    public static bool splashcheck = true;
    public static int leveltoload;

    public GameObject splash;
    public GameObject levelsPanel;
    public GameObject gunShop;

    void Start()
    {
        splash.SetActive(splashcheck);
        levelsPanel.SetActive(levelsMenu);
    }

    public void LevelButton(int level)
    {
        leveltoload = level;
        gunShop.SetActive(true);
    }
}
