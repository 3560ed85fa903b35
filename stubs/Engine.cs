// Stand-in for the Unity engine: the player loop that loads a level and runs its frames, the scene loading,
// time, touch input, screen, system language and PlayerPrefs. The host (the example and the tests) registers
// the level's builder, loads it, runs frames and gives touches, clicks and contacts.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Builders of the levels, by scene name: each creates the level's objects.</summary>
        public static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
        /// <summary>The objects of the loaded level.</summary>
        public static List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, double due, double rate)> invokes
            = new List<(MonoBehaviour target, string method, double due, double rate)>();
        static readonly List<(Collider2D a, Collider2D b)> contacts = new List<(Collider2D a, Collider2D b)>();
        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();
        internal static string sceneToLoad;
        public static long frameCount;
        public const float step = 1 / 60f;

        /// <summary>Ends every object of the level with its invokes and contacts, builds the scene anew and wakes it.</summary>
        public static void Load(string scene)
        {
            objects = new List<GameObject>();
            invokes.Clear();
            contacts.Clear();
            sceneToLoad = null;
            scenes[scene]();
            foreach (MonoBehaviour behaviour in objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray())
                Call(behaviour, "Awake", null);
        }

        public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

        /// <summary>One frame: Start, FixedUpdate, the physics step, held contacts, Update, invokes, OnGUI, then a scene load.</summary>
        public static void Frame()
        {
            frameCount++;
            foreach (MonoBehaviour behaviour in Running())
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start", null);
                }
            Broadcast("FixedUpdate");
            foreach (Rigidbody2D body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Rigidbody2D>()))
                if (!body.isKinematic)
                {
                    body.transform.position += (Vector3)body.velocity * step;
                    body.transform.rotation = Quaternion.Euler(0, 0, body.transform.rotation.eulerAngles.z + body.angularVelocity * step);
                }
            foreach ((Collider2D a, Collider2D b) in contacts.ToArray())
                if (Touching(a, b))
                {
                    Message(a.gameObject, "OnTriggerStay2D", b);
                    Message(b.gameObject, "OnTriggerStay2D", a);
                }
            Broadcast("Update");
            RunInvokes();
            GUI.items.Clear();
            Broadcast("OnGUI");
            GUI.click = null;
            if (sceneToLoad != null)
                Load(sceneToLoad);
        }

        /// <summary>Starts a contact between two colliders; it is held, with OnTriggerStay2D each frame, until Exit.</summary>
        public static void Enter(Collider2D a, Collider2D b)
        {
            if (!Touching(a, b))
                return;
            contacts.Add((a, b));
            Message(a.gameObject, "OnTriggerEnter2D", b);
            Message(b.gameObject, "OnTriggerEnter2D", a);
        }

        public static void Exit(Collider2D a, Collider2D b)
        {
            if (contacts.RemoveAll(c => (c.a == a && c.b == b) || (c.a == b && c.b == a)) == 0)
                return;
            Message(a.gameObject, "OnTriggerExit2D", b);
            Message(b.gameObject, "OnTriggerExit2D", a);
        }

        /// <summary>A collision of two colliders: OnCollisionEnter2D to both.</summary>
        public static void Collide(Collider2D a, Collider2D b)
        {
            if (!Touching(a, b))
                return;
            Message(a.gameObject, "OnCollisionEnter2D", new Collision2D());
            Message(b.gameObject, "OnCollisionEnter2D", new Collision2D());
        }

        static bool Touching(Collider2D a, Collider2D b) => a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy;

        static IEnumerable<MonoBehaviour> Running()
            => objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray().Where(b => b.enabled && b.gameObject.activeInHierarchy);

        static void Broadcast(string method)
        {
            foreach (MonoBehaviour behaviour in Running())
                Call(behaviour, method, null);
        }

        /// <summary>Sends a message to every script of an active object that has a method of that name.</summary>
        internal static void Message(GameObject target, string method, object argument)
        {
            if (target.activeInHierarchy)
                foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
                    Call(behaviour, method, argument);
        }

        static void Call(MonoBehaviour behaviour, string name, object argument)
        {
            (System.Type, string) key = (behaviour.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null,
                method.GetParameters().Length == 0 ? null : new[] { argument }, null);
        }

        internal static void Schedule(MonoBehaviour target, string method, float time, float repeatRate)
            => invokes.Add((target, method, Time.time + time, repeatRate));

        static void RunInvokes()
        {
            while (true)
            {
                int next = -1;
                for (int i = 0; i < invokes.Count; i++)
                    if (invokes[i].due <= Time.time + 1e-4 && (next < 0 || invokes[i].due < invokes[next].due))
                        next = i;
                if (next < 0)
                    return;
                var invoke = invokes[next];
                if (invoke.rate > 0)
                    invokes[next] = (invoke.target, invoke.method, invoke.due + invoke.rate, invoke.rate);
                else
                    invokes.RemoveAt(next);
                Call(invoke.target, invoke.method, null);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime => Engine.step;
        public static float time => (float)(Engine.frameCount / 60.0);
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        /// <summary>The touches the host holds for the frame, in screen coordinates (origin bottom left).</summary>
        public static Touch[] touches = new Touch[0];
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public enum SystemLanguage { English, Finnish, Russian }

    public static class Application
    {
        /// <summary>From LANG: Finnish for fi*, Russian for ru*, else English.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = System.Environment.GetEnvironmentVariable("LANG") ?? "";
                return lang.StartsWith("fi") ? SystemLanguage.Finnish : lang.StartsWith("ru") ? SystemLanguage.Russian : SystemLanguage.English;
            }
        }
    }

    /// <summary>Values in memory, read at first use from a text file of KEY=value lines (PLAYERPREFS, default
    /// playerprefs.txt) and written to it by Save.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string loadedPath;

        static Dictionary<string, int> Values
        {
            get
            {
                string path = System.Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
                if (values == null || path != loadedPath)
                {
                    loadedPath = path;
                    values = new Dictionary<string, int>();
                    if (File.Exists(path))
                        foreach (string[] pair in File.ReadAllLines(path).Select(line => line.Split('=')))
                            if (pair.Length == 2 && int.TryParse(pair[1], out int value))
                                values[pair[0]] = value;
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void Save()
        {
            string[] lines = Values.Select(pair => pair.Key + "=" + pair.Value).ToArray();
            File.WriteAllLines(loadedPath, lines);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}
