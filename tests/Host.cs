using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and empty PlayerPrefs, and reads what the
/// scripts and the Android stand-in print.</summary>
public abstract class Host : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter log = new StringWriter();

    protected Host()
    {
        PlayerLoop.Clear();
        PlayerPrefs.DeleteAll();
        Gun.shot = false;
        General.score = 0;
        com.game.common.UnityMainActivity.ggtype = 1;
        com.game.common.UnityMainActivity.videoOutcome = "onVideoComplete";
        Console.SetOut(log);
    }

    public void Dispose() => Console.SetOut(console);

    protected static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null) => LevelScene.Make(name, x, y, z, parent);
    protected static GameObject Hidden(string name, GameObject parent = null) => LevelScene.Hidden(name, parent);
    protected static void Run(float seconds, float frame = 0.02f) => LevelScene.Run(seconds, frame);
    protected static T Add<T>(string name, float x = 0, float y = 0, float z = 0) where T : Component => Make(name, x, y, z).AddComponent<T>();
    protected static void Load(int buildIndex)
    {
        Application.LoadLevel(buildIndex);
        PlayerLoop.RunFrame(0);
    }
    /// <summary>The persistent ads object, as the first scene holds it.</summary>
    protected static ADManager AdManager(ADManager.gnhw area = ADManager.gnhw.EN)
    {
        var holder = Hidden("ADManager");
        var manager = holder.AddComponent<ADManager>();
        manager.Locale_area = area;
        holder.AddComponent<Tips>().tipsText = Make("Tip", parent: holder).AddComponent<UnityEngine.UI.Text>();
        holder.AddComponent<DXAdTool>();
        holder.SetActive(true);
        return manager;
    }

    /// <summary>A scene object that can be animated, walk a path and play a sound.</summary>
    protected static GameObject Thing(string name, float z = 0, float x = 0)
    {
        var thing = Make(name, x, 0, z);
        thing.AddComponent<Animation>();
        thing.AddComponent<BezierMover>();
        thing.AddComponent<AudioSource>();
        return thing;
    }

    /// <summary>Gives every unset GameObject and component field of a script an object of its own,
    /// named after the field, as the scene would hold it.</summary>
    protected static T Fill<T>(T script, Func<string, GameObject> make = null) where T : Component
    {
        foreach (var field in typeof(T).GetFields())
            if (!field.IsStatic && field.GetValue(script) == null)
            {
                if (field.FieldType == typeof(GameObject)) field.SetValue(script, (make ?? (name => Thing(name)))(field.Name));
                else if (field.FieldType.IsSubclassOf(typeof(Behaviour))) field.SetValue(script, Make(field.Name).AddComponent(field.FieldType));
            }
        return script;
    }

    /// <summary>A level script on a thing of its own at z, its fields filled.</summary>
    protected static T Level<T>(float z = 0) where T : Component => Fill(Thing(typeof(T).Name, z).AddComponent<T>());
    protected static GameObject At(GameObject thing, float z, float x = 0)
    {
        thing.transform.position = new Vector3(x, 0, z);
        return thing;
    }
    protected static void Path(GameObject thing, params GameObject[] points) => thing.GetComponent<BezierMover>().path = Array.ConvertAll(points, p => p.transform);
    protected static float Speed(GameObject thing) => thing.GetComponent<BezierMover>().speed;
    protected static bool Playing(GameObject thing, string clip) => thing.GetComponent<Animation>().IsPlaying(clip);
    protected static GameObject Trigger(string tag, float z, float x = 0)
    {
        var trigger = Make(tag, x, 0, z);
        trigger.tag = tag;
        trigger.AddComponent<Collider>().isTrigger = true;
        return trigger;
    }

    /// <summary>Counts what a prefab's copies do: each copy notes where it started.</summary>
    protected class Spawned : MonoBehaviour
    {
        public static readonly System.Collections.Generic.List<Vector3> at = new System.Collections.Generic.List<Vector3>();
        void Start() => at.Add(transform.position);
    }
    protected static GameObject Prefab(string name)
    {
        Spawned.at.Clear();
        var prefab = Hidden(name);
        prefab.AddComponent<Animation>();
        prefab.AddComponent<Spawned>();
        return prefab;
    }

    /// <summary>An EnemyBullet prefab: a small trigger that flies to the player.</summary>
    protected static GameObject EnemyBullet()
    {
        var prefab = Hidden("EnemyBullet");
        prefab.AddComponent<EnemyBullet>().bulletSpeed = 40;
        prefab.AddComponent<Collider>().isTrigger = true;
        return prefab;
    }

    /// <summary>The intro camera 10 units behind the player.</summary>
    protected static CameraMover IntroCamera()
    {
        var mover = Add<CameraMover>("IntroCamera", 0, 0, -10);
        mover.cameraa = mover.gameObject;
        mover.player = Make("Player");
        mover.target = Make("Target", 0, 0, 50);
        mover.playergun = Make("Rifle");
        mover.canvas1 = Make("Controls");
        return mover;
    }

    /// <summary>The level's own score check: one kill short does not complete, the score does.</summary>
    protected static void CompletesAt(int score)
    {
        General.score = score - 10;
        Run(0.02f);
        Assert.False(GuiScript.completed);
        General.score = score;
        Run(0.02f);
        Assert.True(GuiScript.completed);
    }

    /// <summary>A shot into the sky: it raises Gun.shot and hits nothing.</summary>
    protected static void FireAway(LevelScene scene)
    {
        scene.gun.muzzle.rotation = Quaternion.Euler(-80, 0, 0);
        scene.gun.FireButton();
    }
    protected int Count(string text) => log.ToString().Split(text).Length - 1;
}
