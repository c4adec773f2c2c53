// Stand-in for the Unity engine's runtime: the frame loop that the engine runs (Engine, for the
// player), and UnityEngine.Application, Time, Input, KeyCode, AudioListener, PlayerPrefs and Gizmos
// with the members that the scripts call. Prefs are kept in memory; Gizmos prints what it draws.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The scenes in build order: a name and what builds the scene's objects.</summary>
        public static (string name, Action build)[] scenes = new (string, Action)[0];
        public static bool quit;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static KeyCode? key;
        static KeyCode? nextKey;
        static int pendingLoad = -1;
        static float time;
        static readonly List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();

        /// <summary>GetKeyDown answers true for this key during the next frame.</summary>
        public static void Press(KeyCode pressed)
        {
            nextKey = pressed;
        }

        /// <summary>
        /// Runs one frame of that many seconds: Awake and Start once, Update, the Invokes that have
        /// come due on scaled time, then a pending load. Tells whether a scene was loaded.
        /// </summary>
        public static bool Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            key = nextKey;
            nextKey = null;
            // A script that a Start shows gets its own Start in the same frame.
            List<MonoBehaviour> fresh;
            while ((fresh = Running().FindAll(b => !b.started)).Count > 0)
            {
                foreach (MonoBehaviour b in fresh)
                {
                    Call(b, "Awake", null);
                }
                foreach (MonoBehaviour b in fresh)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            }
            foreach (MonoBehaviour b in Running())
            {
                if (b.started)
                {
                    Call(b, "Update", null);
                }
            }
            time += Time.deltaTime;
            RunDueInvokes();
            key = null;
            if (pendingLoad < 0)
            {
                return false;
            }
            Application.loadedLevel = pendingLoad;
            pendingLoad = -1;
            objects = new List<GameObject>();
            invokes.Clear();
            scenes[Application.loadedLevel].build();
            return true;
        }

        /// <summary>The enabled scripts on objects active in the hierarchy, as the frame begins.</summary>
        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject o in objects.ToArray())
            {
                foreach (Component c in o.components)
                {
                    if (c is MonoBehaviour b && b.enabled && o.activeInHierarchy)
                    {
                        found.Add(b);
                    }
                }
            }
            return found;
        }

        static void RunDueInvokes()
        {
            while (true)
            {
                int next = -1;
                for (int i = 0; i < invokes.Count; i++)
                {
                    if (invokes[i].due <= time && (next < 0 || invokes[i].due < invokes[next].due))
                    {
                        next = i;
                    }
                }
                if (next < 0)
                {
                    return;
                }
                var due = invokes[next];
                invokes.RemoveAt(next);
                if (!Call(due.target, due.method, null))
                {
                    Console.WriteLine("Trying to Invoke method: " + due.target.GetType().Name + "." + due.method + " couldn't be called.");
                }
            }
        }

        internal static void Schedule(MonoBehaviour target, string method, float delay)
        {
            invokes.Add((time + delay, target, method));
        }

        internal static void RequestLoad(int index)
        {
            if (index < 0 || index >= scenes.Length)
            {
                Console.WriteLine("Scene " + index + " couldn't be loaded because it is not in the build's list of scenes.");
                return;
            }
            pendingLoad = index;
        }

        /// <summary>Calls a method by name, private ones too, with no argument or with the one given.</summary>
        internal static bool Call(object target, string method, object value)
        {
            Type[] parameters = value == null ? Type.EmptyTypes : new[] { value.GetType() };
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, parameters, null);
            if (m == null)
            {
                return false;
            }
            try
            {
                m.Invoke(target, value == null ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                // As in the engine, a script's exception is logged and the frame goes on.
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
            return true;
        }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.key == key;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>The load happens at the end of the frame, as in the engine.</summary>
        public static void LoadLevel(string name)
        {
            Engine.RequestLoad(Array.FindIndex(Engine.scenes, s => s.name == name));
        }

        public static void LoadLevel(int index)
        {
            Engine.RequestLoad(index);
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("url: " + url);
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static bool HasKey(string key)
        {
            return ints.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    /// <summary>The renderer's stand-in: it prints each shape in world space.</summary>
    public static class Gizmos
    {
        public static Color color = Color.white;
        public static Matrix4x4 matrix = Matrix4x4.identity;

        public static void DrawRay(Vector3 from, Vector3 direction)
        {
            Console.WriteLine("gizmo: ray from " + matrix.MultiplyPoint(from) + " along " + matrix.MultiplyVector(direction) + ", " + color);
        }

        public static void DrawCube(Vector3 center, Vector3 size)
        {
            Console.WriteLine("gizmo: cube at " + matrix.MultiplyPoint(center) + " size " + Vector3.Scale(size, matrix.lossyScale) + ", " + color);
        }
    }
}
