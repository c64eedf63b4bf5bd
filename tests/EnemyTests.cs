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
        Run(1);
        Assert.False(Attackers.attack);
        Assert.InRange(attacker.transform.position.z, 49, 51);
        Run(2.5f);
        Assert.True(Attackers.attack);
        Assert.False(attacker.GetComponent<NavMeshAgent>().enabled);
        Assert.InRange(attacker.transform.position.z, 29, 31);
        Assert.True(attacker.GetComponent<Animation>().IsPlaying("FireGun"));
        Run(2);
        Assert.Equal(90, PlayerHealth.health);
    }
}
