using UnityEngine;
using Xunit;

public class LevelTests : Host
{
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
        FireAway(scene);
        Run(2, 0.1f);
        Assert.Equal(1, level.bike.GetComponent<BezierMover>().speed);
        Run(1.2f, 0.1f);
        Assert.Equal(4, level.bike.GetComponent<BezierMover>().speed);
        Assert.NotEqual(0, level.bike.GetComponent<Bike>().tire1.transform.localEulerAngles.x);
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
        var level = BikeLevel(scene, 95);
        Run(1.5f);
        Assert.True(Level9a.escape);
        Assert.False(level.target.activeSelf);
        Assert.Equal(100, level.bike.GetComponent<Rigidbody>().mass);
        Assert.True(scene.canvas.FailUI.activeSelf);
    }
}
