// Stand-in for the game engine (UnityEngine): time, input, resources, application, player prefs,
// the log and the other small services that src/ calls. The host sets what a device would give.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public enum KeyCode { None, Escape }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float unscaledDelta)
        {
            frameCount++;
            deltaTime = unscaledDelta * timeScale;
            time += deltaTime;
            unscaledTime += unscaledDelta;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = time = unscaledTime = 0f;
        }
    }

    /// <summary>The host moves the mouse, presses and releases its left button and holds keys.</summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static bool down, up;

        public static Vector3 mousePosition { get; set; }

        public static void PressMouse() { down = true; }

        public static void ReleaseMouse() { up = true; }

        public static void SetKey(KeyCode key, bool isHeld)
        {
            if (isHeld) held.Add(key); else held.Remove(key);
        }

        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }

        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }

        internal static void EndFrame() { down = up = false; }

        internal static void Reset()
        {
            EndFrame();
            held.Clear();
            mousePosition = Vector3.zero;
        }
    }

    /// <summary>What the host registered under a path, else a blank placeholder kept outside the scene.</summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

        public static void Register(string path, Object asset) { registered[path] = asset; }

        public static Object Load(string path) { return Load<GameObject>(path); }

        public static T Load<T>(string path) where T : Object
        {
            if (registered.TryGetValue(path, out Object found) && found is T) return (T)found;
            Object placeholder = typeof(T) == typeof(Sprite) ? new Sprite(path) : (Object)Engine.Prefab(path);
            registered[path] = placeholder;
            return (T)placeholder;
        }
    }

    public static class Application
    {
        public static string persistentDataPath = Path.GetTempPath();
        public static string dataPath = "";
        public static bool quitRequested;

        public static void Quit() { quitRequested = true; }
    }

    /// <summary>Reads a file:// URL's bytes; any other URL gives no bytes, as it fails on a desktop.
    /// The read is done in the constructor, so it is done at once.</summary>
    public class WWW : IDisposable
    {
        public readonly byte[] bytes;

        public bool isDone { get { return true; } }

        public void Dispose() { }

        public WWW(string url)
        {
            bytes = url.StartsWith("file://") && File.Exists(url.Substring(7)) ? File.ReadAllBytes(url.Substring(7)) : new byte[0];
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

        public static void SetString(string key, string value) { values[key] = value; }
    }

    /// <summary>There is no Android here: calls are written to the log.</summary>
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(className + "." + fieldName); }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
