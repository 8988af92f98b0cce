// Engine stand-in: the frame loop, time, coroutines, scenes, input and resources.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The host's part of the engine: runs frames and clears the scene between tests.
    /// </summary>
    public static class Host
    {
        internal static List<MonoBehaviour> pending = new List<MonoBehaviour>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static AsyncOperation loading;
        internal static int frame;
        public static Touch[] touches = new Touch[0];

        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;

            // Awake for all new behaviours of active objects, then Start for them.
            List<MonoBehaviour> ready = pending.Where(b => b.destroyed || b.gameObject.activeInHierarchy).ToList();
            pending.RemoveAll(ready.Contains);
            foreach (MonoBehaviour b in ready)
                if (!b.destroyed)
                    b.Message("Awake");
            foreach (MonoBehaviour b in ready)
                if (!b.destroyed)
                {
                    b.started = true;
                    b.Message("Start");
                }

            // Only Awake, Start and Update are ever sent here; Unity also sends OnEnable,
            // FixedUpdate, LateUpdate and other messages.
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
                if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
                    b.Message("Update");

            foreach (Coroutine c in routines.ToList())
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
                    routines.Remove(c);
                else if (c.frame < frame && (c.wait -= Time.deltaTime) <= 1e-4f && !c.Advance())
                    routines.Remove(c);

            foreach (AudioSource a in Object.FindObjectsOfType<AudioSource>())
                a.playing -= seconds;

            if (loading != null && frame - loading.frame >= 3)
                SceneManager.LoadScene(loading.scene);
            else if (loading != null)
                loading.progress = frame - loading.frame == 1 ? 0.45f : 0.9f;
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < System.Math.Round(seconds / 0.02f); i++)
                Frame(0.02f);
        }

        /// <summary>Destroys every object, kept ones too, and resets time and the loaded scene.</summary>
        public static void Clear()
        {
            foreach (GameObject g in GameObject.all.ToList())
                g.Kill();
            pending.Clear();
            routines.Clear();
            loading = null;
            touches = new Touch[0];
            Time.timeScale = 1f;
            Application.loadedLevelName = null;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal float wait;
        internal int frame;

        internal bool Advance()
        {
            if (!body.MoveNext())
                return false;
            wait = body.Current is WaitForSeconds w ? w.seconds : 0f;
            frame = Host.frame;
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal string scene;
        internal int frame;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
    }

    public struct Touch
    {
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        public static Touch[] touches { get { return Host.touches; } }
        public static int touchCount { get { return Host.touches.Length; } }
    }

    public static class Resources
    {
        /// <summary>A blank placeholder named after the path's last part.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            // Never null here, unlike Unity, which gives null when nothing is at the path.
            return new T { name = path.Substring(path.LastIndexOf('/') + 1) };
        }
    }

    public static class Handheld
    {
        public static void Vibrate() { }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
        public static void LogError(object message) { System.Console.Error.WriteLine(message); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return Host.loading = new AsyncOperation { scene = sceneName, frame = Host.frame };
        }

        /// <summary>Every object not kept by DontDestroyOnLoad goes; the host builds the new scene's.</summary>
        public static void LoadScene(string sceneName)
        {
            // Objects go at once here, unlike Unity, where LoadScene completes in the next frame.
            foreach (GameObject g in GameObject.all.ToList())
                if (!g.Kept())
                    g.Kill();
            Application.loadedLevelName = sceneName;
            if (Host.loading != null)
                Host.loading.isDone = true;
            Host.loading = null;
        }
    }
}
