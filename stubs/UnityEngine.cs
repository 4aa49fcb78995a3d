// Stand-in for the Unity engine (UnityEngine), which can't run here: only the members that src/ and
// the host (example/) call. The screen is standard output: every visible change prints one line
// naming its GameObject. The frame loop that Unity runs is in FrameLoop.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        private string objName;
        public virtual string name { get { return objName; } set { objName = value; } }

        public override string ToString() { return name; }

        // Prints a visible change, as the screen would show it.
        internal static void Show(Object o, string what) { Console.WriteLine(o.name + ": " + what); }

        public static void Destroy(Object o)
        {
            // Only a GameObject can be passed here, since a Component fails the cast, while
            // Unity's Destroy also removes a single component.
            FrameLoop.Remove((GameObject)o);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            ((GameObject)o).kept = true;
        }

        // A copy of a GameObject with copies of its components.
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject go = (GameObject)(Object)original;
            GameObject copy = new GameObject(go.name + "(Clone)") { activeSelf = go.activeSelf };
            foreach (Component c in go.components)
            {
                // This is a shallow copy: fields that point to other objects still point to the
                // originals, while Unity remaps references inside the copied hierarchy.
                Component c2 = (Component)((Object)c).MemberwiseClone();
                c2.gameObject = copy;
                c2.awoken = c2.started = false;
                copy.components.Add(c2);
            }
            return (T)(Object)copy;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept;

        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            FrameLoop.objects.Add(this);
        }

        public static GameObject Find(string name)
        {
            // Inactive GameObjects are found too, unlike Unity's GameObject.Find, which returns
            // only active ones.
            return FrameLoop.objects.Find(g => g.name == name);
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            Show(this, "SetActive(" + value + ")");
            foreach (Component c in components.ToArray())
            {
                if (!c.awoken) { if (value) FrameLoop.Wake(c); }
                else FrameLoop.Send(c, value ? "OnEnable" : "OnDisable");
            }
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }
    }

    public class Component : Object
    {
        internal bool awoken, started, destroyed;
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        // Calls the method of that name (private ones too) after time seconds.
        public void Invoke(string methodName, float time)
        {
            FrameLoop.Later(this, methodName, time);
        }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        private bool isMute;
        public AudioClip clip { get; set; }
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute
        {
            get { return isMute; }
            set { if (value != isMute) { isMute = value; Show(this, ("mute " + value + " " + clip).TrimEnd()); } }
        }
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; Show(this, "Play " + clip + (isMute ? " (muted)" : "")); }
        public void Pause() { isPlaying = false; Show(this, "Pause " + clip); }
        public void Stop() { isPlaying = false; Show(this, "Stop " + clip); }
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) { Show(this, "SetTrigger " + name); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }

        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class Random
    {
        private static System.Random suiJi = new System.Random();

        public static void InitState(int seed) { suiJi = new System.Random(seed); }

        // The max is left out.
        public static int Range(int min, int max) { return max <= min ? min : suiJi.Next(min, max); }

        // Both ends are in.
        public static float Range(float min, float max)
        {
            return min + (float)(suiJi.Next(0, 1000001) / 1000000.0) * (max - min);
        }
    }

    public static class Resources
    {
        // All art and sound here is missing: a blank placeholder named after the path.
        public static T Load<T>(string path) where T : Object, new()
        {
            // This never gives null: any path gives a new blank object, while Unity returns null
            // when nothing is at the path.
            return new T { name = path };
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                return Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".ChongWu");
            }
        }
    }

    // Kept in one JSON file beside the data folder (outside it), so values last to the next start.
    public static class PlayerPrefs
    {
        private static string wenJian;
        private static Dictionary<string, string> zhi;

        private static Dictionary<string, string> Prefs()
        {
            string path = Path.GetFullPath(Application.persistentDataPath).TrimEnd('/') + ".prefs";
            if (path != wenJian)
            {
                wenJian = path;
                zhi = File.Exists(path)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                    : new Dictionary<string, string>();
            }
            return zhi;
        }

        private static void Save() { File.WriteAllText(wenJian, JsonSerializer.Serialize(zhi)); }

        /// <summary>
        /// Each change is written to the file at once, while Unity writes PlayerPrefs on Save or on
        /// quit.
        /// </summary>
        public static void SetString(string key, string value) { Prefs()[key] = value; Save(); }
        public static void SetInt(string key, int value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }

        public static string GetString(string key, string defaultValue = "")
        {
            return Prefs().TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            // Ints are kept as text, so a key set with SetString that holds digits reads back as a
            // number, while Unity's GetInt returns the default for a string key.
            return int.TryParse(GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue;
        }

        public static bool HasKey(string key) { return Prefs().ContainsKey(key); }
        public static void DeleteKey(string key) { if (Prefs().Remove(key)) Save(); }
        public static void DeleteAll() { Prefs().Clear(); Save(); }
    }
}
