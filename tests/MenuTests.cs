/*
 * Tests the menu-side scripts: the main menu's splash and levels panel, SDK start-up, the rifle
 * shop, the loading screen and the free-cash panel. Each test sets the statics and PlayerPrefs a
 * script reads before creating it with Add or Fill. After a Run it checks active objects, texts,
 * stored values and the loaded level.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Host
{
    /// <summary>
    /// Splash and levels panel start active and the shop starts hidden, so the asserts show what
    /// the menu switches.
    /// </summary>
    protected static MainMenuScript MainMenu()
    {
        var menu = Add<MainMenuScript>("MainMenu");
        menu.splash = Make("Splash");
        menu.levelsPanel = Make("Levels");
        menu.gunShop = Hidden("GunShop");
        return menu;
    }

    [Fact]
    public void SplashOnlyOnTheFirstVisitAndALevelButtonOpensTheShop()
    {
        // On the first visit the splash shows and the levels panel is hidden. A level's Next
        // button then loads scene 0, and the next menu skips the splash and opens the levels
        // panel.
        MainMenuScript.splashcheck = true;
        MainMenuScript.levelsMenu = false;
        var menu = MainMenu();
        Run(0.1f);
        Assert.True(menu.splash.activeSelf);
        Assert.False(menu.levelsPanel.activeSelf);
        var scene = new LevelScene(5);
        Run(0.1f);
        scene.canvas.OnClickNextBtn();
        Run(0.02f);
        Assert.Equal(0, Application.loadedLevel);
        menu = MainMenu();
        Run(0.1f);
        Assert.False(menu.splash.activeSelf);
        Assert.True(menu.levelsPanel.activeSelf);
        // A level button stores the chosen level in leveltoload and opens the gun shop.
        menu.LevelButton(7);
        Assert.Equal(7, MainMenuScript.leveltoload);
        Assert.True(menu.gunShop.activeSelf);
    }

    [Fact]
    public void TheSdkSceneLoadsOnTheFirstStartOnly()
    {
        // With isFirst set, the first DxInitSdk loads Health_hp_Scene. A second instance created
        // afterwards ends inactive.
        DxInitSdk.isFirst = true;
        Add<DxInitSdk>("Sdk");
        Run(0.02f);
        Assert.Equal("Health_hp_Scene", Application.loadedLevelName);
        Assert.False(Add<DxInitSdk>("Sdk").gameObject.activeSelf);
    }

    [Fact]
    public void TheShopBrowsesBuysSelectsAndPlays()
    {
        // counter is the static index of the shown rifle. Rifle 1 starts selected with the play
        // button shown. One Previous and four Next land on rifle 4, priced at 35000.
        GunsUnlock.counter = 1;
        var shop = Fill(Add<GunsUnlock>("Shop"));
        shop.GetcashPanel.SetActive(false);
        Run(0.1f);
        Assert.True(shop.gun1.activeSelf && shop.play.activeSelf);
        Assert.Equal(("已选择", 0.5f), (shop.Buytext.text, shop.damage.fillAmount));
        shop.Previous();
        for (int i = 0; i < 4; i++) shop.Next();
        Run(0.1f);
        Assert.Equal(4, GunsUnlock.counter);
        Assert.True(shop.gun4.activeSelf && !shop.gun1.activeSelf);
        Assert.Equal(("购买35000$", "35000", 0.9f), (shop.Buytext.text, shop.price.text, shop.scope.fillAmount));
        // Buying with no cash opens GetcashPanel, hides the rifle and leaves gun4 unowned. back
        // restores the view.
        shop.Buy();
        Run(0.1f);
        Assert.True(shop.GetcashPanel.activeSelf && !shop.gun4.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("gun4"));
        shop.back();
        Assert.True(!shop.GetcashPanel.activeSelf && shop.gun4.activeSelf);
        shop.Previous();
        shop.Previous();
        // Two Previous from rifle 4 reach rifle 2 at 10000. With 12000 stored, Buy leaves 2000,
        // marks gun2 owned and selects it.
        PlayerPrefs.SetInt("cash", 12000);
        Run(0.1f);
        Assert.Equal("购买10000$", shop.Buytext.text);
        shop.Buy();
        Assert.Equal((2000, 1, 2), (PlayerPrefs.GetInt("cash"), PlayerPrefs.GetInt("gun2"), PlayerPrefs.GetInt("selectedgun")));
        Run(0.1f);
        Assert.Equal(("已选择", "0"), (shop.Buytext.text, shop.price.text));
        Assert.True(shop.play.activeSelf);
        shop.FinallyPLay();
        Run(0.02f);
        Assert.Equal(21, Application.loadedLevel);
    }

    [Fact]
    public void AnOwnedRifleIsSelectedAndTheOthersWaitForTheirPrice()
    {
        // An owned rifle (gun3) offers selection, not purchase, and hides play until Buy selects
        // it. Rifle 1 is selectable with no gun1 key stored.
        GunsUnlock.counter = 3;
        var shop = Fill(Add<GunsUnlock>("Shop"));
        PlayerPrefs.SetInt("gun3", 1);
        Run(0.1f);
        Assert.Equal("选择", shop.Buytext.text);
        Assert.True(!shop.play.activeSelf && shop.buybtn.activeSelf);
        shop.Buy();
        Assert.Equal(3, PlayerPrefs.GetInt("selectedgun"));
        shop.Previous();
        shop.Previous();
        Run(0.1f);
        Assert.Equal("选择", shop.Buytext.text);
        shop.Buy();
        Assert.Equal(1, PlayerPrefs.GetInt("selectedgun"));
    }

    [Fact]
    public void LoadingLoadsTheChosenLevelOnceItsSecondIsOver()
    {
        // With time scale 0, nothing is loaded after 0.9 s, and level 6 is loaded by 1.1 s.
        MainMenuScript.leveltoload = 6;
        Time.timeScale = 0;
        Add<Loading>("Loading");
        Run(0.9f);
        Assert.Equal(0, Application.loadedLevel);
        Run(0.2f);
        Assert.Equal(6, Application.loadedLevel);
    }

    [Fact]
    public void TheFreePanelRewardsAndOpensTheWheel()
    {
        // staticadd gives 10 cash and a 60 s statictimer. ViewAd, with the video outcome Host
        // sets, adds 30 (40 in all), sets rewardedtimer to 150 and restores time scale 1.
        var panel = Fill(Add<FreePanelScript>("FreePanel"));
        panel.CashRewarded_Panel.SetActive(false);
        panel.spinpanel.SetActive(false);
        Run(0.02f);
        panel.staticadd();
        Assert.Equal((10, 60f), (PlayerPrefs.GetInt("cash"), PlayerPrefs.GetFloat("statictimer")));
        Assert.True(panel.CashRewarded_Panel.activeSelf && panel.buttonSound.GetComponent<AudioSource>().isPlaying);
        Time.timeScale = 0;
        panel.ViewAd();
        Assert.Equal((40, 150f, 1f), (PlayerPrefs.GetInt("cash"), PlayerPrefs.GetFloat("rewardedtimer"), Time.timeScale));
        Assert.Equal("You Have Been Rewarded 30$ Cash !!!", panel.RewardGiven.text);
        panel.spinbutton();
        Assert.True(panel.spinpanel.activeSelf);
        panel.backfromSpin();
        Assert.False(panel.spinpanel.activeSelf);
    }
}
