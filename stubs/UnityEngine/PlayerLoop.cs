// Stand-in for the Unity engine: the frame loop, time, saved preferences, scene loading and the log.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The host's handle on the engine: Unity's player loop runs these steps every frame.</summary>
    public static class PlayerLoop
    {
        internal class Invocation { public MonoBehaviour target; public string method; public float due, repeat; }
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static object pendingLevel;
        static int frame;

        /// <summary>Runs one frame of the given length, as Unity's player loop does: physics,
        /// then Start, Update, FixedUpdate, due Invokes and coroutines, then destroys and scene loads.</summary>
        public static void RunFrame(float seconds)
        {
            frame++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Physics.Simulate();
            var behaviours = Behaviours();
            foreach (var mb in behaviours.Where(b => !b.started))
                if (mb.isActiveAndEnabled) { mb.started = true; mb.Send("Start"); }
            // Each started, active script gets Update and then FixedUpdate exactly once per frame
            // in this stub, whatever the frame length; Unity runs FixedUpdate on its own fixed
            // timestep, so one frame there can call it several times or not at all.
            foreach (var message in new[] { "Update", "FixedUpdate" })
                foreach (var mb in behaviours)
                    if (mb.started && mb.isActiveAndEnabled) mb.Send(message);
            foreach (var invocation in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
            {
                if (invocation.target == null) { invokes.Remove(invocation); continue; }
                // As in Unity, an invoke goes on while its object is hidden or its script disabled.
                if (!invokes.Contains(invocation)) continue;
                if (invocation.repeat > 0) invocation.due += invocation.repeat; else invokes.Remove(invocation);
                invocation.target.Send(invocation.method);
            }
            foreach (var coroutine in coroutines.ToList())
            {
                if (coroutine.owner == null) coroutines.Remove(coroutine);
                else if (coroutine.owner.isActiveAndEnabled && coroutine.resumeAt <= Time.time && coroutine.resumeFrame <= frame) Step(coroutine);
            }
            foreach (var obj in pendingDestroy.ToList()) DestroyNow(obj);
            pendingDestroy.Clear();
            if (pendingLevel != null) LoadNow();
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        internal static void Step(Coroutine coroutine)
        {
            coroutines.Remove(coroutine);
            if (!coroutine.routine.MoveNext()) return;
            // Only WaitForSeconds delays a coroutine in this stub; any other yielded value, a
            // nested coroutine included, resumes it on the next frame, while Unity waits for the
            // nested coroutine to finish.
            coroutine.resumeAt = Time.time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            coroutine.resumeFrame = frame + 1;
            coroutines.Add(coroutine);
        }

        static void DestroyNow(Object obj)
        {
            if (obj is Component component) { component.destroyed = true; component.gameObject.components.Remove(component); return; }
            var gameObject = (GameObject)obj;
            foreach (var t in gameObject.transform.Descendants().ToList())
            {
                t.gameObject.destroyed = true;
                t.gameObject.components.ForEach(c => c.destroyed = true);
                objects.Remove(t.gameObject);
                kept.Remove(t.gameObject);
            }
            gameObject.transform.parent?.children.Remove(gameObject.transform);
        }

        static void LoadNow()
        {
            foreach (var root in objects.Where(g => g.transform.parent == null && !kept.Contains(g)).ToList()) DestroyNow(root);
            Application.loadedLevel = pendingLevel is int index ? index : -1;
            Application.loadedLevelName = pendingLevel is string name ? name : "Scene" + pendingLevel;
            pendingLevel = null;
            SceneManagement.SceneManager.RaiseSceneLoaded();
        }

        /// <summary>Empties the scene, the timers and the loaded level, as a fresh start of the player.</summary>
        public static void Clear()
        {
            kept.Clear();
            foreach (var root in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(root);
            pendingDestroy.Clear();
            invokes.Clear();
            coroutines.Clear();
            pendingLevel = null;
            Physics.overlaps.Clear();
            Application.loadedLevel = 0;
            Application.loadedLevelName = "Scene0";
            Time.timeScale = 1;
            Time.time = 0;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    /// <summary>Saved preferences, kept in memory.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "Scene0";
        public static int targetFrameRate;

        /// <summary>Loads at the end of the frame: every object not kept by DontDestroyOnLoad goes.</summary>
        public static void LoadLevel(int index) => PlayerLoop.pendingLevel = index;
        public static void LoadLevel(string name) => PlayerLoop.pendingLevel = name;
        /// <summary>
        /// Quit only logs here; Unity closes the running player.
        /// </summary>
        public static void Quit() => Debug.Log("Application.Quit");
        /// <summary>
        /// OpenURL only logs the address here, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Raised once a scene has loaded, so that the host lays out what it holds.</summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() => new Scene { buildIndex = Application.loadedLevel, name = Application.loadedLevelName };
        internal static void RaiseSceneLoaded() => sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
    }
}
