// Stand-in for the Unity engine, the host that loads these scripts and can't run here: objects,
// components, the behaviour lifecycle and the frame loop, with only the members that src/ calls.
// Engine is the host's own part: it runs frames and keeps prefabs out of the scene.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a null test; Unity's operator also gives false for a destroyed object.
        /// </summary>
        public static implicit operator bool(Object o) { return o != null; }

        // Copies a prefab into the scene with its components and their field values.
        public static Object Instantiate(Object original)
        {
            var source = (GameObject)original;
            // The copy gets a new transform at the origin and none of the prefab's children, and
            // its components are shallow copies whose fields still point where the prefab's did;
            // Unity's Instantiate copies the whole hierarchy and the transform values.
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            foreach (var c in source.components)
            {
                copy.Attach(c.Copy());
            }
            copy.SetActive(source.activeSelf);
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Live<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal int scene = Engine.scene;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            // Scene and UI objects share one transform class, so an Image's rectTransform is its own.
            transform = new RectTransform();
            transform.gameObject = this;
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            Refresh();
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Refresh();
        }

        // Runs Awake, OnEnable and OnDisable as this object and its children come in and out of play.
        internal void Refresh()
        {
            bool on = activeInHierarchy && scene == Engine.scene;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
            {
                b.Turn(on);
            }
            foreach (var child in transform.children)
            {
                child.gameObject.Refresh();
            }
        }

        public static GameObject Find(string name)
        {
            // The name must match whole; Unity's Find also takes a path with slashes.
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
            {
                received |= b.Call(methodName, value);
            }
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Inactive children are searched too; Unity's GetComponentInChildren without arguments
        /// skips inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            var c = GetComponent<T>();
            foreach (var child in transform.children)
            {
                if (c == null) c = child.GetComponentInChildren<T>();
            }
            return c;
        }

        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class MonoBehaviour : Component
    {
        bool awoken, on;
        internal bool started;

        internal bool running { get { return on && gameObject.scene == Engine.scene; } }

        internal void Turn(bool value)
        {
            if (on == value) return;
            on = value;
            if (on && !awoken)
            {
                awoken = true;
                Call("Awake");
            }
            Call(on ? "OnEnable" : "OnDisable");
        }

        // Calls a message by name, public or not; one that returns IEnumerator runs as a coroutine.
        internal bool Call(string method, object arg = null)
        {
            var m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
            if (m == null) return false;
            var args = m.GetParameters().Length == 1 ? new[] { arg } : null;
            if (m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
            {
                StartCoroutine(routine);
            }
            return true;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.Step(c);
            return c;
        }

        public void Invoke(string methodName, float time)
        {
            StartCoroutine(Later(methodName, time));
        }

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Call(methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float until;
        internal int frame;
        internal bool endOfFrame;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public static class Engine
    {
        internal static int scene;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        static int frame;

        // An object the host keeps out of the scene, for Object.Instantiate to copy.
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            prefab.scene = -1;
            return prefab;
        }

        internal static IEnumerable<T> Live<T>()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>();
        }

        // Runs frames of 1/60 s: Start where due, Update, LateUpdate, the coroutines and Invokes that
        // are due, then the end of the frame.
        public static void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                // Every frame lasts exactly timeScale/60 s, where Unity measures real frame time,
                // so a frame count stands for a fixed span: 60 frames are one second.
                Time.deltaTime = Time.timeScale / 60f;
                Time.time += Time.deltaTime;
                frame++;
                foreach (var b in Live<MonoBehaviour>().ToList())
                {
                    if (b.running && !b.started)
                    {
                        b.started = true;
                        b.Call("Start");
                    }
                }
                foreach (var message in new[] { "Update", "LateUpdate" })
                {
                    foreach (var b in Live<MonoBehaviour>().ToList())
                    {
                        if (b.running) b.Call(message);
                    }
                }
                Resume(false);
                Resume(true);
                Input.keys.Clear();
            }
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var c in routines.ToList())
            {
                if (c.endOfFrame == endOfFrame && (endOfFrame || frame > c.frame) && Time.time >= c.until)
                {
                    routines.Remove(c);
                    if (c.owner.running) Step(c);
                }
            }
        }

        internal static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext()) return;
            c.until = Time.time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
            c.endOfFrame = c.routine.Current is WaitForEndOfFrame;
            c.frame = frame;
            routines.Add(c);
        }

        internal static void Load()
        {
            scene++;
            objects.Clear();
            routines.Clear();
        }
    }
}
