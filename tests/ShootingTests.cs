/*
 * Builds a level with one target, fires at its head and checks damage, score, hiding, scope zoom,
 * level unlock and cash. Run advances time so bullets land and delayed panels open, while static
 * Gun.shot, General.score and General.cash carry state across calls.
 */
using UnityEngine;
using Xunit;

public class ShootingTests : Host
{
    [Fact]
    public void TheRiflesBulletHitsTheHeadAndAKillScoresAndHidesTheTarget()
    {
        var scene = new LevelScene(3);
        var target = scene.Target(0, 60, 0, 100, 0, out _);
        var health = target.GetComponent<DamageManager>();
        health.hp = 1000;
        Run(0.1f);
        scene.FireAt(scene.head);
        Assert.True(Gun.shot);
        Run(0.5f);
        // One head hit costs 150: 1000 drops to 850 and the target stays up.
        Assert.Equal(850, health.hp);
        Assert.True(target.activeSelf);
        health.hp = 100;
        scene.FireAt(scene.head);
        Run(0.5f);
        Assert.Equal(10, General.score);
        Assert.False(target.activeSelf);
        scene.gun.ScopeButton();
        Assert.True(scene.gun.Zooming);
        scene.gun.ScopeButton();
        Assert.False(scene.gun.Zooming);
    }

    [Fact]
    public void AKillThatReachesTheThresholdUnlocksCreditsAndOpensTheCompletePanel()
    {
        var scene = new LevelScene(3);
        var target = scene.Target(0, 60, 0, 100, 0, out _);
        Run(0.1f);
        General.cash = 40;
        scene.FireAt(scene.head);
        // The unlock and saved cash come after 2.2 s, but the complete panel needs 0.6 s more.
        Run(2.2f);
        Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
        Assert.Equal(40, PlayerPrefs.GetInt("cash"));
        Assert.False(scene.canvas.CompleteUI.activeSelf);
        Run(0.6f);
        Assert.True(scene.canvas.CompleteUI.activeSelf);
        General.cash = 25;
        scene.gun.Zooming = true;
        scene.gui.CompleteFunction();
        Assert.True(scene.gun.Zooming);
        Assert.Equal(40, PlayerPrefs.GetInt("cash"));
        scene.gui.RestartButton();
        // Restart adds the 25 held in General.cash to the saved 40.
        Assert.Equal(65, PlayerPrefs.GetInt("cash"));
    }
}
