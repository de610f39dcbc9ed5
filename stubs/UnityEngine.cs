// Stand-in for the Unity engine (UnityEngine and UnityEngine.SceneManagement): only the members that
// the scripts in src/ call, plus what a host needs to build scenes, hold keys and run frames (Engine).
// Nothing is drawn or played, and there is no physics: the host delivers ball hits itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }

namespace UnityEngine.EventSystems { }

namespace UnityEngine
{
    /// <summary>The frame loop and the state of the one loaded scene.</summary>
    public static class Engine
    {
        public const float FrameSeconds = 1f / 60;
        /// <summary>Makes the objects of the scene with the given build index.</summary>
        public static Action<int> SceneBuilder;
        public static readonly HashSet<KeyCode> HeldKeys = new HashSet<KeyCode>();
        public static bool QuitRequested { get; internal set; }
        internal static double clock;
        internal static int sceneIndex = -1;
        internal static int? pendingScene;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        internal static readonly HashSet<Component> started = new HashSet<Component>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, double wake)> coroutines =
            new List<(MonoBehaviour, IEnumerator, double)>();

        /// <summary>A new process: no scene, time 0 at scale 1, no key held, saved values read anew.</summary>
        public static void Reset()
        {
            clock = 0;
            Time.timeScale = 1;
            QuitRequested = false;
            HeldKeys.Clear();
            PlayerPrefs.values = null;
            Load(-1);
        }

        public static void Frame()
        {
            clock += FrameSeconds * Time.timeScale;
            StartNew();
            foreach (var c in Behaviours()) if (c.gameObject.activeSelf) Call(c, "Update", null);
            foreach (var co in coroutines.ToList())
            {
                if (clock + 1e-9 < co.wake) continue;
                coroutines.Remove(co);
                if (co.owner.gameObject.activeSelf && objects.Contains(co.owner.gameObject)) Resume(co.owner, co.routine);
            }
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            if (pendingScene is int index) Load(index);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameSeconds); i > 0 && !QuitRequested; i--) Frame();
        }

        /// <summary>Swaps the scene now: the old one's objects and coroutines go, the builder makes the new one.</summary>
        public static void Load(int index)
        {
            pendingScene = null;
            objects = new List<GameObject>();
            coroutines.Clear();
            started.Clear();
            sceneIndex = index;
            if (index < 0) return;
            SceneBuilder(index);
            StartNew();
        }

        /// <summary>Start, once, for each script of an active object; a new scene gets it as it loads.</summary>
        static void StartNew()
        {
            foreach (var c in Behaviours()) if (c.gameObject.activeSelf && started.Add(c)) Call(c, "Start", null);
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        internal static void Call(Component c, string method, object argument)
        {
            var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((owner, routine, clock + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }
    }

    public class Object
    {
        public string name;

        public static void Destroy(GameObject obj) => Engine.destroyed.Add(obj);

        /// <summary>
        /// Unity clones the original with all its components and children; this copy is a bare
        /// object with only the name, tag, position and rotation, none of the original's scripts.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    /// <summary>An object of the loaded scene: a new one joins it at once.</summary>
    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Unity calls a new script's Awake inside AddComponent; this stub makes no such call.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>Calls the named method, private or public, of every script on this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A method that no script has is passed over in silence here, whereas Unity's
            // SendMessage, with its default RequireReceiver option, logs an error.
            foreach (var c in components.OfType<MonoBehaviour>().ToList()) Engine.Call(c, methodName, value);
        }

        /// <summary>
        /// Unity throws when the tag is not defined in the project; here any string is accepted and
        /// just matches no object.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the routine to its first yield now; the frame loop resumes it later.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        /// <summary>Moves in local space: the translation is turned by the rotation first.</summary>
        public void Translate(Vector3 translation) => position = position + rotation * translation;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public override string ToString() => $"({Round(x)}, {Round(y)}, {Round(z)})";

        static string Round(float f) => (Math.Round(f, 2) + 0.0).ToString(CultureInfo.InvariantCulture);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>Turns z degrees about Z, then x about X, then y about Y, as Unity does.</summary>
        public static Quaternion Euler(float x, float y, float z) =>
            Axis(y, new Vector3(0, 1, 0)) * Axis(x, new Vector3(1, 0, 0)) * Axis(z, new Vector3(0, 0, 1));

        static Quaternion Axis(float degrees, Vector3 axis)
        {
            float half = degrees * MathF.PI / 360, s = MathF.Sin(half);
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioSource : Component
    {
        public void Play() => Console.WriteLine("sound: " + gameObject.name);
    }

    public class Collider2D : Component { }

    public class Collision2D
    {
        public Collision2D(GameObject other) => gameObject = other;
        public GameObject gameObject { get; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        /// <summary>Game time: each frame adds its seconds times timeScale.</summary>
        public static float time => (float)Engine.clock;
        public static float timeScale { get; set; } = 1;
    }

    public static class Application
    {
        /// <summary>
        /// Stored but unused: frames advance only when the host calls Engine.Frame, whereas Unity
        /// uses this value to cap the frame rate.
        /// </summary>
        public static int targetFrameRate { get; set; }
        public static void Quit() => Engine.QuitRequested = true;
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    /// <summary>Saved ints, written through to a text file of "key value" lines.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> values;
        static string filePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-game", "playerprefs.txt");

        public static string FilePath
        {
            get => filePath;
            set { filePath = value; values = null; }
        }

        static Dictionary<string, int> Values => values ??= File.Exists(filePath)
            ? File.ReadAllLines(filePath).Select(l => l.Split(' ')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) ? v : defaultValue;

        /// <summary>
        /// Unity holds changes in memory and writes them out on Save or on quitting; this stub
        /// rewrites the whole file on every SetInt and stores ints only.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            File.WriteAllLines(filePath, values.Select(p => p.Key + " " + p.Value));
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
        public static void InitState(int seed) => random = new System.Random(seed);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum KeyCode { UpArrow, RightArrow, LeftArrow }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.HeldKeys.Contains(key);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex => Engine.sceneIndex;
        public GameObject[] GetRootGameObjects() => Engine.objects.ToArray();
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene();

        /// <summary>The scene is swapped at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;

        /// <summary>
        /// Unity's LoadSceneAsync loads in the background and returns an AsyncOperation; here it
        /// returns nothing and swaps the scene at the end of the frame, like LoadScene.
        /// </summary>
        public static void LoadSceneAsync(int sceneBuildIndex) => LoadScene(sceneBuildIndex);
    }
}
