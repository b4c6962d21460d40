// Stand-in for the Unity engine, which is not rebuilt here: objects, components, lifecycle messages
// found by name, coroutines, Invoke, delayed Destroy and scenes, run in fixed frames. Engine is the
// host's side: it registers scene builders, loads scenes, lets time run and lists the live objects.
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
        string ownName;
        internal bool destroyed;
        public virtual string name { get => ownName; set => ownName = value; }

        /// <summary>
        /// Unity defers destruction to the end of the current frame; here a zero delay removes the
        /// object at once.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (t > 0f) Engine.Run(null, Engine.After(t, () => Engine.Remove(obj)), true);
            else Engine.Remove(obj);
        }

        public static void DontDestroyOnLoad(Object target) =>
            Engine.kept.Add(target as GameObject ?? ((Component)target).gameObject);

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            // Deactivating sends no OnDisable here, unlike Unity; it only stops the object's
            // coroutines.
            if (active == value || destroyed) return;
            active = value;
            if (Engine.loading) return;
            if (value) foreach (var script in GetComponents<MonoBehaviour>()) Engine.Wake(script);
            else Engine.StopRoutines(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// enabled is a plain field here, so changing it sends no OnEnable or OnDisable, unlike
        /// Unity's property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Returns nothing, unlike Unity's StartCoroutine, which returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine, false);

        public void StopAllCoroutines() => Engine.Stop(r => r.owner == this);

        /// <summary>
        /// A pending Invoke is a kept routine owned by the script, so StopAllCoroutines cancels it
        /// here. Unity's StopAllCoroutines leaves Invokes running.
        /// </summary>
        public void Invoke(string methodName, float time) =>
            Engine.Run(this, Engine.After(time, () => Engine.Send(this, methodName)), true);
    }

    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator steps;
        public bool keep, done;
        public double due;
    }

    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static long frames;
        internal static bool loading;

        public static double time => frames * (double)FrameTime;
        public static string Scene { get; private set; }
        public static bool QuitRequested { get; internal set; }
        /// <summary>Where OpenURL, Quit and played sounds are told (the player's view).</summary>
        public static TextWriter Out = Console.Out;
        public static IReadOnlyList<GameObject> Objects => objects;

        public static void Register(string scene, Action build) => builders[scene] = build;

        /// <summary>A fresh start of the program: no objects, no time, PlayerPrefs read again.</summary>
        public static void Reset()
        {
            foreach (var o in objects.ToArray()) Remove(o);
            routines.Clear();
            frames = 0;
            QuitRequested = false;
            Time.timeScale = 1f;
            PlayerPrefs.Reload();
        }

        public static void LoadScene(string scene)
        {
            if (!builders.TryGetValue(scene, out var build)) throw new ArgumentException("no scene named " + scene);
            foreach (var o in objects.Where(o => !kept.Contains(o)).ToArray()) Remove(o);
            Scene = scene;
            loading = true;
            try { build(); } finally { loading = false; }
            foreach (var script in Live()) if (!script.awoken) Wake(script);
            foreach (var script in Live()) if (!script.started) Begin(script);
        }

        public static void Wait(float seconds)
        {
            for (long n = (long)Math.Round(seconds / FrameTime); n > 0 && !QuitRequested; n--) Step();
        }

        /// <summary>One frame: due Starts, Update, then due coroutine steps, Invokes and Destroys.</summary>
        public static void Step()
        {
            frames++;
            foreach (var script in Live()) if (!script.started && Alive(script)) Begin(script);
            foreach (var script in Live()) if (Alive(script)) Send(script, "Update");
            foreach (var r in routines.ToArray()) if (!r.done && time >= r.due - 1e-4) Advance(r);
        }

        /// <summary>Sends a message (Awake, OnTriggerEnter, ...) to every script of the object.</summary>
        public static void Send(GameObject target, string message, params object[] args)
        {
            foreach (var script in target.GetComponents<MonoBehaviour>()) Send(script, message, args);
        }

        internal static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }

        public static void Say(string line) => Out.WriteLine(line);

        static MonoBehaviour[] Live() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToArray();

        static bool Alive(MonoBehaviour script) => !script.destroyed && script.gameObject.activeSelf;

        internal static void Wake(MonoBehaviour script)
        {
            if (!script.awoken)
            {
                script.awoken = true;
                Send(script, "Awake");
            }
            Send(script, "OnEnable");
        }

        static void Begin(MonoBehaviour script)
        {
            script.started = true;
            Send(script, "Start");
        }

        internal static void Run(MonoBehaviour owner, IEnumerator steps, bool keep)
        {
            var routine = new Routine { owner = owner, steps = steps, keep = keep };
            routines.Add(routine);
            Advance(routine);
        }

        static void Advance(Routine routine)
        {
            if (!routine.steps.MoveNext())
            {
                routine.done = true;
                routines.Remove(routine);
                return;
            }
            routine.due = time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 1e-3);
        }

        internal static IEnumerator After(float seconds, Action action)
        {
            yield return new WaitForSeconds(seconds);
            action();
        }

        internal static void Stop(Predicate<Routine> which)
        {
            foreach (var r in routines.Where(r => which(r))) r.done = true;
            routines.RemoveAll(r => r.done);
        }

        internal static void StopRoutines(GameObject target) => Stop(r => !r.keep && r.owner?.gameObject == target);

        internal static void Remove(Object target)
        {
            if (target == null || target.destroyed) return;
            target.destroyed = true;
            if (target is GameObject go)
            {
                objects.Remove(go);
                kept.Remove(go);
                foreach (var c in go.components) c.destroyed = true;
            }
            else if (target is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            Stop(r => r.owner != null && r.owner.destroyed);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Unity finishes a LoadScene in a later frame; here the old objects go and the new scene
        /// is built before the call returns.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}
