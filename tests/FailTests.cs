/*
 * Checks how GuiScript ends a level: when the fail panel opens, when the run's General.cash is
 * added to the saved cash and that it is added only once, the free mode's best score, the score
 * each level needs to complete, and the escape flag each level's failure rests on. Delays are read
 * off the seconds passed to Run between assertions.
 */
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
        // After 1.5 s the target has escaped and the panel is open, but the saved cash is still 0.
        Run(1.5f);
        Assert.True(Level1.escape);
        Assert.False(target.activeSelf);
        Assert.True(scene.canvas.FailUI.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("cash"));
        // The 30 is credited within 3 s more and not again in the next 3 s.
        Run(3);
        Assert.Equal(30, PlayerPrefs.GetInt("cash"));
        Run(3);
        Assert.Equal(30, PlayerPrefs.GetInt("cash"));
        General.cash += 100;
        // Restarting credits only the 100 earned since, giving 130.
        scene.gui.RestartButton();
        Assert.Equal(130, PlayerPrefs.GetInt("cash"));
    }

    [Fact]
    public void AfterAWinTheMainMenuCreditsOnlyTheCashEarnedSince()
    {
        var scene = new LevelScene(3);
        Run(0.1f);
        General.cash = 70;
        General.score = 10;
        // Completing credits the 70; the main menu then adds only the 100 earned afterwards,
        // giving 170.
        scene.gui.CompleteFunction();
        General.cash += 100;
        scene.gui.MainMenuButton();
        Assert.Equal(170, PlayerPrefs.GetInt("cash"));
    }

    [Fact]
    public void OneFatalHitInAHealthSceneOpensTheFailPanelAndCreditsAfterTheDelay()
    {
        var scene = new LevelScene(1);
        Run(0.1f);
        General.cash = 40;
        // A 100-point hit opens the panel within 0.5 s, and the 40 is credited only after 3 s
        // more.
        scene.player.GetComponent<PlayerHealth>().ApplyDamage(100);
        Run(0.5f);
        Assert.True(scene.canvas.FailUI.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("cash"));
        Run(3);
        Assert.Equal(40, PlayerPrefs.GetInt("cash"));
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
        FireAway(scene);
        Run(2.5f);
        // After 2.5 s the car moves at 2.5 with no panel; a second later the panel is open and the
        // 20 is credited.
        Assert.Equal(2.5f, Speed(level.car));
        Assert.False(scene.canvas.FailUI.activeSelf);
        Run(1);
        Assert.True(scene.canvas.FailUI.activeSelf);
        Assert.Equal(20, PlayerPrefs.GetInt("cash"));
    }

    [Fact]
    public void WithAdsTheFailAdComesWithThePanelOnceTheDelayHasRunOut()
    {
        var scene = new LevelScene(7);
        Run(0.1f);
        GuiScript.failed = true;
        Run(3.3f);
        Assert.True(scene.canvas.FailUI.activeSelf);
        // The panel is open by 3.4 s with time still running; 0.7 s later timeScale is 0.
        Assert.Equal(1, Time.timeScale);
        Run(0.7f);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TheFreeModeKeepsItsBestScore()
    {
        var scene = new LevelScene(2);
        Run(0.1f);
        // Failing with 50 and then 40 leaves FreeScore at 50, the higher; the timer is zeroed
        // before each fail.
        foreach (var score in new[] { 50, 40 })
        {
            General.score = score;
            scene.general.timer = 0;
            GuiScript.failed = true;
            scene.gui.FailFunction();
        }
        Assert.Equal(50, PlayerPrefs.GetInt("FreeScore"));
    }

    [Fact]
    public void EachSceneCompletesAtItsOwnScore()
    {
        var scene = new LevelScene(3);
        Run(0.1f);
        var needed = new System.Collections.Generic.Dictionary<int, int>();
        // Pairs of level and the score it needs; unlisted levels get 100000000 and must credit
        // nothing at either score tried.
        foreach (var pair in "2:20000000 3:10 4:10 5:10 6:10 7:20 8:10 9:100 10:30 11:30 12:20 13:30 14:100 15:10 16:60 17:10 18:100 19:10 20:10 21:10 22:10 23:10 30:30".Split(' '))
            needed[int.Parse(pair.Split(':')[0])] = int.Parse(pair.Split(':')[1]);
        for (int level = 1; level <= 31; level++)
        {
            var gui = Make("GameManager").AddComponent<GuiScript>();
            gui.Gunn = scene.rifle;
            gui.currentlevelno = level;
            int score = needed.ContainsKey(level) ? needed[level] : 100000000;
            // Each level is tried 10 points short, which credits nothing, and at the exact score,
            // which credits the single unit of General.cash for listed levels.
            foreach (var (points, credited) in new[] { (score - 10, 0), (score, needed.ContainsKey(level) ? 1 : 0) })
            {
                PlayerPrefs.SetInt("cash", 0);
                General.cash = 1;
                General.score = points;
                gui.CompleteFunction();
                Assert.Equal(credited, PlayerPrefs.GetInt("cash"));
            }
        }
    }

    [Fact]
    public void EachSceneFailsOnItsOwnEscapeFlag()
    {
        var scene = new LevelScene(3);
        Run(0.1f);
        scene.gui.delaytimer = 0;
        var flags = new[] { (3, typeof(Level1)), (4, typeof(AttackersSniper)), (5, typeof(Level02Walk)), (6, typeof(Level3)), (8, typeof(Level9a)),
            (10, typeof(Level6)), (12, typeof(Level7)), (13, typeof(Level8)), (15, typeof(Level7)), (17, typeof(Level12)), (19, typeof(Level14First)),
            (20, typeof(Level15)), (22, typeof(Level9a)) };
        // FailFunction keeps failed true only when the level's own escape flag is set; flag and
        // failed are reset before the next level.
        foreach (var (level, script) in flags)
        {
            var escape = script.GetField("escape");
            scene.gui.currentlevelno = level;
            foreach (var escaped in new[] { false, true })
            {
                escape.SetValue(null, escaped);
                GuiScript.failed = true;
                scene.gui.FailFunction();
                Assert.Equal(escaped, GuiScript.failed);
            }
            escape.SetValue(null, false);
            GuiScript.failed = false;
        }
    }
}
