// Stand-in for the Unity engine, the host of these scripts, which is not rebuilt here. It holds
// only the members of UnityEngine and UnityEngine.UI that the scripts call, and runs them as the
// engine does: frames with Start, Update, coroutines and LateUpdate, trigger events, timed Destroy
// and scene loads. Its renderer is a stand-in too: it prints one line, behind the seconds played,
// when something a player would see changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's entry into the engine: the build's scene list, the frame step and the output.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Where the stand-in renderer prints.
        /// </summary>
        public static TextWriter Out = Console.Out;

        const double Epsilon = 1e-4;

        class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public double ResumeAt;
            public int Frame;
        }

        static (string Name, Action Create)[] scenes;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<Object, double> doomed = new Dictionary<Object, double>();
        static readonly HashSet<(Collider, Collider)> inside = new HashSet<(Collider, Collider)>();
        static int pendingLevel = -1;
        static int frame;
        static double played;
        static double now;

        /// <summary>
        /// The objects of the loaded scene, shown or hidden.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>
        /// Starts a fresh engine with the build's scenes, each a name and the method that creates
        /// its objects, in build order, and loads the first.
        /// </summary>
        public static void Reset(params (string Name, Action Create)[] buildScenes)
        {
            scenes = buildScenes;
            frame = 0;
            played = now = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            PlayerPrefs.keys.Clear();
            RenderSettings.sky = null;
            Gizmos.drawn.Clear();
            Load(0);
        }

        /// <summary>
        /// Runs one frame of that many seconds, at the time that the frames before it have played:
        /// Start, triggers, Update, coroutines, LateUpdate, gizmos, then the destroys that are due
        /// and a requested scene load.
        /// </summary>
        public static void Step(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;

            foreach (var script in Scripts().Where(s => !s.started))
            {
                if (Running(script))
                {
                    script.started = true;
                    Send(script, "Start");
                }
            }
            Triggers();
            Broadcast("Update");
            foreach (var routine in routines.ToArray())
            {
                if (!routine.Owner || !routine.Owner.gameObject.activeSelf)
                {
                    routines.Remove(routine);
                }
                else if (frame > routine.Frame && now + Epsilon >= routine.ResumeAt && !Advance(routine))
                {
                    routines.Remove(routine);
                }
            }
            Broadcast("LateUpdate");
            foreach (var script in Scripts().Where(Running))
            {
                Gizmos.drawer = script;
                Send(script, "OnDrawGizmos");
            }

            foreach (var due in doomed.Where(d => now + Epsilon >= d.Value).ToList())
            {
                doomed.Remove(due.Key);
                due.Key.Kill();
            }
            if (pendingLevel >= 0)
            {
                Load(pendingLevel);
            }
            played += seconds;
            now += Time.deltaTime;
        }

        /// <summary>
        /// Calls a method of a script by name, as the engine sends its messages and a UI button
        /// its click; an exception is printed, as the engine's console shows it, and play goes on.
        /// </summary>
        public static void Send(Component target, string method, params object[] args)
        {
            var info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                info?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Print(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + target.GetType().Name + "." + method);
            }
        }

        /// <summary>
        /// Sets a field that a player sees and prints the text when its value changes.
        /// </summary>
        internal static void Change<T>(ref T field, T value, string text)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                Print(text);
            }
        }

        /// <summary>
        /// Keeps a value that a player sees under its key and prints the text when it changes.
        /// </summary>
        internal static void Change<TKey, TValue>(Dictionary<TKey, TValue> seen, TKey key, TValue value, string text)
        {
            if (!seen.TryGetValue(key, out var old) || !EqualityComparer<TValue>.Default.Equals(old, value))
            {
                seen[key] = value;
                Print(text);
            }
        }

        internal static void Print(string text)
        {
            Out.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0,7:0.00}s  {1}", played, text));
        }

        internal static void Add(GameObject gameObject)
        {
            objects.Add(gameObject);
        }

        internal static void RequestLoad(int index)
        {
            pendingLevel = index;
        }

        internal static int SceneIndex(string name)
        {
            return Array.FindIndex(scenes, s => s.Name == name);
        }

        internal static void Destroy(Object obj, float delay)
        {
            double at = now + delay;
            doomed[obj] = doomed.TryGetValue(obj, out var earlier) ? Math.Min(earlier, at) : at;
        }

        internal static void Remove(GameObject gameObject)
        {
            objects.Remove(gameObject);
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { Owner = owner, Body = body };
            if (Advance(routine))
            {
                routines.Add(routine);
            }
        }

        static bool Advance(Routine routine)
        {
            try
            {
                if (!routine.Body.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Print(e.GetType().Name + ": " + e.Message + " in " + routine.Owner.GetType().Name);
                return false;
            }
            routine.Frame = frame;
            routine.ResumeAt = now + (routine.Body.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }

        static void Load(int index)
        {
            foreach (var gameObject in objects)
            {
                gameObject.Destroyed();
            }
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            inside.Clear();
            pendingLevel = -1;
            Application.loadedLevel = index;
            Print("scene " + scenes[index].Name + " loaded");
            scenes[index].Create();
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
        }

        static bool Running(MonoBehaviour script)
        {
            return script && script.enabled && script.gameObject.activeSelf;
        }

        static void Broadcast(string method)
        {
            foreach (var script in Scripts().Where(s => s.started))
            {
                if (Running(script))
                {
                    Send(script, method);
                }
            }
        }

        /// <summary>
        /// Sends OnTriggerEnter to the scripts of a trigger's object when another collider comes
        /// within the trigger's radius.
        /// </summary>
        static void Triggers()
        {
            var colliders = objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<Collider>()).ToList();
            foreach (var trigger in colliders.OfType<SphereCollider>().Where(c => c.isTrigger))
            {
                foreach (var other in colliders.Where(c => c.gameObject != trigger.gameObject))
                {
                    if ((other.transform.position - trigger.transform.position).magnitude > trigger.radius)
                    {
                        inside.Remove((trigger, other));
                    }
                    else if (inside.Add((trigger, other)))
                    {
                        foreach (var script in trigger.gameObject.GetComponents<MonoBehaviour>())
                        {
                            Send(script, "OnTriggerEnter", other);
                        }
                    }
                }
            }
        }
    }

    public class Object
    {
        public string name;

        internal bool destroyed;

        /// <summary>
        /// An object tests false once it is destroyed, as in Unity.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            Engine.Destroy(obj, t);
        }

        /// <summary>
        /// The first component of that type on an active object.
        /// </summary>
        public static Object FindObjectOfType(Type type)
        {
            return Engine.Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<Component>()).FirstOrDefault(type.IsInstanceOfType);
        }

        internal virtual void Kill()
        {
            destroyed = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";

        public Transform transform;

        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Add(this);
        }

        public bool activeSelf => active;

        public GameObject gameObject => this;

        public void SetActive(bool value)
        {
            Engine.Change(ref active, value, name + (value ? " shown" : " hidden"));
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { name = name, gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// Finds an active object by name.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.Objects.FirstOrDefault(o => o.active && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Objects.FirstOrDefault(o => o.active && o.tag == tag);
        }

        internal void Destroyed()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
        }

        internal override void Kill()
        {
            Destroyed();
            Engine.Remove(this);
            Engine.Print(name + " destroyed");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 position;

        /// <summary>
        /// Turns the position about the axis through point by angle degrees.
        /// </summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var k = axis * (1 / axis.magnitude);
            var v = position - point;
            double radians = angle * Math.PI / 180;
            float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
            var cross = new Vector3(k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
            float dot = k.x * v.x + k.y * v.y + k.z * v.z;
            position = point + v * cos + cross * sin + k * (dot * (1 - cos));
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set { Engine.Change(ref on, value, name + " " + GetType().Name + (value ? " on" : " off")); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs the script's IEnumerator method of that name up to its first yield; the engine
        /// goes on with it in later frames.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Engine.StartRoutine(this, (IEnumerator)method.Invoke(this, null));
        }
    }

    public class Camera : Behaviour
    {
    }

    public class Light : Behaviour
    {
        float value = 1;

        public float intensity
        {
            get { return value; }
            set { Engine.Change(ref this.value, value, name + " light intensity " + value.ToString(CultureInfo.InvariantCulture)); }
        }
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName)
        {
            Engine.Print(name + " animator plays \"" + stateName + "\"");
        }
    }

    public class Collider : Component
    {
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Material : Object
    {
        Color shown = new Color(1, 1, 1, 1);
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material(string name)
        {
            this.name = name;
        }

        public Color color
        {
            get { return shown; }
            set { Engine.Change(ref shown, value, name + " colour " + value); }
        }

        public void SetFloat(string name, float value)
        {
            Engine.Change(floats, name, value, this.name + " " + name + " = " + value.ToString(CultureInfo.InvariantCulture));
        }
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

        public static Vector3 up => new Vector3(0, 1, 0);

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color blue => new Color(0, 0, 1, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000})", r, g, b, a);
        }
    }

    public static class Time
    {
        /// <summary>
        /// The scaled length of the current frame.
        /// </summary>
        public static float deltaTime { get; internal set; }

        public static float timeScale = 1;
    }

    public static class Mathf
    {
        public static float Floor(float f)
        {
            return (float)Math.Floor(f);
        }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> keys = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            keys[key] = value;
        }

        public static int GetInt(string key)
        {
            return keys.TryGetValue(key, out var value) ? value : 0;
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// Loads the scene of that name at the end of the current frame.
        /// </summary>
        public static void LoadLevelAsync(string name)
        {
            Engine.RequestLoad(Engine.SceneIndex(name));
        }

        public static void LoadLevel(int index)
        {
            Engine.RequestLoad(index);
        }

        public static void OpenURL(string url)
        {
            Engine.Print("opens " + url);
        }
    }

    public static class RenderSettings
    {
        internal static Material sky;

        public static Material skybox
        {
            get { return sky; }
            set { Engine.Change(ref sky, value, "skybox " + value?.name); }
        }
    }

    /// <summary>
    /// Prints each sphere that a script's OnDrawGizmos draws when it is new or has moved.
    /// </summary>
    public static class Gizmos
    {
        public static Color color;

        internal static readonly Dictionary<Component, string> drawn = new Dictionary<Component, string>();
        internal static Component drawer;

        public static void DrawSphere(Vector3 center, float radius)
        {
            string sphere = "gizmo: sphere " + color + " radius " + radius.ToString(CultureInfo.InvariantCulture) + " at " + center;
            Engine.Change(drawn, drawer, sphere, sphere);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print("log: " + message);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string shown;

        public string text
        {
            get { return shown; }
            set { Engine.Change(ref shown, value, name + " text \"" + value.Replace("\n", "\\n") + "\""); }
        }
    }
}
