using UnityEngine;
using Xunit;

public class MenuTests : Host
{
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
        MainMenuScript.splashcheck = true;
        MainMenuScript.levelsMenu = false;
        var menu = MainMenu();
        Run(0.1f);
        Assert.True(menu.splash.activeSelf);
        Assert.False(menu.levelsPanel.activeSelf);
        var scene = new LevelScene(5);
        Run(0.1f);
        scene.gui.NextButton();
        Run(0.02f);
        Assert.Equal(0, Application.loadedLevel);
        menu = MainMenu();
        Run(0.1f);
        Assert.False(menu.splash.activeSelf);
        Assert.True(menu.levelsPanel.activeSelf);
        menu.LevelButton(7);
        Assert.Equal(7, MainMenuScript.leveltoload);
        Assert.True(menu.gunShop.activeSelf);
    }
}
