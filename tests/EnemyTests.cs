/*
 * Plays enemy scripts frame by frame in built level scenes and checks where enemies move, what
 * they play, fire and spawn, and how the level ends. One attacker walks at its agent's speed until
 * in range and then shoots; squads of idle attackers wake only after the player's shot; a sniper
 * fires one volley; targets slow as their health drops and escape at the destination; spawners are
 * timed. Attacker builds a switched-off enemy that the level scripts are expected to enable.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests : Host
{
    [Fact]
    public void AnAttackerWalksUntilInRangeThenStopsAndShootsThePlayer()
    {
        var scene = new LevelScene(13);
        Make("Destination").tag = "destination";
        var attacker = Make("Attacker", 0, 0, 60);
        var attackers = attacker.AddComponent<Attackers>();
        attackers.bullet = EnemyBullet();
        attackers.rayCastEmitter = Make("Emitter", 0, 1.5f, 59, attacker).transform;
        attacker.AddComponent<Animation>();
        attacker.AddComponent<NavMeshAgent>().speed = 10;
        attacker.AddComponent<Mover>();
        // At speed 10 from z 60, the attacker is near z 50 after 1 s and not yet attacking.
        Run(1);
        Assert.False(Attackers.attack);
        Assert.InRange(attacker.transform.position.z, 49, 51);
        // By 3.5 s it has stopped near z 30, switched its agent off, set the shared attack flag
        // and plays FireGun.
        Run(2.5f);
        Assert.True(Attackers.attack);
        Assert.False(attacker.GetComponent<NavMeshAgent>().enabled);
        Assert.InRange(attacker.transform.position.z, 29, 31);
        Assert.True(attacker.GetComponent<Animation>().IsPlaying("FireGun"));
        Run(2);
        // Two more seconds of fire leave PlayerHealth.health at 90.
        Assert.Equal(90, PlayerHealth.health);
    }

    /// <summary>An idle attacker far from the player; its scripts wait to be switched on.</summary>
    static GameObject Attacker(string name)
    {
        // Placed at z 100 with Attackers, NavMeshAgent and Mover all disabled, so it stays put
        // until a level script switches them on.
        var attacker = Make(name, 0, 0, 100);
        attacker.AddComponent<Animation>();
        var attackers = attacker.AddComponent<Attackers>();
        attackers.enabled = false;
        attacker.AddComponent<NavMeshAgent>().enabled = false;
        attacker.AddComponent<Mover>().enabled = false;
        return attacker;
    }

    void Squad<T>(int toWin, System.Func<T, GameObject> first, System.Func<T, GameObject> last) where T : Component
    {
        var scene = new LevelScene(16);
        Make("Destination").tag = "destination";
        // Fill is passed Attacker to build the level script's enemies.
        var level = Fill(Add<T>(typeof(T).Name), Attacker);
        Run(0.1f);
        // Before the shot the first attacker plays Idle1 and the last Idle2.
        Assert.True(Playing(first(level), "Idle1") && Playing(last(level), "Idle2"));
        // In Level13 the first attacker is destroyed, so the wake-up must pass over a dead member.
        if (level is Level13) Object.Destroy(first(level));
        FireAway(scene);
        // 0.3 s after the shot the last attacker still waits; 1 s later its scripts are on, its
        // agent speed is 1 and it has moved from z 100 to between 98.9 and 99.5.
        Run(0.3f);
        Assert.False(last(level).GetComponent<Mover>().enabled);
        Run(1);
        Assert.True(last(level).GetComponent<Attackers>().enabled && last(level).GetComponent<Mover>().enabled);
        Assert.Equal(1, last(level).GetComponent<NavMeshAgent>().speed);
        Assert.InRange(last(level).transform.position.z, 98.9f, 99.5f);
        CompletesAt(toWin);
    }

    [Fact]
    public void Level11SixAttackersIdleUntilTheShotThenAdvance() => Squad<Level11>(60, l => l.enemy1, l => l.enemy6);

    [Fact]
    public void Level13TenAttackersIdleUntilTheShotThenAdvanceSkippingTheDead() => Squad<Level13>(100, l => l.enemy1, l => l.enemy10);

    [Fact]
    public void AttackersSniperFiresAVolleyOnceAndFailsTheLevel()
    {
        var scene = new LevelScene(4);
        var sniper = Fill(Add<AttackersSniper>("Sniper", 0, 0, 20));
        sniper.gameObject.AddComponent<Collider>().isTrigger = true;
        sniper.bullet = Prefab("SniperBullet");
        sniper.rayCastEmitter = sniper.transform;
        var passer = Make("Passer", 0, 0, 40);
        passer.AddComponent<Collider>();
        Run(0.1f);
        // The passer enters and leaves the sniper's trigger twice, yet Spawned.at ends with 21
        // entries, from the one volley.
        At(passer, 20);
        Run(0.1f);
        At(passer, 40);
        Run(0.1f);
        At(passer, 20);
        Run(0.1f);
        Assert.Equal(21, Spawned.at.Count);
        Assert.True(AttackersSniper.escape && AttackersSniper.attack && Playing(sniper.enemy, "FireGun"));
        Assert.False(scene.canvas.FailUI.activeSelf);
        // The fail panel opens only after 3.5 s more.
        Run(3.5f);
        Assert.True(scene.canvas.FailUI.activeSelf);
    }

    [Fact]
    public void EnemiesTheTargetSlowsAsItsHealthDropsAndEscapesAtTheDestination()
    {
        new LevelScene(11);
        var level = Level<Enemies>();
        var health = level.target.AddComponent<DamageManager>();
        health.hp = 500;
        // At hp 500 the target runs at speed 4 with a full bar and the text -1.
        At(level.destination, 30);
        Run(1.1f);
        Assert.True(Speed(level.target) == 4 && Playing(level.target, "run"));
        Assert.Equal((1f, "-1"), (level.EnemyHealth.fillAmount, level.TextObject.text));
        // At hp 400 the bar reads 400 / 500 = 0.8 and speed drops to 2.5; at hp 100 speed is 2.
        health.hp = 400;
        Run(0.5f);
        Assert.Equal((2.5f, 0.8f), (Speed(level.target), level.EnemyHealth.fillAmount));
        health.hp = 100;
        Run(0.5f);
        Assert.Equal(2, Speed(level.target));
        // Within 1 unit of the destination the target sets Enemies.escape.
        At(level.destination, 1);
        Run(0.5f);
        Assert.True(Enemies.escape);
    }

    [Fact]
    public void Level15TheTargetSlowsAsItsHealthDropsAndEscapesAtTheDestination()
    {
        var scene = new LevelScene(20);
        var level = Level<Level15>();
        level.target = level.gameObject;
        var health = level.target.AddComponent<DamageManager>();
        health.hp = 500;
        At(level.destination, 30);
        Run(1.1f);
        Assert.True(Speed(level.target) == 4 && Playing(level.target, "run"));
        // Half health, 250 of 500, gives a 0.5 bar and speed 2; reaching the destination here also
        // opens the fail panel.
        health.hp = 250;
        Run(0.5f);
        Assert.Equal((2f, 0.5f), (Speed(level.target), level.EnemyHealth.fillAmount));
        At(level.destination, 1);
        Run(0.8f);
        Assert.True(Level15.escape && scene.canvas.FailUI.activeSelf);
    }

    [Fact]
    public void Level15GoesOnCheckingAfterTheKillHidesItsTargetAndTheRewardIsPaid()
    {
        new LevelScene(20);
        var level = Level<Level15>();
        level.target = level.gameObject;
        var health = level.target.AddComponent<DamageManager>();
        At(level.destination, 30);
        Run(1.1f);
        // The 100-point hit hides the target within a second, and the saved cash reads 600.
        health.ApplyDamage(100, Vector3.zero, 0, 0);
        Run(1);
        Assert.False(level.target.activeSelf);
        Assert.Equal(600, PlayerPrefs.GetInt("cash"));
    }

    [Fact]
    public void SpawnersSendARunnerToARandomPointEveryFiveSeconds()
    {
        foreach (var type in new[] { typeof(spawner), typeof(spawnerstatic) })
        {
            // Each spawner type gets its own object, its own prefab and five points at z 0 to 4.
            var spawn = Make("Spawner").AddComponent(type);
            var prefab = Prefab(type.Name);
            type.GetField("enemyspawn").SetValue(spawn, prefab);
            var points = new GameObject[5];
            for (int i = 0; i < 5; i++) points[i] = Make("Point", 0, 0, i);
            type.GetField("points").SetValue(spawn, points);
            // No spawn within 4.9 s, two by 10.1 s, each at one of the points, and the clone plays
            // RunForward.
            Run(4.9f);
            Assert.Empty(Spawned.at);
            Run(5.2f);
            Assert.Equal(2, Spawned.at.Count);
            Assert.All(Spawned.at, p => Assert.InRange(p.z, 0, 4));
            Assert.True(Playing(GameObject.Find(type.Name + "(Clone)"), "RunForward"));
            // Destroying the spawner keeps it from spawning while the next type is timed.
            Object.Destroy(spawn.gameObject);
        }
    }
}
