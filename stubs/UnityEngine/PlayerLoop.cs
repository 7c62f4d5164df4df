// Stand-in for the engine's player (UnityEngine): the frame loop that the host drives, with the
// messages, invokes, coroutines, deferred destroys and scene loads; also Time, Input, Screen,
// Application, Debug and SceneManager. Not the engine: no rendering, one static world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal sealed class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due, repeat;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine)> nextFrame = new(), endOfFrame = new();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string pendingScene;
        internal static double now;

        /// <summary>Where what the player would see or hear is printed.</summary>
        public static TextWriter Out = Console.Out;

        /// <summary>The live objects, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects => objects.ToList();

        /// <summary>Empties the world: no objects, no scenes, time 0, default gravity.</summary>
        public static void Reset(TextWriter output)
        {
            Out = output;
            objects.Clear(); behaviours.Clear(); invokes.Clear(); toDestroy.Clear();
            nextFrame.Clear(); endOfFrame.Clear(); scenes.Clear();
            pendingScene = null;
            now = 0;
            Input.Reset();
            Physics.gravity = new Vector3(0, -9.81f, 0);
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        public static void Frame(float dt)
        {
            now += dt;
            Time.deltaTime = dt;
            foreach (var b in behaviours.ToList())
                if (!b.started && b.everActive && b.Alive && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (var b in behaviours.ToList())
                if (b.started && b.Alive && b.gameObject.activeInHierarchy) Send(b, "Update");
            RunRoutines(nextFrame);
            // Physics takes one step of the whole frame time and no FixedUpdate is sent, whereas
            // Unity steps at a fixed interval and calls FixedUpdate each step.
            Physics.Step(dt);
            RunInvokes();
            RunRoutines(endOfFrame);
            DestroyPending();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                toDestroy.AddRange(objects.Where(g => g.transform.parent is null));
                DestroyPending();
                scenes[name]();
            }
            Input.EndFrame();
        }

        /// <summary>Sends OnApplicationQuit to every live behaviour.</summary>
        public static void Quit()
        {
            foreach (var b in behaviours.ToList()) if (b.Alive) Send(b, "OnApplicationQuit");
        }

        internal static void Enable(MonoBehaviour b)
        {
            b.everActive = true;
            Send(b, "OnEnable");
        }

        internal static void Send(MonoBehaviour b, string message)
        {
            var method = Method(b.GetType(), message);
            if (method == null) return;
            try { method.Invoke(b, null); }
            catch (TargetInvocationException e)
            {
                Out.WriteLine($"{e.InnerException.GetType().Name}: {e.InnerException.Message} (in {b.GetType().Name}.{message})");
            }
        }

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var found))
            {
                for (var t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                methods[(type, name)] = found;
            }
            return found;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            if (Method(owner.GetType(), method) == null)
                Out.WriteLine($"Trying to Invoke method: {owner.GetType().Name}.{method} couldn't be called.");
            else if (owner.Alive)
                invokes.Add(new Invocation { owner = owner, method = method, due = now + time, repeat = repeat });
        }

        // Due invokes in time order; a repeating one runs as often as it falls due.
        static void RunInvokes()
        {
            while (true)
            {
                Invocation next = null;
                foreach (var i in invokes)
                    if (i.due <= now + 1e-6 && (next == null || i.due < next.due)) next = i;
                if (next == null) return;
                if (next.repeat > 0) next.due += next.repeat;
                else invokes.Remove(next);
                Send(next.owner, next.method);
            }
        }

        // Runs a coroutine to its next yield: WaitForEndOfFrame resumes at the end of the frame,
        // anything else next frame.
        internal static Coroutine Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                // Any other yielded value, a Coroutine included, resumes next frame, whereas in
                // Unity a yielded Coroutine waits until that coroutine finishes.
                if (routine.MoveNext())
                    (routine.Current is WaitForEndOfFrame ? endOfFrame : nextFrame).Add((owner, routine));
            }
            catch (Exception e)
            {
                Out.WriteLine($"{e.GetType().Name}: {e.Message} (in {owner.GetType().Name} coroutine)");
            }
            return new Coroutine();
        }

        static void RunRoutines(List<(MonoBehaviour owner, IEnumerator routine)> list)
        {
            var due = list.ToList();
            list.Clear();
            foreach (var (owner, routine) in due) if (owner.Alive) Resume(owner, routine);
        }

        static void DestroyPending()
        {
            while (toDestroy.Count > 0)
            {
                var roots = toDestroy.Where(g => g.Alive).Distinct().ToList();
                toDestroy.Clear();
                var gone = roots.SelectMany(g => g.Subtree()).Distinct().ToList();
                // OnDisable is never sent before OnDestroy, whereas Unity sends OnDisable first to
                // enabled behaviours.
                foreach (var b in gone.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
                    if (b.everActive) Send(b, "OnDestroy");
                foreach (var g in roots) g.transform.parentT?.children.Remove(g.transform);
                foreach (var g in gone)
                {
                    g.destroyed = true;
                    objects.Remove(g);
                    foreach (var c in g.components) c.destroyed = true;
                }
                behaviours.RemoveAll(b => !b.Alive);
                invokes.RemoveAll(i => !i.owner.Alive);
                nextFrame.RemoveAll(r => !r.owner.Alive);
                endOfFrame.RemoveAll(r => !r.owner.Alive);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed, whereas Unity reports the real window size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Debug
    {
        public static void Log(object message) => PlayerLoop.Out.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>PERSISTENT_DATA_PATH when set, else a folder under the home as a Linux desktop build has.</summary>
        public static string persistentDataPath
        {
            get
            {
                // Unity reads no such variable, so only this stub lets the environment move the
                // folder.
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "DefaultCompany", "Office");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        static bool held, wasHeld;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only button 0 is tracked, so every other button reads as never pressed, whereas Unity
        /// tracks several buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        /// <summary>For the host: where the pointer is and whether the button is held this frame.</summary>
        public static void SetMouse(float x, float y, bool pressed)
        {
            mousePosition = new Vector3(x, y, 0);
            held = pressed;
        }

        /// <summary>For the host: a key that goes down this frame.</summary>
        public static void PressKey(KeyCode key) => keys.Add(key);

        internal static void EndFrame()
        {
            wasHeld = held;
            keys.Clear();
        }

        internal static void Reset()
        {
            held = wasHeld = false;
            keys.Clear();
            mousePosition = default;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => PlayerLoop.pendingScene = sceneName;
    }
}
