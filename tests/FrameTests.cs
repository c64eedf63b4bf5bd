/*
 * Drives the in-game HUD, canvas, health, reward and damage scripts through the Host helpers. Each
 * test builds a LevelScene or a few objects, runs a short first Run so their start-up code
 * executes, then changes shared statics such as General.score, General.cash and
 * PlayerHealth.health and runs more frames so per-frame code reacts. Assertions read active
 * objects, UI texts, PlayerPrefs and Time.timeScale. Host resets the scene, PlayerPrefs and some
 * statics per test, but PlayerPrefs persist when a test builds a second LevelScene.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit constructs a new instance for each test, so Host's constructor clears the scene and
/// PlayerPrefs and sends console output into log before every test.
/// </summary>
public class FrameTests : Host
{
    [Fact]
    public void TheIntroCameraFliesToThePlayerThenShowsTheRig()
    {
        // The HUD canvas exists before the camera runs, so the test can see that the intro
        // sequence keeps it hidden and then shows it with the rest of the rig.
        var hud = Add<DxCanvasManager>("Canvas").gameObject;
        var mover = IntroCamera();
        // After 0.1 s the camera, starting at z = -10, is expected between -9 and -8.5, so it has
        // moved 1 to 1.5 units towards the target at z = 50 while everything else is still hidden.
        Run(0.1f);
        Assert.False(mover.player.activeSelf || mover.playergun.activeSelf || mover.canvas1.activeSelf || hud.activeSelf);
        Assert.InRange(mover.transform.position.z, -9, -8.5f);
        // One more second finishes the fly-in. IntroCamera set cameraa to the mover's own object,
        // so the last assert checks that the intro camera switches itself off.
        Run(1);
        Assert.True(mover.player.activeSelf && mover.playergun.activeSelf && mover.canvas1.activeSelf && hud.activeSelf);
        Assert.False(mover.cameraa.activeSelf);
    }

    [Fact]
    public void TheHudShowsScoreCashDistanceAndTheChosenRifle()
    {
        // The rifle choice is read from PlayerPrefs, so it is stored before the scene exists. With
        // 3 stored, only Gun3 may be active.
        PlayerPrefs.SetInt("selectedgun", 3);
        var scene = new LevelScene(4);
        // The HUD's distance text is taken from this target and is expected to read 60.
        scene.Target(0, 20, 0, 20, 0, out _);
        Run(0.1f);
        // Score and cash change after start-up and only one 0.02 s frame follows, so the texts
        // must refresh every frame and not only at start.
        General.score = 30;
        General.cash = 70;
        Run(0.02f);
        var canvas = scene.canvas;
        Assert.Equal(("30", "70", "60"), (canvas.Scoring.text, canvas.cashtext.text, canvas.DistanceToTarget.text));
        Assert.True(scene.general.Gun3.activeSelf && !scene.general.Gun1.activeSelf && !scene.general.Gun4.activeSelf);
        // Sensitivity is not a copy of the scrollbar value: with zooming on, 0.5 gives 0.5 but 0.1
        // gives 5. Each new value needs a ZoomPanel call before it is read.
        var touchpad = scene.general.Touchpad.GetComponent<TouchControlsKit.TouchpadBase>();
        scene.gun.Zooming = true;
        scene.general.Zoomer.GetComponent<UnityEngine.UI.Scrollbar>().value = 0.5f;
        scene.general.ZoomPanel();
        Assert.Equal(0.5f, touchpad.sensitivity);
        scene.general.Zoomer.GetComponent<UnityEngine.UI.Scrollbar>().value = 0.1f;
        scene.general.ZoomPanel();
        Assert.Equal(5, touchpad.sensitivity);
        // OpenTouchPanel and BackToGp swap the sensitivity panel with Zoomrect. SensbuttonOff is a
        // toggle: the first call hides SensButton and shows Ruler, and the second call undoes
        // both.
        scene.general.OpenTouchPanel();
        Assert.True(canvas.TouchSensitivityPanel.activeSelf && !scene.general.Zoomrect.activeSelf);
        scene.general.BackToGp();
        Assert.True(!canvas.TouchSensitivityPanel.activeSelf && scene.general.Zoomrect.activeSelf);
        scene.general.SensbuttonOff();
        Assert.True(!canvas.SensButton.activeSelf && scene.general.Ruler.activeSelf);
        scene.general.SensbuttonOff();
        Assert.True(canvas.SensButton.activeSelf && !scene.general.Ruler.activeSelf);
    }

    [Fact]
    public void EachHundredPointsTopsUpHealthInSceneOneAndTimeInSceneTwo()
    {
        var scene = new LevelScene(1);
        Run(0.1f);
        Assert.True(scene.canvas.HealthBar.enabled);
        // Score 100 is one new hundred. One frame later health goes from 50 to 75, cash is 100 and
        // the healthGiven notice shows; the notice is gone about 2.1 s later.
        PlayerHealth.health = 50;
        General.score = 100;
        Run(0.02f);
        Assert.Equal((75f, 100), (PlayerHealth.health, General.cash));
        Assert.True(scene.canvas.healthGiven.activeSelf);
        Run(2.1f);
        Assert.False(scene.canvas.healthGiven.activeSelf);
        // After 0.1 + 0.02 + 2.1 = 2.22 s of play, timer lies between 2.2 and 2.3, so scene 1 adds
        // no time bonus.
        Assert.InRange(scene.general.timer, 2.2f, 2.3f);

        // Scene 2 has no health bar and rewards time instead: 0.12 s of play plus 60 gives 60.12
        // at score 100, and score 200 adds another 60 (120.14).
        scene = new LevelScene(2);
        Run(0.1f);
        Assert.False(scene.canvas.HealthBar.enabled);
        General.score = 100;
        Run(0.02f);
        Assert.InRange(scene.general.timer, 60.1f, 60.2f);
        Assert.Equal(100, General.cash);
        Assert.True(scene.canvas.timegiven.activeSelf);
        General.score = 200;
        Run(0.02f);
        Assert.InRange(scene.general.timer, 120.1f, 120.2f);
    }

    [Fact]
    public void KillCountersShowInScenesNineAndFourteen()
    {
        // Level5 needs the General object before its first frame. Its counter starts at 10 and
        // loses one per 10 points, so score 30 shows 7; Level9 in scene 14 gives 6 at score 40.
        var scene = new LevelScene(9);
        Add<Level5>("Level5").GeneralScript = scene.general.gameObject;
        Run(0.1f);
        General.score = 30;
        Run(0.04f);
        Assert.Equal("7", scene.canvas.counterbox.text);
        scene = new LevelScene(14);
        // Fill gives Level9 its other objects. The points array is set empty because only the
        // counter is read here.
        Fill(Add<Level9>("Level9")).points = new GameObject[0];
        Run(0.1f);
        General.score = 40;
        Run(0.04f);
        Assert.Equal("6", scene.canvas.counterbox.text);
    }

    [Fact]
    public void TheCanvasButtonsPauseResumeRestartAndLeave()
    {
        var scene = new LevelScene(1);
        Run(0.5f);
        scene.gun.Zooming = true;
        // Pausing while zoomed must clear Zooming, hide the action camera, show Pauseui and freeze
        // time. Resuming reverses this and plays the button sound.
        scene.canvas.OnClickPauseBtn();
        Run(0.02f);
        Assert.True(scene.canvas.Pauseui.activeSelf && !scene.actionCamera.activeSelf && !scene.gun.Zooming);
        Assert.Equal(0, Time.timeScale);
        scene.canvas.OnClickResumeBtn();
        Run(0.02f);
        Assert.True(!scene.canvas.Pauseui.activeSelf && scene.actionCamera.activeSelf);
        Assert.True(scene.gui.buttonsound.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, Time.timeScale);
        // Restart saves cash, so the value is set before the click; the stored 15 stays in
        // PlayerPrefs for the second scene below.
        General.cash = 15;
        scene.canvas.OnClickRestartBtn();
        Run(0.02f);
        Assert.Equal((1, 15), (Application.loadedLevel, PlayerPrefs.GetInt("cash")));

        scene = new LevelScene(1);
        Run(0.5f);
        scene.canvas.QuitUI.SetActive(true);
        Time.timeScale = 0;
        // QuitNoButton closes the dialog and restores time scale 1. QuitYesButton and MoreGames
        // each leave one line in the captured console output, and Count adds the two up.
        scene.gui.QuitNoButton();
        Assert.True(!scene.canvas.QuitUI.activeSelf && Time.timeScale == 1);
        scene.gui.QuitYesButton();
        scene.gui.MoreGames();
        Assert.Equal(2, Count("Application.Quit") + Count("Application.OpenURL"));
        MainMenuScript.leveltoload = 5;
        General.cash = 5;
        // Back to menu loads build index 21 and resets leveltoload. The stored cash of 20 is the
        // 15 saved by the restart plus General.cash of 5. Timer holds the roughly 0.5 s played,
        // and splashcheck is cleared.
        scene.canvas.OnClickBackMenuBtn();
        Run(0.02f);
        Assert.Equal((21, 0, 20), (Application.loadedLevel, MainMenuScript.leveltoload, PlayerPrefs.GetInt("cash")));
        Assert.InRange(PlayerPrefs.GetFloat("Timer"), 0.45f, 0.55f);
        Assert.False(MainMenuScript.splashcheck);
    }

    [Fact]
    public void TheFinishTimeSetsTheBonusAndTheRewardIsCreditedOnce()
    {
        // Each case sets the level timer before the kill, and the expected bonus falls as the
        // start rises: 0 gives 100, 20 gives 50 and 40 gives 25. Cash is zeroed each time because
        // PlayerPrefs persist across the loop's scenes.
        foreach (var (start, bonus) in new[] { (0, 100), (20, 50), (40, 25) })
        {
            PlayerPrefs.SetInt("cash", 0);
            var scene = new LevelScene(3);
            var level = Add<Level1>("Level1");
            level.target = scene.Target(0, 60, 0, 100, 0, out level.destination);
            Run(0.1f);
            scene.levelTimer.timer = start;
            scene.FireAt(scene.head);
            Run(1.5f);
            Assert.Equal(bonus, LevelTimer.bonus);
            Assert.Equal(500 + bonus, PlayerPrefs.GetInt("cash"));
            Assert.Equal(("500", bonus.ToString()), (scene.canvas.totalreward.text, scene.canvas.timerbonus.text));
            // A further second must leave cash at 500 + bonus, which shows the reward is credited
            // only once.
            Run(1);
            Assert.Equal(500 + bonus, PlayerPrefs.GetInt("cash"));
        }
    }

    [Fact]
    public void EnemyBulletsHurtAndShakeAndEmptyHealthFailsAHealthLevel()
    {
        var scene = new LevelScene(9);
        Add<Level5>("Level5").GeneralScript = scene.general.gameObject;
        var shake = scene.actionCamera.GetComponent<CameraSHake>();
        shake.shakeamount = 1;
        // The bullet prefab flies at speed 40 and is spawned 20 units ahead at height 1.5. One hit
        // costs 5 health and sets shake to 0.02, which moves the action camera off its origin.
        var prefab = EnemyBullet();
        Run(0.1f);
        Object.Instantiate(prefab, new Vector3(0, 1.5f, 20), Quaternion.identity);
        Run(1);
        Assert.Equal(95, PlayerHealth.health);
        Assert.Equal(0.02f, shake.shake);
        Assert.NotEqual(Vector3.zero, scene.actionCamera.transform.localPosition);
        Assert.False(scene.canvas.FailUI.activeSelf);
        // With 5 health left, the next hit empties it and the fail UI opens in this health level.
        PlayerHealth.health = 5;
        Object.Instantiate(prefab, new Vector3(0, 1.5f, 20), Quaternion.identity);
        Run(1);
        Assert.True(scene.canvas.FailUI.activeSelf);
    }

    [Fact]
    public void ABulletTriggerDamagesAnEnemyAndKillsItAtZero()
    {
        // EnemyHealth.counter is static and Host does not reset it, so the test compares against
        // its value on entry.
        int deaths = EnemyHealth.counter;
        var enemy = Add<EnemyHealth>("Enemy");
        enemy.hitPoints = 20;
        enemy.gameObject.AddComponent<Collider>();
        // The Bullet trigger starts 5 units from the enemy. Moving it onto the enemy is one
        // trigger entry and takes 20 hit points to 10; enemy != null confirms it survived.
        var bullet = Trigger("Bullet", 5);
        Run(0.02f);
        At(bullet, 0);
        Run(0.02f);
        Assert.True(enemy.hitPoints == 10 && enemy != null);
        // Moving away first makes the next move a fresh entry, which brings hit points to 0.
        // Unity's == then reports the destroyed enemy as null, and the death counter rises by one.
        At(bullet, 5);
        Run(0.02f);
        At(bullet, 0);
        Run(0.02f);
        Assert.True(enemy == null && EnemyHealth.dead);
        Assert.Equal(deaths + 1, EnemyHealth.counter);
    }
}
