// A stand-in for the Unity engine, not Unity: the frame loop that the host drives, and the
// engine's static services that the game's scripts call (time, saved settings, log, screen).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frame = 0.02f;
        // The host builds the scene of a build index: its objects, wired as the Inspector would.
        public static Action<int> BuildScene;
        public static int scene = -1;
        // False from a scene's load until its first frame has run.
        public static bool sceneStarted;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static double gameTime, fixedTime;
        internal static int? pending;
        static readonly List<(GameObject go, double due)> doomed = new List<(GameObject, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static IEnumerable<GameObject> Roots => objects.Where(g => g.transform.parent is null).ToList();

        // Every object of the scene goes, statics stay; Awake runs once the scene is built.
        public static void Load(int buildIndex)
        {
            foreach (var go in objects) go.destroyed = true;
            objects.Clear();
            doomed.Clear();
            pending = null;
            sceneStarted = false;
            scene = buildIndex;
            BuildScene(buildIndex);
            Awake();
        }

        internal static void Awake(GameObject root = null)
        {
            foreach (var b in Live(root)) Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Call(b, "Awake");
        }

        static List<MonoBehaviour> Live(GameObject root = null) =>
            objects.Where(g => !g.destroyed && g.activeInHierarchy && (root is null || Under(g.transform, root.transform)))
                   .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        static bool Under(Transform t, Transform root) => t == root || (t.parent is not null && Under(t.parent, root));

        static List<MonoBehaviour> Started() => Live().FindAll(b => b.started);

        public static void Frame()
        {
            Time.unscaledDeltaTime = frame;
            Time.deltaTime = frame * Time.timeScale;
            gameTime += Time.deltaTime;
            foreach (var b in Live())
            {
                Wake(b);
                if (!b.started) { b.started = true; Call(b, "Start"); }
            }
            foreach (var b in Started()) Call(b, "Update");
            // Fixed steps of 0.02 s of scaled time, so none while timeScale is 0.
            for (fixedTime += Time.deltaTime; fixedTime >= frame - 1e-6; fixedTime -= frame)
                foreach (var b in Started()) Call(b, "FixedUpdate");
            foreach (var b in Started()) b.RunCoroutines();
            foreach (var b in Started()) b.RunInvokes();
            foreach (var b in Started()) Call(b, "OnGUI");
            sceneStarted = true;
            foreach (var d in doomed.FindAll(d => d.due <= gameTime + 1e-6))
            {
                doomed.Remove(d);
                Remove(d.go);
            }
            if (pending is int index) Load(index);
        }

        internal static void Destroy(GameObject go, float t) => doomed.Add((go, gameTime + t));

        static void Remove(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (var child in go.transform.children.ToArray()) Remove(child.gameObject);
            go.transform.parent = null;
        }

        // Calls a message such as Update by name, public or private, as Unity does; an exception is
        // logged and the frame goes on.
        internal static void Call(Component c, string name)
        {
            var key = (c.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try { m?.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
        }
    }

    public static class Time
    {
        public static float deltaTime, unscaledDeltaTime;
        public static float timeScale = 1f;
    }

    // Kept in a plain text file, one key=value a line, so that they last from one start to the next.
    public static class PlayerPrefs
    {
        static string file = "playerprefs.txt";
        static Dictionary<string, int> values;

        // The host names the file; naming it reads it anew.
        public static string File
        {
            get => file;
            set { file = value; values = null; }
        }

        static Dictionary<string, int> Values => values ??= System.IO.File.Exists(file)
            ? System.IO.File.ReadAllLines(file).Select(l => l.Split('=')).Where(p => p.Length == 2)
                .ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            if (Values.TryGetValue(key, out var v) && v == value) return;
            values[key] = value;
            System.IO.File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static bool quitRequested;
        public static void Quit() => quitRequested = true;
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }
}
