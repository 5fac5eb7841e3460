// Stand-in for the Unity 4 engine core (not Unity's code): objects, components, the script
// lifecycle, the frame clock, scene loading and PlayerPrefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies the prefab with its children and components; references inside it point at the copies.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy((GameObject)original, map);
            foreach (var pair in map.Where(p => p.Key is Component))
                for (Type t = pair.Key.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            copy.name += "(Clone)";
            copy.transform.parent = null;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Here the copy is always made active, even from an inactive prefab, unlike Unity,
            // where the clone keeps the original's active state.
            copy.SetActive(true);
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var k = (Component)Activator.CreateInstance(c.GetType());
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (var child in original.Children()) Copy(child, map);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object, found;
            if (o != null && map.TryGetValue(o, out found)) return found;
            var list = value as Object[];
            if (list == null) return value;
            list = (Object[])list.Clone();
            for (int i = 0; i < list.Length; i++) list[i] = (Object)Remap(list[i], map);
            return list;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; internal set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInParent<T>() where T : class
        {
            T c = GetComponent<T>();
            return c != null || transform.parent == null ? c : transform.parent.gameObject.GetComponentInParent<T>();
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            // Deactivating here calls no OnDisable, and neither does setting enabled to false,
            // unlike Unity, which calls OnDisable in both cases.
            if (value && activeInHierarchy) Activate();
        }

        // Awake (the first time) and OnEnable for this object and every active child.
        internal void Activate()
        {
            foreach (var b in components.OfType<Behaviour>().ToArray())
            {
                if (!activeInHierarchy) return;
                if (!b.awoken) { b.awoken = true; b.Call("Awake"); }
                if (b.enabled) b.Call("OnEnable");
            }
            foreach (var child in Children()) if (child.activeSelf && child.activeInHierarchy) child.Activate();
        }

        internal GameObject[] Children()
        {
            return all.Where(g => g.transform.parent == transform).ToArray();
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (var b in components.OfType<Behaviour>().ToArray()) b.Call(methodName, value);
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }
    }

    public class Behaviour : Component
    {
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        bool on = true;
        internal bool awoken, started;

        public bool enabled
        {
            get { return on; }
            set
            {
                bool was = on;
                on = value;
                if (value && !was && awoken && gameObject.activeInHierarchy) Call("OnEnable");
            }
        }

        // Calls a script's message method by name, as Unity does; an exception is printed and the game goes on.
        internal void Call(string method, params object[] args)
        {
            string key = GetType().FullName + "." + method;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
                methods[key] = m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(this, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            // Here the whole coroutine runs to its end inside this call, ignoring what it yields,
            // unlike Unity, which resumes it on later frames.
            while (routine.MoveNext()) { }
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Application.invokes.Add(new Application.Invocation
            {
                target = this, method = methodName,
                next = Application.frame + Application.Frames(time), every = Application.Frames(repeatRate)
            });
        }

        public void CancelInvoke(string methodName)
        {
            Application.invokes.RemoveAll(i => i.target == this && i.method == methodName);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localEulerAngles;
        public Transform parent;

        /// <summary>
        /// Here localPosition is the same value as position, unlike Unity, where it is relative to
        /// the parent.
        /// </summary>
        public Vector3 localPosition { get { return position; } set { position = value; } }
        public Quaternion rotation { get { return new Quaternion { eulerAngles = localEulerAngles }; } set { localEulerAngles = value.eulerAngles; } }
        /// <summary>
        /// Here up is always (0, 1, 0), unlike Unity, where it follows the rotation.
        /// </summary>
        public Vector3 up { get { return new Vector3(0, 1, 0); } }

        public void Rotate(Vector3 eulerAngles)
        {
            localEulerAngles = localEulerAngles + eulerAngles;
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 d = point - position;
            double a = localEulerAngles.y * Math.PI / 180;
            float cos = (float)Math.Cos(a), sin = (float)Math.Sin(a);
            return new Vector3(d.x * cos - d.z * sin, d.y, d.x * sin + d.z * cos);
        }
    }

    // The frame loop and scene loading, run by example/.
    public static class Application
    {
        internal class Invocation { public MonoBehaviour target; public string method; public int next, every; }
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static Func<string, bool> sceneBuilder;
        internal static int frame, loads;
        static string pending;

        public static string loadedLevelName = "";

        public static void LoadLevel(string name)
        {
            pending = name;
        }

        internal static int Frames(float seconds)
        {
            return (int)Math.Round(seconds / Time.deltaTime);
        }

        internal static void Step()
        {
            StartNew();
            Each("Update");
            frame++;
            foreach (var i in invokes.ToArray())
                if (frame >= i.next && invokes.Contains(i)) { i.next += i.every; i.target.Call(i.method); }
            // Here FixedUpdate runs exactly once per frame, after Update and the invokes, unlike
            // Unity, which runs it on its own fixed timestep before Update.
            Each("FixedUpdate");
            Each("LateUpdate");
            foreach (EventType type in new[] { EventType.Layout, EventType.Repaint })
            {
                Event.current = new Event { type = type };
                Each("OnGUI");
            }
            if (pending != null) Load();
        }

        static Behaviour[] Live()
        {
            return GameObject.all.SelectMany(g => g.components.OfType<Behaviour>()).ToArray();
        }

        internal static void StartNew()
        {
            foreach (var b in Live())
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; b.Call("Start"); }
        }

        static void Each(string method)
        {
            foreach (var b in Live()) if (b.started && b.enabled && b.gameObject.activeInHierarchy) b.Call(method);
        }

        static void Load()
        {
            string name = pending;
            pending = null;
            var old = GameObject.all;
            GameObject.all = new List<GameObject>();
            if (!sceneBuilder(name))
            {
                GameObject.all = old;
                Debug.Log("Level '" + name + "' couldn't be loaded: no such scene");
                return;
            }
            loadedLevelName = name;
            loads++;
            invokes.Clear();
            foreach (var g in GameObject.all.ToArray()) if (g.transform.parent == null && g.activeSelf) g.Activate();
            StartNew();
        }
    }

    public static class Time
    {
        /// <summary>
        /// Here every frame is exactly 0.02 s, unlike Unity, where deltaTime varies from frame to
        /// frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            ints.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class WaitForEndOfFrame { }
    public class ExecuteInEditMode : Attribute { }
    public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
