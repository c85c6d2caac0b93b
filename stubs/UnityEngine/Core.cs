// Stand-in for the engine (UnityEngine) that runs the game's scripts; the engine itself is not here
// and is not rebuilt. It keeps the scene's objects and runs the frame loop that the host calls, as the
// engine's player would: only the members the scripts call, plus Engine, the host's side of it.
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
        string objectName;
        internal bool destroyed;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>
        /// This stub accepts only a GameObject, and Engine.Clone copies just its own components.
        /// Unity's Instantiate also takes a component or other asset and copies the object's
        /// children.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Clone((GameObject)original, position, rotation);
        }
        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) { if (obj) Engine.toDestroy.Add(obj); }
        internal Object Copy() { return (Object)MemberwiseClone(); }

        // A destroyed object compares equal to null and converts to false, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    /// <summary>
    /// Width and height are ignored in this stub. In Unity the texture is created with that size.
    /// </summary>
    public class Texture2D : Object { public Texture2D(int width, int height) { } }
    public class Font : Object { }
    public class AudioClip : Object { }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, inScene;
        public string tag = "Untagged";

        public GameObject(string name) : this(name, true) { AddComponent<Transform>(); }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            if (inScene) Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool CompareTag(string value) { return tag == value; }
        /// <summary>
        /// This stub sends no OnEnable or OnDisable. Unity sends them whenever the active state
        /// changes.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; if (value) Engine.Wake(this); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            // The engine's serializer gives each public GUIStyle field a style.
            foreach (FieldInfo f in typeof(T).GetFields())
                if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null) f.SetValue(c, new GUIStyle());
            if (!Engine.loading) Engine.Wake(this);
            return c;
        }
        public T GetComponent<T>() where T : Component { return (T)components.FirstOrDefault(c => c is T); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

        public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }
        /// <summary>
        /// Any tag is accepted here, and an unused one gives null (or an empty array below). Unity
        /// throws for a tag that is not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.Active().FirstOrDefault(g => g.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(g => g.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Camera camera { get { return gameObject.camera; } }
        public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) { Engine.Log("" + message); }
        // Runs to the first yield now; the rest runs in later frames.
        public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Pending { owner = this, routine = routine }); }
        public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Engine.Call(this, methodName)); }
        public void Invoke(string methodName, float time)
        {
            Engine.pending.Add(new Engine.Pending { owner = this, method = methodName, time = Engine.time + time });
        }
    }

    public class Transform : Component
    {
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get { return parentTransform; }
            set { Vector3 p = position; Quaternion r = rotation; parentTransform = value; position = p; rotation = r; }
        }
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
            set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }
        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
    }

    public class Camera : Component
    {
        // Perspective projection with a 60 degree vertical field of view; y up, z the depth.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            // The field of view is fixed in this stub. Unity uses the camera's fieldOfView, which
            // is 60 by default.
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float f = Screen.height / 2f / (float)Math.Tan(Math.PI / 6);
            return new Vector3(Screen.width / 2f + l.x / l.z * f, Screen.height / 2f + l.y / l.z * f, l.z);
        }
    }

    public class Animator : Component { }
    public class GUITexture : Component { public Rect pixelInset; }
    public class ParticleEmitter : Component { public bool emit; }
    public class ParticleSystem : Component { public float emissionRate; }

    // Sound is kept as state; none is made.
    public class AudioSource : Component
    {
        public bool mute, isPlaying;
        /// <summary>
        /// isPlaying stays true once set in this stub. In Unity it turns false when the clip ends
        /// or Stop is called.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volume) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }
    public static class AudioListener { public static bool pause; }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// This stub has a fixed 1280 by 720 that code may overwrite. In Unity these are read-only and
    /// report the real screen or window size.
    /// </summary>
    public static class Screen { public static int width = 1280, height = 720; }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Every frame lasts exactly 0.02 s times timeScale in this stub. In Unity, Update's
        /// deltaTime follows the real frame time.
        /// </summary>
        public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        // The scene changes at the end of the frame.
        public static void LoadLevel(int index) { Engine.nextLevel = index; }
        /// <summary>
        /// An unknown name gives -1, which nextLevel treats as no change, so nothing loads. Unity
        /// logs an error for a scene not in the build.
        /// </summary>
        public static void LoadLevel(string name) { LoadLevel(Engine.Scenes.FindIndex(s => s.Name == name)); }
        public static void OpenURL(string url) { Engine.Log("OpenURL " + url); }
        /// <summary>
        /// In this stub Quit only logs and raises Engine.quit, which the host's input loop and
        /// Frames check. Unity ends the player.
        /// </summary>
        public static void Quit() { Engine.Log("Quit"); Engine.quit = true; }
    }

    public static class Resources
    {
        // The file under Resources/ beside the program with that path and any extension.
        public static Object Load(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Path.GetFileName(path);
            if (!Directory.Exists(dir)) return null;
            foreach (string found in Directory.GetFiles(dir, file + ".*"))
                return found.EndsWith(".ttf") ? new Font { name = file } : (Object)new Texture2D(1, 1) { name = file };
            return null;
        }
    }

    // Kept in a plain text file, one key=value a line, so that a later run sees them.
    public static class PlayerPrefs
    {
        static string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        public static string path { get { return file; } set { file = value; values = null; } }
        public static IDictionary<string, int> All
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(file))
                        foreach (string line in File.ReadAllLines(file))
                            values[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
                }
                return values;
            }
        }
        public static int GetInt(string key, int defaultValue = 0) { return All.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { All[key] = value; }
        public static void Save() { File.WriteAllLines(file, All.Select(kv => kv.Key + "=" + kv.Value)); }
    }

    /// <summary>The host's side of the engine: scenes, the frame loop and the log.</summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        /// <summary>The scenes in build order; Build sets up the scene's objects in code.</summary>
        public static readonly List<(string Name, Action Build)> Scenes = new List<(string, Action)>();
        public static Action<string> Log = s => { };
        public static bool quit;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<Pending> pending = new List<Pending>();
        internal static bool loading;
        internal static int nextLevel = -1, frame;
        internal static double time;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal class Pending
        {
            public Component owner;
            public IEnumerator routine;
            public string method;
            public double time;
            public int frame;
        }

        public static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy).ToArray(); }

        /// <summary>A prefab: an object outside the scene that Instantiate copies.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject g = new GameObject(name, false);
            g.AddComponent<Transform>();
            return g;
        }

        public static void Load(int index)
        {
            foreach (GameObject g in objects.ToArray()) Kill(g);
            pending.Clear();
            toDestroy.Clear();
            nextLevel = -1;
            Application.loadedLevel = index;
            GUI.pressPosition = new Vector2(-1, -1);
            Log("Loaded scene " + index + " " + Scenes[index].Name);
            loading = true;
            try { Scenes[index].Build(); }
            finally { loading = false; }
            foreach (GameObject g in objects.ToArray()) Wake(g);
        }

        /// <summary>One frame of 0.02 s: Start, FixedUpdate and physics, Update, coroutines and invokes,
        /// LateUpdate, OnGUI, then the destroys and a scene change.</summary>
        public static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            foreach (Component c in Scripts())
            {
                if (c.started || !Alive(c)) continue;
                c.started = true;
                if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
                Call(c, "Start");
            }
            // FixedUpdate runs exactly once per frame here. Unity runs it once for each fixed step
            // that fits the elapsed time, which may be zero or several times.
            if (Time.timeScale > 0)
            {
                Each("FixedUpdate");
                Physics.Step(Time.deltaTime);
            }
            Each("Update");
            foreach (Pending p in pending.ToArray())
            {
                if (p.frame >= frame || time < p.time) continue;
                pending.Remove(p);
                if (!Alive(p.owner)) continue;
                if (p.routine != null) Resume(p);
                else Call(p.owner, p.method);
            }
            Each("LateUpdate");
            GUI.BeginFrame();
            Each("OnGUI");
            Input.EndFrame();
            foreach (Object o in toDestroy.ToArray()) Kill(o);
            toDestroy.Clear();
            if (nextLevel >= 0) Load(nextLevel);
        }

        static IEnumerable<Component> Scripts() { return Active().SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray(); }
        static bool Alive(Component c) { return !c.destroyed && !c.gameObject.destroyed && c.gameObject.activeInHierarchy; }
        static void Each(string method)
        {
            foreach (Component c in Scripts()) if (c.started && Alive(c)) Call(c, method);
        }

        internal static void Wake(GameObject g)
        {
            if (!g.inScene || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray())
                if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
        }

        internal static void Resume(Pending p)
        {
            try { if (!p.routine.MoveNext()) return; }
            catch (Exception e) { Log("Exception: " + e); return; }
            WaitForSeconds wait = p.routine.Current as WaitForSeconds;
            p.frame = frame;
            p.time = time + (wait == null ? 0 : wait.seconds);
            pending.Add(p);
        }

        /// <summary>Calls a script's method by name, as the engine's messages do; an exception is logged.</summary>
        internal static object Call(Component c, string name, params object[] args)
        {
            (Type, string, int) key = (c.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = c.GetType(); m == null && t != typeof(Component); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                         .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            try { return m == null ? null : m.Invoke(c, args); }
            catch (TargetInvocationException e) { Log("Exception: " + e.InnerException); return null; }
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)", true) { tag = original.tag, activeSelf = original.activeSelf };
            Dictionary<Object, Object> map = new Dictionary<Object, Object> { [original] = clone };
            foreach (Component c in original.components)
            {
                Component copy = (Component)c.Copy();
                copy.gameObject = clone;
                copy.awoken = copy.started = false;
                if (copy is Rigidbody body) body.touching = null;
                clone.components.Add(copy);
                map[c] = copy;
            }
            // References to the original's own parts point at the clone's, as in the engine.
            foreach (Component copy in clone.components)
                for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                        if (f.GetValue(copy) is Object value && map.TryGetValue(value, out Object mapped)) f.SetValue(copy, mapped);
            clone.transform.parent = null;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Wake(clone);
            return clone;
        }

        static void Kill(Object o)
        {
            o.destroyed = true;
            if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject g = (GameObject)o;
            objects.Remove(g);
            foreach (GameObject child in objects.Where(x => ReferenceEquals(x.transform.parent, g.transform)).ToArray()) Kill(child);
            foreach (Component part in g.components) part.destroyed = true;
        }
    }
}
