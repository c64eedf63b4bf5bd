/*
 * Scenario tests for the per-level scripts. Each builds a LevelScene for a build index, attaches a
 * level script with Level or Fill so its object fields get scene objects of their own, and lays
 * out routes with Path and At. It then alternates Run with assertions on BezierMover speeds,
 * playing animation clips, static escape flags, GuiScript.completed and the fail UI. A shot comes
 * from FireAway, which raises Gun.shot by firing into the sky, or from setting Gun.shot directly.
 * BikeLevel, BulletCounter, Walker, Spawner and Board share one scenario between levels that
 * behave alike.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Host
{
    /// <summary>
    /// Builds the scene-8 bike: a mover at speed 1 heading for a destination at z = 100, a rider
    /// child, and a head whose Hit_Head reports to the rider's DamageManager. The scene's head is
    /// replaced, so FireAt aims at this rider; z sets how far from the destination the bike starts.
    /// </summary>
    Level9a BikeLevel(LevelScene scene, float z)
    {
        var destination = Make("Destination", 0, 0, 100);
        var bike = Make("Bike", 0, 0, z);
        var mover = bike.AddComponent<BezierMover>();
        mover.path = new[] { destination.transform };
        mover.speed = 1;
        bike.AddComponent<Rigidbody>();
        var rider = Make("Rider", 0, 0, z, bike);
        scene.head = Make("Head", 0, 1.7f, z, rider);
        scene.head.AddComponent<Hit_Head>().damageManage = rider.AddComponent<DamageManager>();
        var wheels = bike.AddComponent<Bike>();
        wheels.bike = bike;
        wheels.rider = rider;
        wheels.tire1 = Make("Tire1", parent: bike);
        wheels.tire2 = Make("Tire2", parent: bike);
        var level = Add<Level9a>("Level9a");
        level.bike = bike;
        level.target = rider;
        level.destination = destination;
        return level;
    }

    [Fact]
    public void Level9aTheBikeSpeedsUpAfterTheShotAndFallsOnTheKill()
    {
        var scene = new LevelScene(8);
        var level = BikeLevel(scene, 40);
        Run(0.5f);
        // At 0.4 s after the shot the bike still moves at 1, but by 0.6 s it moves at 4, so the
        // speed-up waits about half a second.
        FireAway(scene);
        Run(0.4f);
        Assert.Equal(1, level.bike.GetComponent<BezierMover>().speed);
        Run(0.2f);
        Assert.Equal(4, level.bike.GetComponent<BezierMover>().speed);
        Assert.NotEqual(0, level.bike.GetComponent<Bike>().tire1.transform.localEulerAngles.x);
        // The kill must hide the rider, stop the path mover, switch on gravity for the bike and
        // store Level8 as 1.
        scene.FireAt(scene.head);
        Run(1);
        Assert.False(level.target.activeSelf);
        Assert.False(level.bike.GetComponent<BezierMover>().enabled);
        Assert.True(level.bike.GetComponent<Rigidbody>().useGravity);
        Assert.Equal(1, PlayerPrefs.GetInt("Level8"));
    }

    [Fact]
    public void Level9aTheRiderEscapesNearTheDestination()
    {
        var scene = new LevelScene(8);
        // Starting 5 units short of the destination at speed 1, the bike reaches it within 1.5 s.
        // The escape must hide the rider, set the mass to 100 and open the fail UI.
        var level = BikeLevel(scene, 95);
        Run(1.5f);
        Assert.True(Level9a.escape);
        Assert.False(level.target.activeSelf);
        Assert.Equal(100, level.bike.GetComponent<Rigidbody>().mass);
        Assert.True(scene.canvas.FailUI.activeSelf);
    }

    [Fact]
    public void Level1_part2CountsTheBulletsDistanceInSlowMotion()
    {
        new LevelScene(3);
        // The level starts in slow motion at time scale 0.05 with the distance text at 0.00. After
        // the shot, initial is about 25 after 1 s and ends between 30 and 30.6, the target's
        // distance.
        var level = Level<Level1_part2>();
        At(level.target, 30);
        Run(0.1f);
        Assert.Equal((0.05f, "0.00"), (Time.timeScale, level.bulletdistance.text));
        Gun.shot = true;
        Run(1);
        Assert.InRange(level.initial, 24, 26);
        Run(2);
        Assert.InRange(level.initial, 30, 30.6f);
        General.score = 10;
        Run(0.02f);
        Assert.True(GuiScript.completed);
    }

    [Fact]
    public void Level02WalkTheGirlRunsAfterTheShotAndTheCarComesOnHerEscape()
    {
        // The girl walks at speed 1 towards a target 20 units away and runs at 2 within half a
        // second of the shot. Reaching it is an escape: she is hidden, the level fails, and the
        // cars script sets walkBitch and shows its bitch object.
        var scene = new LevelScene(5);
        var walk = Level<Level02Walk>();
        walk.Girl = walk.gameObject;
        Path(walk.Girl, At(walk.Target, 20));
        var car = Level<cars>(-20);
        car.gameObject.AddComponent<Collider>();
        car.vehicel = At(car.gameObject, -20, -20);
        Path(car.vehicel, Trigger("stopper", -20));
        car.bitch.SetActive(false);
        Run(1.1f);
        Assert.True(Speed(walk.Girl) == 1 && Playing(walk.Girl, "walk"));
        FireAway(scene);
        Run(0.5f);
        Assert.True(Speed(walk.Girl) == 2 && Playing(walk.Girl, "run"));
        Run(12);
        Assert.True(Level02Walk.escape && !walk.Girl.activeSelf && scene.canvas.FailUI.activeSelf);
        Assert.True(cars.walkBitch && car.bitch.activeSelf);
    }

    [Fact]
    public void Level3TheCrowdRunsOnTheShotAndABystanderKillFails()
    {
        var scene = new LevelScene(6);
        // The level script's own object is the target, and the crowd walks at 0.5. By 0.6 s after
        // the shot the crowd runs at 2.5 and the target at 2.
        var level = Level<Level3>();
        level.target = level.gameObject;
        var crowd = Level<Crowd>();
        crowd.crowds = level.crowd1;
        At(level.there, 30);
        Run(1.1f);
        Assert.True(Playing(level.target, "walk") && Playing(level.crowd1, "walk") && Speed(level.crowd1) == 0.5f);
        FireAway(scene);
        Run(0.6f);
        Assert.True(Speed(level.crowd1) == 2.5f && Playing(level.crowd1, "run") && Speed(level.target) == 2);
        // Score 10 here means a crowd member was killed, so the level fails instead of completing.
        // Half-second frames cover the 4 s quickly.
        General.score = 10;
        Run(4, 0.5f);
        Assert.True(scene.canvas.FailUI.activeSelf);
        // Moving the destination to z = 1 puts the target there almost at once, so it escapes
        // within half a second.
        At(level.there, 1);
        Run(0.5f);
        Assert.True(Level3.escape && !level.target.activeSelf);
    }

    [Fact]
    public void Level4TheCarSpeedsUpHalfASecondAfterTheShotAndFailsAtItsDestination()
    {
        var scene = new LevelScene(7);
        // The car stays at speed 0 for 0.3 s after the shot and is at 3 by 0.7 s. Reaching the
        // destination 8 units away fails the level, yet score 10 still completes it.
        var level = Level<Level4>();
        level.car = level.gameObject;
        Path(level.car, At(level.destination, 8));
        Run(0.1f);
        FireAway(scene);
        Run(0.3f);
        Assert.Equal(0, Speed(level.car));
        Run(0.4f);
        Assert.Equal(3, Speed(level.car));
        Run(5);
        Assert.True(scene.canvas.FailUI.activeSelf);
        General.score = 10;
        Run(0.02f);
        Assert.True(GuiScript.completed);
    }

    /// <summary>
    /// Level4_Part2 and Level6_Part2 share field names but no type, so target and initial are read
    /// by reflection. Soldiers idle until the shot and then aim. The bullet distance initial is
    /// about 10 after 1 s and ends between 30 and 30.3 at the target, then CompletesAt checks the
    /// completion score.
    /// </summary>
    void BulletCounter<T>(int score, System.Func<T, GameObject[]> soldiers) where T : Component
    {
        new LevelScene(7);
        var level = Level<T>();
        At((GameObject)typeof(T).GetField("target").GetValue(level), 30);
        Run(0.1f);
        Assert.All(soldiers(level), s => Assert.True(Playing(s, "Idle")));
        Gun.shot = true;
        Run(1);
        Assert.All(soldiers(level), s => Assert.True(Playing(s, "IdleAim")));
        Assert.InRange((float)typeof(T).GetField("initial").GetValue(level), 9.5f, 10.5f);
        Run(3);
        Assert.InRange((float)typeof(T).GetField("initial").GetValue(level), 30, 30.3f);
        CompletesAt(score);
    }

    [Fact]
    public void Level4_Part2CountsTheBulletsDistanceAndTheSoldierAims() => BulletCounter<Level4_Part2>(20, l => new[] { l.soldier });

    [Fact]
    public void Level6_Part2CountsTheBulletsDistanceAndBothSoldiersAim() => BulletCounter<Level6_Part2>(30, l => new[] { l.soldier, l.soldier2 });

    [Fact]
    public void Level5CountsKillsLeftAndCompletesAtAHundred()
    {
        // Level5 starts with 10 kills left and a completion score of 100. Each 10 points removes
        // one kill, so 90 leaves 1, and 100 leaves 0 and completes.
        var scene = new LevelScene(9);
        var level = Add<Level5>("Level5");
        level.GeneralScript = scene.general.gameObject;
        Run(0.1f);
        Assert.Equal((10, 100), (Level5.counter, level.levelcompletionscore));
        General.score = 90;
        Run(0.02f);
        Assert.Equal(1, Level5.counter);
        Assert.False(GuiScript.completed);
        General.score = 100;
        Run(0.02f);
        Assert.True(Level5.counter == 0 && GuiScript.completed);
    }

    /// <summary>A walker on this level script's own object, heading for its destination at z.</summary>
    GameObject Walker<T>(T level, float z) where T : Component
    {
        // The destination field is found by reflection, moved to z and made the only path point.
        // The level script's own object is the walker.
        Path(level.gameObject, At((GameObject)typeof(T).GetField("destination").GetValue(level), z));
        return level.gameObject;
    }

    [Fact]
    public void Level6ThePersonRunsAfterTheShotAndEscapesAtTheDestination()
    {
        var scene = new LevelScene(10);
        // The person walks at first and runs at 3 by 0.6 s after the shot. Reaching the
        // destination 20 units away within 6 s counts as an escape and fails the level.
        var level = Level<Level6>();
        level.person1 = Walker(level, 20);
        level.delay = 0.5f;
        Run(1.1f);
        Assert.True(Playing(level.person1, "walk"));
        FireAway(scene);
        Run(0.6f);
        Assert.True(Playing(level.person1, "run") && Speed(level.person1) == 3);
        Run(6);
        Assert.True(Level6.escape && scene.canvas.FailUI.activeSelf);
    }

    [Fact]
    public void Level7FailsWithinFifteenUnitsInSceneFifteenAndCompletesByScene()
    {
        // In scene 15 the car drives at 2.5 after the shot and escapes on getting within fifteen
        // units of the destination 20 away. Score 10 completes scene 15 even after that failure.
        var scene = new LevelScene(15);
        var level = Level<Level7>();
        level.car = Walker(level, 20);
        Run(0.1f);
        FireAway(scene);
        Run(1.1f);
        Assert.Equal(2.5f, Speed(level.car));
        Run(2.5f);
        Assert.True(Level7.escape && scene.canvas.FailUI.activeSelf);
        General.score = 10;
        Run(0.5f);
        Assert.True(GuiScript.completed);
        // Scene 12 without a shot neither escapes nor completes at score 10; it completes only at
        // 20.
        new LevelScene(12);
        level = Level<Level7>();
        Walker(level, 20);
        General.score = 10;
        Run(1.1f);
        Assert.False(GuiScript.completed || Level7.escape);
        General.score = 20;
        Run(0.5f);
        Assert.True(GuiScript.completed);
    }

    [Fact]
    public void Level8ThePersonSlowsAfterTheShotAndEscapesAtTheDestination()
    {
        var scene = new LevelScene(13);
        // The person starts at speed 4 playing run and slows to 2 after the shot. Reaching the
        // destination 10 away is an escape that fails the level.
        var level = Level<Level8>();
        level.person1 = Walker(level, 10);
        level.person1.GetComponent<BezierMover>().speed = 4;
        level.delay = 0.5f;
        Run(0.1f);
        Assert.True(Playing(level.person1, "run"));
        FireAway(scene);
        Run(1.1f);
        Assert.Equal(2, Speed(level.person1));
        Run(3);
        Assert.True(Level8.escape && scene.canvas.FailUI.activeSelf);
    }

    /// <summary>
    /// Shared by Level9 and Level9b, with eight points at z = 0 to 7. Over 41 s the killers are
    /// expected to start at points 0 to 6 and then at point 1. Score 30 removes three kills, and it
    /// completes the level only when toWin is at most 30 (Level9b).
    /// </summary>
    void Spawner<T>(int toWin, int kills, System.Func<int> remaining) where T : Component
    {
        var scene = new LevelScene(14);
        var level = Fill(Add<T>(typeof(T).Name));
        // Prefab makes a hidden Killer with a Spawned component and clears Spawned.at, so each
        // spawned copy records its start position there.
        typeof(T).GetField("killers").SetValue(level, Prefab("Killer"));
        var points = new GameObject[8];
        for (int i = 0; i < 8; i++) points[i] = Make("Point", 0, 0, i);
        typeof(T).GetField("points").SetValue(level, points);
        Run(41);
        Assert.Equal(new float[] { 0, 1, 2, 3, 4, 5, 6, 1 }, Spawned.at.ConvertAll(p => p.z));
        General.score = 30;
        Run(0.02f);
        Assert.Equal(kills - 3, remaining());
        Assert.Equal(toWin <= 30, GuiScript.completed);
        General.score = toWin;
        Run(0.02f);
        Assert.True(GuiScript.completed);
    }

    [Fact]
    public void Level9SpawnsKillersInTurnAndCountsTenKills() => Spawner<Level9>(100, 10, () => Level9.remaining);

    [Fact]
    public void Level9bSpawnsKillersInTurnAndCountsTwentyKills() => Spawner<Level9b>(30, 20, () => Level9b.remaining);

    [Fact]
    public void Level10AllCarsSpeedUpOnTheShot()
    {
        var scene = new LevelScene(11);
        // Distance reads the 40 units to Destinaton. One frame after the shot, all three cars move
        // at 4.
        var level = Level<Level10>();
        At(level.Destinaton, 40);
        Run(0.1f);
        Assert.Equal(40, level.Distance);
        FireAway(scene);
        Run(0.02f);
        Assert.True(Speed(level.car1) == 4 && Speed(level.car2) == 4 && Speed(level.car3) == 4);
    }

    [Fact]
    public void Level12TheCarStopsTheTargetWalksRunsOnTheShotAndEscapes()
    {
        var scene = new LevelScene(17);
        // The car drives at 5 to the stop trigger at z = 10. There it stops, the dummy is hidden
        // and the target appears, walking at 2. The target runs after the shot and escapes at the
        // destination 6 units further on.
        var level = Level<Level12>();
        level.car = level.gameObject;
        level.car.AddComponent<Collider>();
        Path(level.car, Trigger("stop", 10));
        level.car.GetComponent<BezierMover>().speed = 5;
        Path(At(level.Target, 10), At(level.destination, 16));
        level.Target.SetActive(false);
        Run(3);
        Assert.True(!level.car.GetComponent<BezierMover>().enabled && !level.Dummy.activeSelf && level.Target.activeSelf);
        Assert.True(Playing(level.Target, "walk") && Speed(level.Target) == 2);
        FireAway(scene);
        Run(0.6f);
        Assert.True(Playing(level.Target, "run"));
        Run(2);
        Assert.True(Level12.escape && !level.Target.activeSelf && scene.canvas.FailUI.activeSelf);
    }

    [Fact]
    public void Level14FirstTheTargetBoardsTheCarWhichSpeedsUpOnTheShotAndEscapes()
    {
        var scene = new LevelScene(19);
        // The target walks from x = 10 to the car point and boards: it is hidden, the dummy
        // appears and the car moves on. After the shot the car reaches speed 4, and it escapes at
        // the endpoint, failing the level.
        var level = Level<Level14First>();
        level.car = level.gameObject;
        level.car.AddComponent<Collider>();
        Path(level.car, Trigger("stop", 5), At(level.endpoint, 40));
        level.target.SetActive(false);
        Path(At(level.target, 5, 10), At(level.carpoint, 5, 1));
        level.dummy.SetActive(false);
        Run(8);
        Assert.True(!level.target.activeSelf && level.dummy.activeSelf && level.car.GetComponent<BezierMover>().enabled);
        FireAway(scene);
        Run(0.6f);
        Assert.Equal(4, Speed(level.car));
        Run(8);
        Assert.True(Level14First.escape && scene.canvas.FailUI.activeSelf);
    }

    [Fact]
    public void Level14FirstTheOverTriggerFailsTheLevel()
    {
        var scene = new LevelScene(19);
        var level = Level<Level14First>();
        level.car = level.gameObject;
        level.car.AddComponent<Collider>();
        // With an over trigger on the path, the car is hidden when it reaches it and the level
        // fails.
        Path(level.car, Trigger("over", 5), At(level.endpoint, 40));
        Run(2.5f);
        Assert.True(Level14First.escape && !level.car.activeSelf && scene.canvas.FailUI.activeSelf);
    }

    /// <summary>
    /// Level14Second and Level14Third share field names but no type, so the level is handled as
    /// dynamic. Boarding works as in Level14First; the car then reaches speed 7 within 0.1 s of the
    /// shot and is hidden at the over trigger 30 units out.
    /// </summary>
    void Board<T>() where T : Component
    {
        var scene = new LevelScene(18);
        dynamic level = Level<T>();
        GameObject car = level.gameObject, target = level.target;
        level.car = car;
        car.AddComponent<Collider>();
        Path(car, Trigger("stop", 5), Trigger("over", 30));
        target.SetActive(false);
        Path(At(target, 5, 10), At(level.carpoint, 5, 1));
        level.dummy.SetActive(false);
        Run(7);
        Assert.True(!target.activeSelf && level.dummy.activeSelf && car.GetComponent<BezierMover>().enabled);
        FireAway(scene);
        Run(0.1f);
        Assert.Equal(7, Speed(car));
        Run(5);
        Assert.False(car.activeSelf);
    }

    [Fact]
    public void Level14SecondAndThirdTheTargetBoardsAndTheCarRacesToTheEnd()
    {
        Board<Level14Second>();
        Board<Level14Third>();
    }

    [Fact]
    public void Level20TheCarsSpeedUpOnTheShotAndFailAtTheDestination()
    {
        var scene = new LevelScene(11);
        // Only car1 gets a path. All three cars reach speed 4 after the shot; car1 and car3 are
        // hidden when the level fails at the destination, and score 10 still completes it.
        var level = Level<Level20>();
        Path(level.car1, At(level.Destinaton, 20));
        Run(0.1f);
        FireAway(scene);
        Run(0.1f);
        Assert.True(Speed(level.car1) == 4 && Speed(level.car2) == 4 && Speed(level.car3) == 4);
        Run(8);
        Assert.True(!level.car1.activeSelf && !level.car3.activeSelf && scene.canvas.FailUI.activeSelf);
        General.score = 10;
        Run(0.02f);
        Assert.True(GuiScript.completed);
    }

    [Fact]
    public void LevelCharactersSucceedsOnceTheCharactersAreGone()
    {
        // A time scale left at 0.5 is back to 1 after the first frames. Success is set only once
        // characters is inactive.
        var level = Fill(Add<LevelCharacters>("Level"));
        Time.timeScale = 0.5f;
        Run(0.1f);
        Assert.True(!LevelCharacters.success && Time.timeScale == 1);
        level.characters.SetActive(false);
        Run(0.02f);
        Assert.True(LevelCharacters.success);
    }

    [Fact]
    public void SmallMotionsTurnFaceAndShowTheTouchControls()
    {
        // Time scale is 0, yet over four 0.1 s frames the rifle turns to yaw 2, the rotor to roll
        // 80, and the view to yaw 90 to face the target on the x axis. The touch controls are
        // still hidden after 0.4 s and are shown after a further 0.3 s frame.
        var rifle = Add<GunsRotation>("Rifle");
        var rotor = Add<Rotate_helicoptor>("Rotor");
        var view = Add<PlayerView>("View");
        view.Target = Make("Target", 10, 0, 0);
        var delay = Fill(Add<TouchGuiDelay>("Delay"));
        delay.touchSystem.SetActive(false);
        Time.timeScale = 0;
        for (int frame = 0; frame < 4; frame++) PlayerLoop.RunFrame(0.1f);
        Assert.Equal((2, 80, 90), ((int)System.Math.Round(rifle.transform.eulerAngles.y), (int)System.Math.Round(rotor.transform.eulerAngles.z), (int)System.Math.Round(view.transform.eulerAngles.y)));
        Assert.False(delay.touchSystem.activeSelf);
        PlayerLoop.RunFrame(0.3f);
        Assert.True(delay.touchSystem.activeSelf);
    }
}
