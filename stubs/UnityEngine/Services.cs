// Stand-in for the Unity engine (not Unity's code): the engine's services as the scripts call them.
// What a device would show or send is printed instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { Android }
    public enum ScreenOrientation { LandscapeLeft }
    public enum TouchPhase { Began, Ended }
    public enum KeyCode { Escape }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        /// <summary>
        /// Always Android and never the editor here, whatever machine runs it, where Unity reports
        /// the real platform.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }

        // Takes effect at the end of the frame.
        public static void LoadLevel(int index) { Player.pendingLevel = index; }

        /// <summary>
        /// Only prints the URL, where Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("url: " + url); }
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { ints[key] = value; }
        /// <summary>
        /// Does nothing, so values live only in memory, where Unity writes them to storage.
        /// </summary>
        public static void Save() { }
        public static void DeleteAll() { ints.Clear(); }
    }

    // Frames are 1/30 s of real time, scaled by timeScale.
    public static class Time
    {
        internal static double now, sinceLevelLoad;
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get { return (float)now; } }
        public static float timeSinceLevelLoad { get { return (float)sinceLevelLoad; } }

        internal static void Tick()
        {
            deltaTime = timeScale / 30f;
            now += deltaTime;
            sinceLevelLoad += deltaTime;
        }
    }

    // Finds a file of that name in the Resources folder beside the build output.
    public static class Resources
    {
        /// <summary>
        /// Gives a new, empty instance of the asked type named after the file, not the asset's
        /// content as Unity loads it.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir) || !Directory.EnumerateFiles(dir, Path.GetFileName(full) + ".*").Any())
            {
                return null;
            }
            Object asset = (Object)Activator.CreateInstance(type);
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }

    public static class RenderSettings
    {
        public static float fogDensity;
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static ScreenOrientation orientation;

        /// <summary>
        /// The fullscreen flag is ignored, unlike in Unity.
        /// </summary>
        public static void SetResolution(int w, int h, bool fullscreen)
        {
            width = w;
            height = h;
        }
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
        public int fingerId;
    }

    // What the host hands in for one frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool mouseDown;
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("log: " + message); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawLine(Vector3 from, Vector3 to) { Console.WriteLine("gizmo: line " + from + " " + to + " " + color); }
    }

    public static class GUI
    {
        internal static readonly List<KeyValuePair<Rect, Texture2D>> drawn = new List<KeyValuePair<Rect, Texture2D>>();
        /// <summary>
        /// Records the rectangle and texture so they can be read back, and draws nothing, where
        /// Unity draws on screen.
        /// </summary>
        public static void DrawTexture(Rect position, Texture2D image) { drawn.Add(new KeyValuePair<Rect, Texture2D>(position, image)); }
    }

    // The Android side of a call: it prints what it receives.
    public class AndroidJavaObject
    {
        protected readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("android: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default(T);
        }
    }
}
