// Plain stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.UI):
// only the members the game's scripts call, run frame by frame by the host through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    /// <summary>
    /// Unlike Unity, == is not overridden here, so a destroyed object does not equal null; only the
    /// destroyed flag tells.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static void Destroy(Object obj, float t = 0)
        {
            if (obj != null) Engine.doomed.Add((Engine.time + t, obj));
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copy = Engine.Copy(original, parent);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        internal virtual void Kill() => destroyed = true;

        public override string ToString() => name + " (" + GetType().FullName + ")";
    }

    public class Sprite : Object { }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        /// <summary>
        /// Any tag string is accepted here, whereas Unity throws for a tag that is not defined.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes here; Unity would also call OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Unity calls Awake and OnEnable on the new component at once; here nothing runs until the
        /// next frame's Start.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>
        /// Unity also accepts a path with slashes; here only an exact name matches.
        /// </summary>
        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>
        /// A message with no receiver is silently ignored here, where Unity by default logs an
        /// error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName, value);
        }

        internal override void Kill()
        {
            if (destroyed) return;
            base.Kill();
            foreach (var child in transform.children.ToList()) child.gameObject.Kill();
            foreach (var c in components.ToList()) c.Kill();
            transform.Attach(null);
            Engine.Objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal override void Kill()
        {
            base.Kill();
            gameObject.components.Remove(this);
        }

        internal void CopyTo(GameObject owner)
        {
            // A shallow copy: a field pointing at the original or one of its children still points
            // there, whereas Unity's Instantiate repoints such references to the copies.
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            if (c is MonoBehaviour b) b.started = false;
            owner.components.Add(c);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition, localEulerAngles, localScale = new Vector3(1, 1, 1);
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Only the parents' positions are added here; unlike Unity, their rotation and scale are
        /// ignored.
        /// </summary>
        public Vector3 position
        {
            get => up == null ? localPosition : up.position + localPosition;
            set => localPosition = up == null ? value : value - up.position;
        }

        public Transform parent
        {
            get => up;
            set { var p = position; Attach(value); position = p; }
        }

        public void SetParent(Transform p) => parent = p;
        public Transform GetChild(int index) => children[index];
        public int childCount => children.Count;

        internal void Attach(Transform p)
        {
            up?.children.Remove(this);
            up = p;
            p?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Coroutines here keep running while their object is inactive; Unity stops them when the
        /// object is deactivated.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
        public void StartCoroutine(string methodName, object value) => Call(methodName, value);
        public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time, 0));
        public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Later(methodName, time, repeatRate));
        public static void print(object message) => Console.WriteLine(message);

        IEnumerator Later(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Call(methodName, null);
                if (repeatRate <= 0) yield break;
                yield return new WaitForSeconds(repeatRate);
            }
        }

        // Calls the method of that name (any access), with the value when it takes one parameter;
        // one that returns IEnumerator runs as a coroutine on this behaviour.
        internal void Call(string methodName, object value)
        {
            var key = (GetType(), methodName);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null || destroyed) return;
            try
            {
                if (m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null) is IEnumerator routine) StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Engine.Log(e.InnerException);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitUntil
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public bool flipX;
        public int sortingOrder;
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Rigidbody : Component { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, since no clip ever ends here; the same holds for
        /// particles below.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        // No animation clips are played here, so there is no pose to put back.
        public void Rebind() { }
    }

    public class Camera
    {
        public static Camera main = new Camera();
        // The screen is the world plane.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Input
    {
        /// <summary>
        /// Writable here, unlike Unity's read-only property, so the host can move the pointer.
        /// </summary>
        public static Vector3 mousePosition;
    }

    public static class Random
    {
        internal static readonly System.Random rng = new System.Random();
        public static int Range(int min, int max) => rng.Next(min, max);
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory and cleared by Engine.Reset; Unity saves these to disk.
        /// </summary>
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Application
    {
        public static string loadedLevelName = "";
    }

    // The host's side: the scene registry, the objects of the loaded scene and the frames that run them.
    public static class Engine
    {
        public const float Step = 0.02f;
        public static double time;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal static readonly List<(double at, Object obj)> doomed = new List<(double, Object)>();
        static readonly List<Routine> routines = new List<Routine>();
        static Dictionary<(GameObject, GameObject), (BoxCollider, BoxCollider)> contacts = new Dictionary<(GameObject, GameObject), (BoxCollider, BoxCollider)>();
        static int frame;
        static string pending;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double resumeAt;
            public Func<bool> until;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            frame++;
            time += Step;
            var behaviours = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => !b.started && b.enabled).ToList())
            {
                b.started = true;
                b.Call("Start", null);
            }
            Physics();
            foreach (var b in behaviours.Where(b => b.started && b.enabled && b.gameObject.activeInHierarchy)) b.Call("Update", null);
            // Every waiting coroutine sees the frame as it was before any of them resumes.
            var ready = routines.Where(r => r.frame < frame && !r.owner.destroyed && (r.until?.Invoke() ?? time + 0.0001 >= r.resumeAt)).ToList();
            foreach (var r in ready) if (!r.owner.destroyed) Resume(r);
            foreach (var d in doomed.Where(d => d.at <= time + 0.0001).ToList())
            {
                doomed.Remove(d);
                d.obj.Kill();
            }
            routines.RemoveAll(r => r.owner.destroyed);
            if (pending != null) Load();
        }

        public static void Reset()
        {
            Unload();
            doomed.Clear();
            PlayerPrefs.ints.Clear();
            pending = null;
            time = 0;
            Application.loadedLevelName = "";
        }

        internal static void LoadScene(string name)
        {
            if (Scenes.ContainsKey(name)) pending = name;
            else Console.WriteLine("no scene named \"" + name + "\"");
        }

        // Every object of the scene goes, and with them their coroutines and contacts.
        static void Unload()
        {
            foreach (var o in Objects.ToList()) o.Kill();
            routines.Clear();
            contacts.Clear();
        }

        static void Load()
        {
            Unload();
            Application.loadedLevelName = pending;
            pending = null;
            Scenes[Application.loadedLevelName]();
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Resume(r);
        }

        static void Resume(Routine r)
        {
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Log(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            r.resumeAt = time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
            r.until = (r.body.Current as WaitUntil)?.predicate;
        }

        // Each frame every pair of active objects with an enabled BoxCollider is checked once, by their first enabled ones.
        static void Physics()
        {
            // Triggers fire here for any two overlapping boxes, without the Rigidbody and
            // isTrigger collider Unity requires, and ignoring rotation and parent scale.
            var bodies = Objects.Where(o => o.activeInHierarchy)
                .Select(o => (o, c: o.components.OfType<BoxCollider>().FirstOrDefault(c => c.enabled)))
                .Where(p => p.c != null).ToList();
            var now = new Dictionary<(GameObject, GameObject), (BoxCollider, BoxCollider)>();
            for (int i = 0; i < bodies.Count; i++)
                for (int j = i + 1; j < bodies.Count; j++)
                    if (Overlap(bodies[i].c, bodies[j].c)) now[(bodies[i].o, bodies[j].o)] = (bodies[i].c, bodies[j].c);
            foreach (var pair in now.Keys.Where(k => !contacts.ContainsKey(k)).ToList()) Touch(pair, now[pair], "OnTriggerEnter");
            foreach (var pair in contacts.Keys.Where(k => !now.ContainsKey(k)).ToList()) Touch(pair, contacts[pair], "OnTriggerExit");
            contacts = now;
        }

        static void Touch((GameObject a, GameObject b) pair, (BoxCollider a, BoxCollider b) c, string message)
        {
            pair.a.SendMessage(message, c.b);
            pair.b.SendMessage(message, c.a);
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position, sa = a.transform.localScale, sb = b.transform.localScale;
            return Math.Abs(pa.x - pb.x) * 2 < Math.Abs(a.size.x * sa.x) + Math.Abs(b.size.x * sb.x)
                && Math.Abs(pa.y - pb.y) * 2 < Math.Abs(a.size.y * sa.y) + Math.Abs(b.size.y * sb.y)
                && Math.Abs(pa.z - pb.z) * 2 < Math.Abs(a.size.z * sa.z) + Math.Abs(b.size.z * sb.z);
        }

        internal static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.Attach(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            copy.transform.localScale = original.transform.localScale;
            foreach (var c in original.components.Where(c => !(c is Transform))) c.CopyTo(copy);
            foreach (var child in original.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }

        // As in the engine, a script's exception is logged and the game goes on.
        internal static void Log(Exception e) => Console.Error.WriteLine(e);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Does nothing here: there is no scrolling, only the enabled flag.
    /// </summary>
    public class ScrollRect : Behaviour { }
}

// Imported by the scripts and not used. A namespace with no type in it does not reach another assembly,
// so each holds one internal marker.
namespace UnityEngine.Events { static class Imported { } }
namespace UnityEngine.Purchasing { static class Imported { } }
namespace UnityEngine.Advertisements { static class Imported { } }
