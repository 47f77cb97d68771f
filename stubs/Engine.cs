// Stand-in for the Unity engine: the scene, its objects and components, the levels and one frame,
// with only the members that src/ calls. The start runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        // The labels drawn in the last frame.
        public static readonly List<string> labels = new List<string>();
        public static bool quit;
        internal static string next;
        internal static int frame;

        // Replaces every object that DontDestroyOnLoad does not keep with the level's.
        public static void Load(string level)
        {
            objects.RemoveAll(o => !o.kept);
            Console.WriteLine("level " + level);
            levels[level]();
        }

        public static void Frame()
        {
            foreach (MonoBehaviour m in Live<MonoBehaviour>())
                if (!m.started) { m.started = true; Send(m, "Start"); }
            Send("FixedUpdate");
            foreach (Rigidbody body in Live<Rigidbody>()) body.Step();
            Send("Update");
            foreach (MonoBehaviour m in Live<MonoBehaviour>())
                foreach (var call in m.invokes.FindAll(c => c.frame <= frame)) { m.invokes.Remove(call); Send(m, call.method); }
            labels.Clear();
            Send("OnGUI");
            frame++;
            if (next != null) { string level = next; next = null; Load(level); }
        }

        internal static List<T> Live<T>(bool all = false) =>
            objects.Where(o => all || o.Live).SelectMany(o => o.components.OfType<T>()).ToList();

        internal static void Send(string message, bool all = false)
        {
            foreach (MonoBehaviour m in Live<MonoBehaviour>(all)) Send(m, message);
        }

        // Calls a message by name, private ones and those of base classes too.
        internal static bool Send(object target, string message)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (m != null) { m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null); return true; }
            }
            return false;
        }
    }

    public class Object
    {
        public string name;
        public static Object FindObjectOfType(Type type) => Engine.Live<Object>().Find(type.IsInstanceOfType);
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept;
        public int layer;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        internal bool Live => active && (transform.parent == null || transform.parent.gameObject.Live);

        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            Engine.Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => active = value;

        public void SendMessage(string methodName)
        {
            if (components.Count(c => Engine.Send(c, methodName)) == 0) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // Active objects only.
        public static GameObject Find(string name) => Engine.objects.Find(o => o.Live && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal readonly List<(int frame, string method)> invokes = new List<(int, string)>();
        public void Invoke(string methodName, float time) => invokes.Add((Engine.frame + (int)Math.Round(time / Time.deltaTime), methodName));
    }

    // Plain: a child's position is its parent's plus localPosition; rotation is the forward vector alone.
    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition, localScale = Vector3.one, forward = new Vector3(0, 0, 1);
        // Only Quaternion.identity is ever set: it faces along +z.
        public Quaternion localRotation { set => forward = new Vector3(0, 0, 1); }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // A child by name, or by a "a/b" path; null when there is none.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string name in path.Split('/'))
                if ((t = Engine.objects.Find(o => o.transform.parent == t && o.name == name)?.transform) == null) return null;
            return t;
        }
    }

    // Plain physics with mass 1: each step moves by velocity and turns by turnRate.
    public class Rigidbody : Component
    {
        public Vector3 centerOfMass, velocity;
        // Degrees a second about up; positive turns right seen from above.
        public float turnRate;
        public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
        public void AddRelativeTorque(Vector3 torque) => turnRate += torque.y * Time.deltaTime;

        internal void Step()
        {
            transform.position += velocity * Time.deltaTime;
            double a = turnRate * Time.deltaTime * Math.PI / 180;
            float cos = (float)Math.Cos(a), sin = (float)Math.Sin(a);
            Vector3 f = transform.forward;
            transform.forward = new Vector3(f.x * cos + f.z * sin, f.y, f.z * cos - f.x * sin);
        }
    }

    public static class Application
    {
        // At the end of the frame.
        public static void LoadLevel(string name) => Engine.next = name;
        public static void LoadLevelAsync(string name) => LoadLevel(name);

        public static void Quit()
        {
            Engine.Send("OnApplicationQuit", true);
            Engine.quit = true;
        }
    }
}
