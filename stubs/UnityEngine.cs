// Stand-in for the Unity engine: a plain scene of GameObjects and components, the messages Unity
// sends (Awake, OnEnable, OnDisable, Start, Update), PlayerPrefs in a file, and the few other members
// the game's scripts call. Engine is not Unity's: it lets the example host and the tests run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side of the engine: the scene's objects, a frame step and a reset.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        public static IEnumerable<GameObject> Roots => objects.Where(g => g.transform.parent == null).ToList();

        /// <summary>Start for scripts that have not started, then Update, then the rigidbodies move.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var running = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
            foreach (var script in running.Where(s => !s.started))
            {
                script.started = true;
                script.Send("Start");
            }
            foreach (var script in running)
                script.Send("Update");
            foreach (var body in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()))
                body.transform.position += body.velocity * deltaTime;
        }

        /// <summary>Disables and drops every object and empties PlayerPrefs.</summary>
        public static void Reset()
        {
            foreach (var root in Roots)
                root.SetActive(false);
            objects.Clear();
            PlayerPrefs.Load(null);
        }
    }

    public class Object
    {
        public virtual string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>An active object by name, or by a path such as "Level/Canvas".</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && ("/" + g.transform.Path).EndsWith("/" + name));
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Awake and OnEnable follow at once when the object is active.</summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script && activeInHierarchy)
                script.Activate();
            return component;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            if (transform.parent == null || transform.parent.gameObject.activeInHierarchy)
                Notify(this, value);
        }

        static void Notify(GameObject target, bool enabled)
        {
            foreach (var script in target.GetComponents<MonoBehaviour>())
            {
                if (enabled)
                    script.Activate();
                else
                    script.Send("OnDisable");
            }
            foreach (Transform child in target.transform)
                if (child.gameObject.activeSelf)
                    Notify(child.gameObject, enabled);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        bool awake;
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        internal void Activate()
        {
            if (!awake)
            {
                awake = true;
                Send("Awake");
            }
            Send("OnEnable");
        }

        /// <summary>Calls the message by name, whatever its access; an exception is logged.</summary>
        internal void Send(string message)
        {
            var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                method?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + " in " + GetType().Name + "." + message + ": " + e.InnerException.Message);
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 position;
        public Vector3 eulerAngles;

        public Transform parent
        {
            get => _parent;
            set
            {
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
            }
        }

        internal string Path => parent == null ? name : parent.Path + "/" + name;

        /// <summary>The direction the object faces: +z turned by its rotation.</summary>
        public Vector3 forward
        {
            get
            {
                float x = eulerAngles.x * MathF.PI / 180, y = eulerAngles.y * MathF.PI / 180;
                return new Vector3(MathF.Sin(y) * MathF.Cos(x), -MathF.Sin(x), MathF.Cos(y) * MathF.Cos(x));
            }
        }

        /// <summary>
        /// This adds to the Euler angles with no wrapping. Unity's Rotate composes rotations, in
        /// local space by default, and its eulerAngles stay within 0 to 360.
        /// </summary>
        public void Rotate(Vector3 eulers) => eulerAngles += eulers;

        /// <summary>A child by name or path, active or not.</summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (var part in path.Split('/'))
            {
                found = found?.children.FirstOrDefault(c => c.name == part);
            }
            return found;
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        /// <summary>
        /// Trailing zeros are dropped, so a zero vector prints "(0, 0, 0)". Unity prints a fixed
        /// number of decimals.
        /// </summary>
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    /// <summary>Keys with int or string values; Save writes them to the file the last Load read.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>For the host and tests: starts from the file (null: empty, never saved).</summary>
        public static void Load(string path)
        {
            file = path;
            values.Clear();
            if (path == null || !File.Exists(path))
                return;
            foreach (var line in File.ReadAllLines(path))
            {
                var parts = line.Split('\t');
                values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : (object)parts[2];
            }
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteKey(string key) => values.Remove(key);

        public static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + kv.Value));
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        /// <summary>
        /// Only the clip's name is logged. No sound plays and volume has no effect, unlike Unity.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => Debug.Log("PlayOneShot " + clip);
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Velocity changes only through AddForce. No gravity, drag or collision acts on it, unlike
        /// a Unity Rigidbody, which has gravity on by default.
        /// </summary>
        public Vector3 velocity;

        /// <summary>A force over one 0.02 s physics step on a mass of 1.</summary>
        public void AddForce(Vector3 force) => velocity += force * 0.02f;
    }

    public class ParticleSystem : Component { }

    /// <summary>The mouse, as the host sets it.</summary>
    public static class Input
    {
        public static bool mouseHeld;
        public static Vector3 mousePosition;

        /// <summary>
        /// Only button 0 can be held here. Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
