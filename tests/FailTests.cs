using UnityEngine;
using Xunit;

public class FailTests : Host
{
    [Fact]
    public void AnEscapeOpensTheFailPanelAndCreditsTheRunsCashOnceAfterTheDelay()
    {
        var scene = new LevelScene(3);
        var target = scene.Target(0, 60, 0, 64, 4, out var destination);
        var level = Add<Level1>("Level1");
        level.target = target;
        level.destination = destination;
        Run(0.1f);
        General.cash = 30;
        Run(1.5f);
        Assert.True(Level1.escape);
        Assert.False(target.activeSelf);
        Assert.True(scene.canvas.FailUI.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("cash"));
        Run(3);
        Assert.Equal(30, PlayerPrefs.GetInt("cash"));
        Run(3);
        Assert.Equal(30, PlayerPrefs.GetInt("cash"));
    }

    [Fact]
    public void ALevelThatOnlyRaisesFailedReachesTheFailPanel()
    {
        var scene = new LevelScene(7);
        var level = Add<Level7a>("Car");
        level.car = level.gameObject;
        level.car.AddComponent<BezierMover>();
        level.destination = Make("Destination", 0, 0, 1);
        Run(0.1f);
        General.cash = 20;
        Run(2.5f);
        Assert.False(scene.canvas.FailUI.activeSelf);
        Run(1);
        Assert.True(scene.canvas.FailUI.activeSelf);
        Assert.Equal(20, PlayerPrefs.GetInt("cash"));
    }

    [Fact]
    public void TheFreeModeKeepsItsBestScore()
    {
        var scene = new LevelScene(2);
        Run(0.1f);
        foreach (var score in new[] { 50, 40 })
        {
            General.score = score;
            scene.general.timer = 0;
            GuiScript.failed = true;
            scene.gui.FailFuction();
        }
        Assert.Equal(50, PlayerPrefs.GetInt("FreeScore"));
    }
}
