// Stand-in for the Unity player loop (not Unity's code): runs the frames of the scene that the host
// builds, calling the scripts' messages by reflection, and hands in what the host plays.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        internal static int pendingLevel = -1;
        internal static int frame;

        /// <summary>Builds the scene of the given index; set by the host.</summary>
        public static Action<int> sceneBuilder;

        /// <summary>A fresh device: no saved values, time at 0, an 800x480 screen. LoadLevel clears the scene.</summary>
        public static void Reset()
        {
            PlayerPrefs.DeleteAll();
            Time.now = 0;
            Time.timeScale = 1f;
            Screen.SetResolution(800, 480, true);
        }

        public static void LoadLevel(int index)
        {
            pendingLevel = -1;
            objects.Clear();
            started.Clear();
            Application.loadedLevel = index;
            Time.sinceLevelLoad = 0;
            sceneBuilder(index);
        }

        // The components of active objects, less disabled behaviours.
        internal static IEnumerable<T> Active<T>()
        {
            return objects.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.components.ToArray())
                .Where(c => !(c is Behaviour) || ((Behaviour)c).enabled).OfType<T>();
        }

        public static void Frame()
        {
            frame++;
            Time.Tick();
            foreach (Component c in Active<Component>().ToArray())
            {
                if (started.Add(c))
                {
                    Call(c, "Start");
                }
            }
            Send("FixedUpdate");
            Send("Update");
            foreach (MonoBehaviour b in Running().OfType<MonoBehaviour>())
            {
                Try(b.StepCoroutines);
            }
            Send("LateUpdate");
            foreach (Component c in Running().Where(c => c.GetComponent<Camera>() && c.GetComponent<Camera>().enabled))
            {
                Call(c, "OnPreRender");
            }
            GUI.drawn.Clear();
            Send("OnGUI");
            if (pendingLevel >= 0)
            {
                LoadLevel(pendingLevel);
            }
        }

        static IEnumerable<Component> Running()
        {
            return Active<Component>().Where(started.Contains);
        }

        static void Send(string message, params object[] args)
        {
            foreach (Component c in Running())
            {
                Call(c, message, args);
            }
        }

        /// <summary>The mouse goes down at a screen point for one frame.</summary>
        public static void Click(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Input.mouseDown = true;
            Frame();
            Input.mouseDown = false;
        }

        /// <summary>A touch at a screen point (origin bottom left) for one frame.</summary>
        public static void Touch(TouchPhase phase, float x, float y)
        {
            Input.touches.Add(new Touch { phase = phase, position = new Vector2(x, y) });
            Frame();
            Input.touches.Clear();
        }

        public static void Key(KeyCode key)
        {
            Input.keys.Add(key);
            Frame();
            Input.keys.Clear();
        }

        public static void Collide(GameObject a, GameObject b)
        {
            foreach (Component c in a.components.ToArray())
            {
                Call(c, "OnCollisionEnter", new Collision { gameObject = b });
            }
            foreach (Component c in b.components.ToArray())
            {
                Call(c, "OnCollisionEnter", new Collision { gameObject = a });
            }
        }

        public static void DrawGizmos() { Send("OnDrawGizmos"); }
        public static void Quit() { Send("OnApplicationQuit"); }

        // Calls the script's own method of that name, private ones too; an exception is printed and
        // the frame goes on.
        internal static void Call(Component c, string method, params object[] args)
        {
            MethodInfo m;
            Tuple<Type, string> key = Tuple.Create(c.GetType(), method);
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = c.GetType(); m == null && t != typeof(Component); t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method);
                }
                methods[key] = m;
            }
            if (m != null)
            {
                Try(() => m.Invoke(c, args.Take(m.GetParameters().Length).ToArray()));
            }
        }

        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

        static void Try(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Console.WriteLine("exception: " + (e is TargetInvocationException ? e.InnerException : e));
            }
        }
    }
}
