// The host's part for one short run: Unity would load the Level1 scene (build index 3) and run its
// frames; here LevelScene lays it out in code and the player fires once at the target's head.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        var scene = new LevelScene(3);
        var target = scene.Target(-20, 60, 20, 60, 1, out var destination);
        var level = LevelScene.Make("Level1");
        var script = level.AddComponent<Level1>();
        script.target = target;
        script.destination = destination;

        LevelScene.Run(1);
        scene.FireAt(scene.head);
        LevelScene.Run(3);

        Console.WriteLine("score: " + General.score);
        Console.WriteLine("panel: " + (scene.canvas.CompleteUI.activeSelf ? "CompleteUI" : scene.canvas.FailUI.activeSelf ? "FailUI" : "none"));
        Console.WriteLine("Level2 unlocked: " + PlayerPrefs.GetInt("Level2"));
        Console.WriteLine("saved cash: " + PlayerPrefs.GetInt("cash"));
    }
}
