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
    /// <summary>A shot into the sky: it raises Gun.shot and hits nothing.</summary>
    protected static void FireAway(LevelScene scene)
    {
        scene.gun.muzzle.rotation = Quaternion.Euler(-80, 0, 0);
        scene.gun.FireButton();
    }
    protected int Count(string text) => log.ToString().Split(text).Length - 1;
}
