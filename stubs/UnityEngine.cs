// Stand-in for the Unity engine (namespace UnityEngine): not the engine, only the members that the
// game's scripts call, plus the host's side (Engine: scenes, frame loop, contacts) that the engine,
// its physics and the player's device would drive. What a player would see or hear is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// The object goes at the end of the frame.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            Engine.destroyed.Add(obj);
        }

        public override string ToString()
        {
            return this is Component c ? c.gameObject.name : name;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        public readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Hiding ends the coroutines of the object's scripts once the step that is running yields.
        /// </summary>
        public void SetActive(bool value)
        {
            if (!value)
            {
                Engine.routines.ForEach(r => r.dead |= r.owner.gameObject == this);
            }
            if (activeSelf != value)
            {
                Debug.Log(name + (value ? " shown" : " hidden"));
            }
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public bool CompareTag(string value)
        {
            return gameObject.tag == value;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs the routine at once up to its first yield, then from the frame loop.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine, owner = this };
            Engine.routines.Add(coroutine);
            coroutine.Resume();
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.Message(this, methodName));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal double wake;
        internal int frame;
        internal bool dead;

        internal void Resume()
        {
            frame = Engine.frame;
            if (!routine.MoveNext())
            {
                dead = true;
                return;
            }
            wake = Engine.clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
        }
    }

    /// <summary>
    /// Counts scaled time: nothing waits out while Time.timeScale is 0.
    /// </summary>
    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;

        /// <summary>
        /// Turning is not modelled: nothing is rendered and nothing here reads a rotation.
        /// </summary>
        public void LookAt(Transform target)
        {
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

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            float part = maxDistanceDelta / distance;
            return new Vector3(current.x + (target.x - current.x) * part, current.y + (target.y - current.y) * part, current.z + (target.z - current.z) * part);
        }

        public override string ToString()
        {
            return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    public static class Mathf
    {
        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Kept in a small file of key=value lines, so that settings outlive a restart.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static string loadedPath;
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values()
        {
            if (loadedPath != path)
            {
                loadedPath = path;
                values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
            }
            return values;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static void LoadLevel(int index)
        {
            Engine.sceneToLoad = index;
        }

        public static void LoadLevelAsync(int index)
        {
            Engine.sceneToLoad = index;
        }

        /// <summary>
        /// There is no browser here: the address is printed.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("open " + url);
        }
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider { }

    public class CapsuleCollider : Collider { }

    public class MeshRenderer : Behaviour { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Animator : Behaviour
    {
        public bool applyRootMotion = true;
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public readonly List<string> triggers = new List<string>();

        public void SetBool(string name, bool value)
        {
            if (!bools.TryGetValue(name, out bool old) || old != value)
            {
                Debug.Log(gameObject.name + ": " + name + " " + value);
            }
            bools[name] = value;
        }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            Debug.Log(gameObject.name + ": " + name);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public int played;

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (enabled)
            {
                played++;
                Debug.Log(gameObject.name + " sounds " + clip);
            }
        }
    }

    /// <summary>
    /// The host's side: the scenes it registered, the objects of the scene loaded, the frame loop
    /// with a fixed step of scaled time, and the contacts that physics would report.
    /// </summary>
    public static class Engine
    {
        public const double step = 0.01;
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static List<GameObject> objects = new List<GameObject>();
        public static int scene = -1;
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static int? sceneToLoad;
        internal static double clock;
        internal static int frame;
        static readonly List<Contact> contacts = new List<Contact>();

        class Contact
        {
            public GameObject a, b;
            public bool inside;
        }

        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.name == name);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = (float)(step * Time.timeScale);
            clock += step * Time.timeScale;
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                Message(script, "Start");
            }
            foreach (var contact in contacts.ToList())
            {
                bool touching = Touchable(contact.a) && Touchable(contact.b);
                if (touching)
                {
                    Send(contact, contact.inside ? "OnTriggerStay" : "OnTriggerEnter");
                }
                contact.inside = touching;
            }
            foreach (var script in Scripts())
            {
                Message(script, "Update");
            }
            foreach (var routine in routines.ToList())
            {
                if (!routine.dead && routine.frame < frame && clock >= routine.wake - 1e-6)
                {
                    routine.Resume();
                }
            }
            routines.RemoveAll(r => r.dead);
            foreach (var obj in destroyed)
            {
                obj.SetActive(false);
                objects.Remove(obj);
            }
            destroyed.Clear();
            if (sceneToLoad is int index)
            {
                Load(index);
            }
        }

        /// <summary>
        /// Replaces the scene at once, as the engine loads the first scene at start-up; the
        /// scripts' loads come here at the end of a frame.
        /// </summary>
        public static void Load(int index)
        {
            sceneToLoad = null;
            objects = new List<GameObject>();
            routines = new List<Coroutine>();
            contacts.Clear();
            scene = index;
            Debug.Log("scene " + index + " loaded");
            scenes[index]();
        }

        /// <summary>
        /// The two objects start touching: while both are active with their colliders enabled,
        /// their scripts get OnTriggerEnter, then OnTriggerStay each frame.
        /// </summary>
        public static void Touch(GameObject a, GameObject b)
        {
            if (!Between(a, b).Any())
            {
                contacts.Add(new Contact { a = a, b = b });
            }
        }

        public static void Part(GameObject a, GameObject b)
        {
            foreach (var contact in Between(a, b))
            {
                if (contact.inside)
                {
                    Send(contact, "OnTriggerExit");
                }
                contacts.Remove(contact);
            }
        }

        /// <summary>
        /// One line of what the object shows: active, position and its components' public state.
        /// </summary>
        public static string Show(GameObject obj)
        {
            var parts = new List<string> { obj.name, obj.activeSelf ? "active" : "hidden", "at " + obj.transform.position };
            foreach (var component in obj.components.Skip(1))
            {
                var type = component.GetType();
                var members = type.GetFields().Select(f => (f.Name, value: f.GetValue(component)))
                    .Concat(type.GetProperties().Where(p => p.DeclaringType != typeof(Component)).Select(p => (p.Name, value: p.GetValue(component))))
                    .Where(m => m.Name != "gameObject" && m.Name != "name" && !(m.value is Delegate))
                    .Select(m => m.Name + "=" + (m.value is IEnumerable e && !(m.value is string) ? string.Join(" ", e.Cast<object>()) : m.value));
                parts.Add(type.Name + "(" + string.Join(", ", members) + ")");
            }
            return string.Join(" ", parts);
        }

        static List<Contact> Between(GameObject a, GameObject b)
        {
            return contacts.Where(c => c.a == a && c.b == b || c.a == b && c.b == a).ToList();
        }

        static bool Touchable(GameObject obj)
        {
            var collider = obj.GetComponent<Collider>();
            return obj.activeSelf && collider != null && collider.enabled;
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
        }

        static void Send(Contact contact, string message)
        {
            Deliver(contact.a, message, contact.b);
            Deliver(contact.b, message, contact.a);
        }

        /// <summary>
        /// A message returning IEnumerator runs as a coroutine, as the engine runs it.
        /// </summary>
        static void Deliver(GameObject to, string message, GameObject other)
        {
            foreach (var script in to.components.OfType<MonoBehaviour>().ToList())
            {
                if (Message(script, message, other.GetComponent<Collider>()) is IEnumerator routine)
                {
                    script.StartCoroutine(routine);
                }
            }
        }

        /// <summary>
        /// Calls a script's message by name, private ones included, when the script has it.
        /// </summary>
        internal static object Message(MonoBehaviour script, string name, params object[] args)
        {
            var method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// The scripts import this namespace; they call nothing in it.
    /// </summary>
    public static class SceneManager { }
}
