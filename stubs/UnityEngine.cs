// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members the game's
// scripts call, plus Engine, the host's side (loading a scene and running the frame loop).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// As in Unity, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.objects)
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (type.IsInstanceOfType(c))
                        {
                            return c;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Empty here, so nothing is kept, and Engine.LoadScene destroys every root. Unity keeps
        /// such an object when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>
        /// Here a GameObject and its subtree are marked destroyed at once, and anything else is
        /// ignored. Unity also destroys components, waits until the end of the frame, and sends
        /// OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                {
                    Engine.notify(go, "OnDisable");
                }
                go.transform.parent = null;
                Engine.destroyTree(go);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && parentActive; }
        }

        private bool parentActive
        {
            get { return transform.parent == null || transform.parent.gameObject.activeInHierarchy; }
        }

        public Rigidbody rigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }

        /// <summary>
        /// OnEnable or OnDisable goes to this object and to each descendant whose activeInHierarchy changes.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            if (parentActive && !Engine.loading)
            {
                Engine.notify(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (Engine.loading)
            {
                Engine.pending.Add(c);
            }
            else
            {
                Engine.awake(c);
            }
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Here a message that no component handles is silently ignored. Unity's SendMessage
        /// reports an error by default when nothing receives the message.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                Engine.send(c, methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            // Matches whole names only; Unity's Find also accepts a slash-separated path through
            // the hierarchy.
            return Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform mParent;
        /// <summary>
        /// This is a plain field, so children don't move with their parent here. Unity's position
        /// is in world space and follows the parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return mParent; }
            set
            {
                if (mParent != null)
                {
                    mParent.children.Remove(this);
                }
                mParent = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        /// <summary>
        /// Turns the forward axis (z) toward the target: y is the heading, x the pitch, positive downward.
        /// </summary>
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
            rotation = Quaternion.Euler((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Nothing applies velocity here, so a body never moves on its own. Unity's physics moves
        /// it on each physics step.
        /// </summary>
        public Vector3 velocity;
        public Vector3 angularVelocity;
    }

    public class Collider : Component
    {
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public static readonly Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    /// <summary>
    /// Keeps the rotation as Euler angles in degrees, each in [0, 360).
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            Quaternion q = new Quaternion();
            q.eulerAngles = new Vector3(wrap(x), wrap(y), wrap(z));
            return q;
        }

        private static float wrap(float degrees)
        {
            return (degrees % 360 + 360) % 360;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        OSXEditor,
        WindowsEditor,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DrivingGame");

        /// <summary>
        /// Stands in for the device's browser: prints the address.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum iPhoneGeneration
    {
        Unknown,
        iPad1Gen,
        iPad2Gen,
        iPad3Gen,
        iPad4Gen,
        iPadAir1,
        iPadMini1Gen,
        iPadMini2Gen,
        iPadUnknown
    }

    public static class iPhoneSettings
    {
        public static iPhoneGeneration generation = iPhoneGeneration.Unknown;
    }

    /// <summary>
    /// The host's side of the engine: loads a scene and runs frames. Messages are found by name on
    /// each component, private ones included.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> pending = new List<Component>();
        internal static bool loading;

        /// <summary>
        /// Destroys the scene there is, builds the new one, then wakes its components as Unity does
        /// once a scene is loaded and wired: Awake, then OnEnable where active in the hierarchy.
        /// </summary>
        public static void LoadScene(Action build)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    Object.Destroy(go);
                }
            }
            loading = true;
            build();
            loading = false;
            Component[] woken = pending.ToArray();
            pending.Clear();
            foreach (Component c in woken)
            {
                if (!c.destroyed)
                {
                    awake(c);
                }
            }
        }

        /// <summary>
        /// One frame: on each behaviour active in the hierarchy, Start once before its first Update,
        /// then Update.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour b)
                    {
                        behaviours.Add(b);
                    }
                }
            }
            // Here each behaviour gets Start and then Update before the next one is handled, and
            // no FixedUpdate or LateUpdate is sent. Unity runs the frame's pending Start calls
            // before any of its Update calls.
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.destroyed && b.gameObject.activeInHierarchy)
                {
                    if (!b.started)
                    {
                        b.started = true;
                        send(b, "Start");
                    }
                    send(b, "Update");
                }
            }
        }

        internal static void awake(Component c)
        {
            // Awake is sent here even to components on inactive objects. Unity holds back Awake
            // until the object first becomes active.
            send(c, "Awake");
            if (!c.destroyed && c.gameObject.activeInHierarchy)
            {
                send(c, "OnEnable");
            }
        }

        internal static void notify(GameObject go, string message)
        {
            foreach (Component c in go.components.ToArray())
            {
                send(c, message);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    notify(child.gameObject, message);
                }
            }
        }

        internal static void destroyTree(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children)
            {
                destroyTree(child.gameObject);
            }
        }

        internal static void send(Component c, string message, object value = null)
        {
            MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
                method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }
}
