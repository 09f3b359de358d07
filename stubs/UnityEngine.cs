// A plain stand-in for the Unity engine, not Unity itself: only what the game's scripts, iTween
// and the start call. It keeps the objects of one scene, runs frames at a fixed step with no real
// waiting, and, having no renderer, writes a line for each thing a player would see or hear change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The host's side: the build list, loading a scene, running frames, the screen lines.
    public static class Engine
    {
        /// <summary>
        /// Every frame counts as exactly 0.02 seconds, whereas Unity's Time.deltaTime varies with
        /// each frame's real length.
        /// </summary>
        public const float deltaTime = 0.02f;
        public static TextWriter Out = Console.Out;
        public static (string name, Action build)[] BuildList = { };
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string sceneName;
        static readonly List<Routine> routines = new List<Routine>();
        static int frames;
        static int pending = -1;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double due;
            public int frame;
        }

        internal static double time => frames * (double)deltaTime;

        internal static void Show(string text) => Out.WriteLine($"{time,7:0.00}  {text}");

        internal static bool IsEngine(Type type) => type.Namespace?.StartsWith("UnityEngine") == true;

        // A fresh start at build scene `index`: every object goes, kept ones too, and the clock restarts.
        public static void Load(int index)
        {
            foreach (GameObject o in objects.ToArray()) Object.Destroy(o);
            routines.Clear();
            frames = 0;
            LoadNow(index);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--) Frame();
        }

        internal static void LoadLater(int index) => pending = index;

        static void LoadNow(int index)
        {
            pending = -1;
            foreach (GameObject o in objects.ToArray())
                if (!o.kept && o.transform.parent == null) Object.Destroy(o);
            routines.RemoveAll(r => !r.owner);
            sceneName = BuildList[index].name;
            Show("scene " + sceneName);
            TextWriter screen = Out;
            Out = TextWriter.Null; // the scene as it loads is no change
            BuildList[index].build();
            Out = screen;
        }

        static void Frame()
        {
            frames++;
            List<MonoBehaviour> scripts = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour s in scripts)
            {
                if (s.started || !s) continue;
                s.started = true;
                // Awake and Start run back to back on the first frame that sees an active script,
                // and OnEnable is never called; in Unity, Awake runs as the object loads, before
                // any frame.
                s.Call("Awake", null);
                s.Call("Start", null);
            }
            foreach (MonoBehaviour s in scripts)
                if (s && s.enabled && s.gameObject.activeInHierarchy) s.Call("Update", null);
            foreach (Routine r in routines.ToArray())
                if (r.owner && r.frame < frames && time >= r.due - 1e-4) Step(r);
            routines.RemoveAll(r => !r.owner);
            foreach (Animator a in objects.SelectMany(o => o.components.OfType<Animator>()).ToList()) a.Animate();
            if (pending >= 0) LoadNow(pending);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            r.frame = frames;
            if (!r.body.MoveNext()) routines.Remove(r);
            else r.due = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
        }
    }

    public class Object
    {
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>
        /// Destruction here is immediate, including removal from the scene list, whereas Unity's
        /// Destroy waits until after the current frame's updates.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject g)
            {
                foreach (GameObject child in Engine.objects.Where(c => c.transform.parent == g.transform).ToList())
                    Destroy(child);
                foreach (Component c in g.components) c.destroyed = true;
                Engine.objects.Remove(g);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
        }

        /// <summary>
        /// Only a GameObject is accepted, so passing a component throws an invalid cast, whereas
        /// Unity keeps that component's object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Unlike Unity, no OnEnable or OnDisable message goes to the object's scripts.
            if (active != value) Engine.Show(name + (value ? " shown" : " hidden"));
            active = value;
        }

        public T AddComponent<T>() where T : Component => (T)Add(typeof(T));

        Component Add(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        // The scene's objects carry the engine's components: a missing one is added blank; a script never is.
        public T GetComponent<T>() where T : Component
        {
            T found = components.OfType<T>().FirstOrDefault();
            // Unity returns null for either kind when none is found.
            return found != null || !Engine.IsEngine(typeof(T)) ? found : AddComponent<T>();
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                script.Call(methodName, value);
        }

        // The scene files are not here: a name that the scene lacks gets a blank object at its root.
        public static GameObject Find(string name)
        {
            // Unity returns null for an absent or inactive name; this creates a root object
            // instead, so callers never get null.
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy) ?? new GameObject(name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;

        public Vector3 position
        {
            // Position only adds offsets up the parent chain, ignoring parent rotation and scale,
            // unlike Unity.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        // As in Unity, a new parent keeps the object where it stands in the world.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 stands = position;
                parentTransform = value;
                position = stands;
            }
        }

        // A missing child is added blank and hidden: the scripts reach through here what the scene hides.
        public Transform Find(string name)
        {
            // Unity returns null when no child has the name.
            GameObject child = Engine.objects.Find(o => o.transform.parentTransform == this && o.name == name);
            if (child == null)
            {
                child = new GameObject(name) { active = false };
                child.transform.parentTransform = this;
            }
            return child.transform;
        }

        public void Translate(Vector3 translation) => localPosition = localPosition + translation;
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on != value && Engine.IsEngine(GetType()))
                    Engine.Show($"{gameObject.name} {GetType().Name} {(value ? "enabled" : "disabled")}");
                on = value;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Calls a method of this script by name; one that returns IEnumerator runs as a coroutine.
        internal void Call(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            if (method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
                Engine.StartCoroutine(this, routine);
        }

        public void StartCoroutine(string methodName) => Call(methodName, null);
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            // There is no clip, so isPlaying stays true until Stop and never turns false by itself
            // as in Unity.
            Engine.Show("sound " + gameObject.name + " plays");
        }

        public void Stop()
        {
            if (isPlaying) Engine.Show("sound " + gameObject.name + " stops");
            isPlaying = false;
        }
    }

    public class Animator : Behaviour
    {
        string next;

        // As in Unity, the state that Play asks for is taken at the frame's animation step; a Rebind
        // before that resets the animator to its default state and drops it.
        public void Play(string stateName) => next = stateName;

        public void Rebind() => next = null;

        internal void Animate()
        {
            if (next != null) Engine.Show($"{gameObject.name} plays {next}");
            next = null;
        }
    }

    public class ParticleSystem : Component
    {
        public void Play() => Engine.Show("particles " + gameObject.name + " play");

        public void Stop() => Engine.Show("particles " + gameObject.name + " stop");
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public int sortingOrder;
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider { }

    public class Camera : Behaviour
    {
        /// <summary>
        /// A fixed camera on no GameObject, unlike Unity's lookup of the enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main { get; } = new Camera();
        public float aspect;

        // No renderer: the screen and the world share their coordinates.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public static class Time
    {
        public static float deltaTime => Engine.deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Show("log: " + message);
    }

    public static class Application
    {
        public static void OpenURL(string url) => Engine.Show("opens " + url);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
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
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;

        public GameObject[] GetRootGameObjects() =>
            Engine.objects.Where(o => !o.kept && o.transform.parent == null).ToArray();
    }

    // A load takes effect at the end of the frame, as in Unity.
    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };

        /// <summary>
        /// An unknown name gives index -1, which leaves no load pending, whereas Unity logs an
        /// error.
        /// </summary>
        public static void LoadScene(string sceneName) =>
            Engine.LoadLater(Array.FindIndex(Engine.BuildList, s => s.name == sceneName));

        public static void LoadScene(int sceneBuildIndex) => Engine.LoadLater(sceneBuildIndex);
    }
}
