// Stand-in for the Unity engine (version 4 API): scenes, the frame loop, coroutines, time and the
// printed screen. Engine is the host's side: the example registers scenes here and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs a fixed-step player loop for the scripts. The host registers scene builders with
    /// AddScene, calls Reset and Start, then advances frames of Time.fixedDeltaTime each with Run
    /// or Step. Print gathers what the game shows into Lines and onto the console.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        static List<MonoBehaviour> waitingAwake;
        internal static int frame;
        internal static int pendingLevel = -1;

        /// <summary>Every line printed since the last Reset, for a test to read.</summary>
        public static readonly List<string> Lines = new List<string>();
        public static bool quit;

        public static void AddScene(int index, string name, Action build)
        {
            scenes[index] = new KeyValuePair<string, Action>(name, build);
        }

        public static int SceneIndex(string name)
        {
            foreach (var scene in scenes) if (scene.Value.Key == name) return scene.Key;
            throw new ArgumentException("no scene named " + name);
        }

        /// <summary>Drops every object and the frame state, as a new start of the player does.</summary>
        public static void Reset()
        {
            objects.Clear(); coroutines.Clear(); Lines.Clear(); lastPrinted = null;
            frame = 0; pendingLevel = -1; quit = false;
            Time.time = 0; Time.timeScale = 1; Time.deltaTime = Time.fixedDeltaTime;
            Application.loadedLevel = 0; Application.isLoadingLevel = false;
            Input.Clear(); GUI.Clear(); WWW.pending.Clear();
        }

        /// <summary>Loads a scene now, as the player does with the first scene.</summary>
        public static void Start(int index)
        {
            Application.LoadLevel(index);
            Load();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / Time.fixedDeltaTime);
            for (int i = 0; i < frames && !quit; i++) Step();
        }

        /// <summary>One frame: Start, FixedUpdate (unless time is stopped), Update, LateUpdate, coroutines, OnGUI.</summary>
        public static void Step()
        {
            WWW.WaitAll();
            frame++;
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Live()) if (!b.started) { b.started = true; Send(b, "Start"); }
            if (Time.timeScale > 0)
            {
                // FixedUpdate runs exactly once a frame here, with the same step every frame,
                // while Unity may run it zero or several times a frame.
                Send("FixedUpdate");
                foreach (GameObject o in objects.ToArray())
                {
                    Rigidbody body = o.GetComponent<Rigidbody>();
                    if (body != null && !o.destroyed) o.transform.position += body.velocity * Time.deltaTime;
                }
            }
            Send("Update");
            Send("LateUpdate");
            // Coroutines resume here, after LateUpdate, while Unity resumes yields of null and
            // WaitForSeconds after Update and before LateUpdate.
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && !c.owner.destroyed && c.lastFrame < frame && c.Ready()) c.Next();
                if (c.done || c.owner.destroyed) coroutines.Remove(c);
            }
            GUI.BeginFrame();
            // OnGUI is called once a frame here, while Unity calls it once or more a frame, for
            // each GUI event.
            Send("OnGUI");
            GUI.EndFrame();
            Input.EndFrame();
            objects.RemoveAll(o => o.destroyed);
            if (pendingLevel >= 0) Load();
            PlayerPrefs.Flush();
        }

        static void Load()
        {
            foreach (GameObject o in objects) if (!o.keep) Object.Destroy(o);
            objects.RemoveAll(o => o.destroyed);
            Application.loadedLevel = pendingLevel;
            pendingLevel = -1;
            Application.isLoadingLevel = false;
            Print("scene " + Application.loadedLevel + " \"" + scenes[Application.loadedLevel].Key + "\" loaded");
            // As in a scene file, every object and field is set before any Awake runs.
            waitingAwake = new List<MonoBehaviour>();
            scenes[Application.loadedLevel].Value();
            List<MonoBehaviour> awake = waitingAwake;
            waitingAwake = null;
            foreach (MonoBehaviour b in awake) Send(b, "Awake");
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (waitingAwake != null) waitingAwake.Add(b); else Send(b, "Awake");
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return objects.ToArray().Where(o => !o.destroyed).SelectMany(o => o.components.ToArray()).OfType<MonoBehaviour>();
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour b in Live()) if (b.started && b.enabled && !b.destroyed) Send(b, message);
        }

        /// <summary>Calls the script's method of that name, with the arguments where it takes them; an exception is printed, as the engine logs it.</summary>
        internal static void Send(Component target, string message, params object[] args)
        {
            MethodInfo method = Message(target.GetType(), message);
            if (method == null) return;
            try { method.Invoke(target, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e)
            {
                Print(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + target.GetType().Name + "." + message + ")");
            }
        }

        internal static MethodInfo Message(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo found;
            if (messages.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return messages[key] = found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            c.Next();
            return c;
        }

        static string lastPrinted;
        static int lastPrintedFrame;

        /// <summary>Prints a line of the screen, with the game's time; a line printed again frame after frame is printed once.</summary>
        public static void Print(string line)
        {
            bool again = line == lastPrinted && frame - lastPrintedFrame <= 1;
            lastPrinted = line;
            lastPrintedFrame = frame;
            if (again) return;
            line = string.Format("[{0,7:0.00}] {1}", Time.time, line);
            Lines.Add(line);
            Console.WriteLine(line);
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitingOn;
        internal int lastFrame;
        internal float until;
        internal bool done;

        internal bool Ready()
        {
            if (waitingOn is WaitForSeconds) return Time.time >= until;
            if (waitingOn is WWW) return ((WWW)waitingOn).isDone;
            if (waitingOn is Coroutine) return ((Coroutine)waitingOn).done;
            return true;
        }

        internal void Next()
        {
            lastFrame = Engine.frame;
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Engine.Print(e.GetType().Name + ": " + e.Message + " (" + owner.GetType().Name + " coroutine)"); more = false; }
            if (!more) { done = true; return; }
            waitingOn = routine.Current;
            if (waitingOn is WaitForSeconds) until = Time.time + ((WaitForSeconds)waitingOn).seconds;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime = 0.02f;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static int loadedLevel;
        public static bool isLoadingLevel;

        public static void LoadLevel(int index) { Engine.pendingLevel = index; isLoadingLevel = true; }
        public static void LoadLevel(string name) { LoadLevel(Engine.SceneIndex(name)); }

        /// <summary>A call to a function of the web page that holds the player.</summary>
        public static void ExternalCall(string functionName, params object[] args)
        {
            // The call is only printed here, while Unity's web player runs the page's function.
            Engine.Print("page: " + functionName + "(" + string.Join(", ", args.Select(a => a is string ? "\"" + a + "\"" : a)) + ")");
        }

        public static void OpenURL(string url) { Engine.Print("open " + url); }
        /// <summary>
        /// Quit only prints here and makes Run stop, while Unity closes the player.
        /// </summary>
        public static void Quit() { Engine.Print("quit"); Engine.quit = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
        public static bool showCursor = true;
    }

    public static class SystemInfo
    {
        public static string graphicsDeviceName = "stand-in screen";
        public static int graphicsShaderLevel = 30;
    }

    /// <summary>Buttons, axes and the mouse, as the host sets them between frames.</summary>
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static bool clicked;
        public static Vector3 mousePosition;

        public static void SetButton(string name, bool down) { if (down) held.Add(name); else held.Remove(name); }
        public static void SetAxis(string name, float value) { axes[name] = value; }

        /// <summary>A click at x, y in screen pixels from the top left, as GUI rectangles count them.</summary>
        public static void Click(float x, float y) { mousePosition = new Vector3(x, Screen.height - y, 0); clicked = true; }

        public static bool GetButton(string name) { return held.Contains(name); }
        public static bool GetButtonDown(string name) { return held.Contains(name) && !before.Contains(name); }
        public static bool GetButtonUp(string name) { return !held.Contains(name) && before.Contains(name); }
        public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
        /// <summary>
        /// Only button 0 is seen here, and only in the frame that follows a Click, while Unity
        /// reports each mouse button.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && clicked; }

        internal static void EndFrame() { before.Clear(); before.UnionWith(held); clicked = false; }
        internal static void Clear() { held.Clear(); before.Clear(); axes.Clear(); clicked = false; }
    }
}
