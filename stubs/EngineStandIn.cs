// Stand-in for the Unity engine's player loop and services (Time, Invoke, coroutines, Destroy,
// Debug, Random, PlayerPrefs, Application, Screen). EngineStandIn is not a Unity API: the host
// (the example or a test) calls RunFrame to run one frame and Reset to clear the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineStandIn
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        static readonly List<CoroutineRun> coroutines = new List<CoroutineRun>();
        static readonly List<(Object obj, double at)> pendingDestroys = new List<(Object, double)>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static double time;
        internal static float deltaTime;
        internal static int frameCount;
        const double Epsilon = 1e-5;

        /// <summary>URLs passed to Application.OpenURL, in order.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();
        /// <summary>Scenes asked for by Application.LoadLevel/LoadLevelAsync and SceneManager.LoadScene.</summary>
        public static readonly List<string> LoadedScenes = new List<string>();
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested;
        /// <summary>The loaded scene's index (Application.loadedLevel): set by the host that builds the scene, and by LoadLevel.</summary>
        public static int LoadedLevel;
        /// <summary>Exceptions thrown by scripts during frames (Unity logs them and goes on).</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Runs one frame of the given seconds: Start, Update, Invoke, coroutines, physics, destroys.</summary>
        public static void RunFrame(float seconds)
        {
            frameCount++;
            deltaTime = seconds * Time.timeScale;
            time += deltaTime;
            foreach (var mb in LiveBehaviours().Where(m => !m.started))
            {
                if (!mb.live) continue;
                mb.started = true;
                if (Call(mb, "Start", null) is IEnumerator routine) StartCoroutine(mb, routine);
            }
            foreach (var mb in LiveBehaviours())
                if (mb.live && mb.started) Call(mb, "Update", null);
            foreach (var call in invokes.ToArray())
            {
                if (call.due > time + Epsilon || !invokes.Contains(call)) continue;
                if (call.rate < 0) invokes.Remove(call); else call.due += call.rate;
                if (!call.target.destroyed) Call(call.target, call.method, null);
            }
            foreach (var run in coroutines.ToArray())
            {
                if (!coroutines.Contains(run)) continue;
                if (run.resumeAt.HasValue ? run.resumeAt.Value <= time + Epsilon : run.frame < frameCount) Step(run);
            }
            foreach (var c in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToArray())
                if (!(c is Behaviour b) || b.enabledValue) c.Tick(deltaTime);
            foreach (var load in loads) load.Advance();
            foreach (var d in pendingDestroys.ToArray())
                if (d.at <= time + Epsilon) { pendingDestroys.Remove(d); DestroyNow(d.obj); }
        }

        /// <summary>Clears the scene, time, prefs, records and the ads stand-in.</summary>
        public static void Reset()
        {
            objects.Clear(); invokes.Clear(); coroutines.Clear(); pendingDestroys.Clear(); loads.Clear();
            time = 0; deltaTime = 0; frameCount = 0; Time.timeScale = 1f;
            OpenedUrls.Clear(); LoadedScenes.Clear(); QuitRequested = false; Errors.Clear(); LoadedLevel = 0;
            PlayerPrefs.DeleteAll();
            // The generator is reseeded with 0, so every run draws the same numbers. Unity's
            // generator starts from a seed that differs between runs.
            Random.InitState(0);
            Advertisements.Advertisement.ResetStandIn();
            EventSystems.EventSystem.current = null;
        }

        static IEnumerable<MonoBehaviour> LiveBehaviours()
        {
            return objects.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => m.live).ToArray();
        }

        // Awake on the first activation, OnEnable/OnDisable as the behaviour turns on and off.
        internal static void Refresh(GameObject go)
        {
            foreach (var c in go.components.ToArray())
                if (c is Behaviour b) RefreshBehaviour(b);
            foreach (var child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        internal static void RefreshBehaviour(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || mb.destroyed) return;
            if (!mb.awoken && mb.gameObject.activeInHierarchy)
            {
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
            bool on = !mb.destroyed && mb.enabledValue && mb.gameObject.activeInHierarchy;
            if (on && !mb.live) { mb.live = true; Call(mb, "OnEnable", null); }
            else if (!on && mb.live) { mb.live = false; Call(mb, "OnDisable", null); }
            if (!mb.gameObject.activeInHierarchy) coroutines.RemoveAll(r => r.owner == mb);
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

        static MethodInfo FindMethod(Type type, string name, int maxArgs)
        {
            var key = (type, name, maxArgs);
            if (methodCache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= maxArgs)
                    .OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
            return methodCache[key] = found;
        }

        // Calls a script method by name (private too); an exception is logged and kept, as Unity does.
        static object Call(MonoBehaviour target, string name, object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), name, args == null ? 0 : args.Length);
            if (m == null) return null;
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        internal static bool Deliver(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (FindMethod(mb.GetType(), name, 1) == null) continue;
                received = true;
                Call(mb, name, new[] { value });
            }
            return received;
        }

        internal sealed class InvokeCall
        {
            internal MonoBehaviour target;
            internal string method;
            internal double due;
            internal float rate;
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float delay, float rate)
        {
            invokes.Add(new InvokeCall { target = target, method = method, due = time + delay, rate = rate });
        }

        sealed class CoroutineRun
        {
            internal MonoBehaviour owner;
            internal IEnumerator routine;
            internal double? resumeAt;
            internal int frame;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var run = new CoroutineRun { owner = owner, routine = routine };
            coroutines.Add(run);
            Step(run);
            return new Coroutine();
        }

        // Runs a coroutine to its next yield: null or a number waits a frame, WaitForSeconds waits scaled time.
        static void Step(CoroutineRun run)
        {
            bool more;
            try
            {
                more = run.routine.MoveNext();
            }
            catch (Exception e)
            {
                Errors.Add(e);
                Debug.LogError(e);
                more = false;
            }
            if (!more) { coroutines.Remove(run); return; }
            run.frame = frameCount;
            // Anything yielded other than WaitForSeconds, including a Coroutine or an
            // AsyncOperation, resumes on the next frame here. Unity would wait for that coroutine
            // to finish or that load to complete.
            run.resumeAt = run.routine.Current is WaitForSeconds wait ? time + wait.seconds : (double?)null;
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (!Object.IsNull(obj)) pendingDestroys.Add((obj, time + delay));
        }

        static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToArray()) DestroyComponent(c);
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                // A destroyed behaviour gets OnDisable here but never OnDestroy. Unity calls
                // OnDestroy on a destroyed behaviour that had been awoken.
                if (mb.live) { mb.live = false; Call(mb, "OnDisable", null); }
                invokes.RemoveAll(i => i.target == mb);
                coroutines.RemoveAll(r => r.owner == mb);
            }
            c.destroyed = true;
        }
    }

    public sealed class Coroutine { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float time { get { return (float)EngineStandIn.time; } }
        public static float deltaTime { get { return EngineStandIn.deltaTime; } }
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public sealed class Logger { public bool logEnabled = true; }
        public static readonly Logger unityLogger = new Logger();
        public static void Log(object message) { if (unityLogger.logEnabled) Console.WriteLine(message); }
        public static void LogError(object message) { if (unityLogger.logEnabled) Console.WriteLine("Error: " + message); }
    }

    public static class Random
    {
        static System.Random generator = new System.Random(0);
        public static void InitState(int seed) { generator = new System.Random(seed); }
        /// <summary>The maximum is left out, as in Unity (unless it equals the minimum).</summary>
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
        /// <summary>The maximum is left out: NextDouble never reaches 1.</summary>
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Application
    {
        public static int loadedLevel { get { return EngineStandIn.LoadedLevel; } }
        /// <summary>
        /// The URL is only recorded and logged; no browser is opened.
        /// </summary>
        public static void OpenURL(string url) { EngineStandIn.OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
        /// <summary>
        /// Quit only sets the flag and frames keep running, whereas a Unity player would close.
        /// </summary>
        public static void Quit() { EngineStandIn.QuitRequested = true; Debug.Log("Quit"); }
        /// <summary>
        /// Only the index and the record change: no objects are destroyed or built. Unity would
        /// replace the current scene with the loaded one.
        /// </summary>
        public static void LoadLevel(int index) { EngineStandIn.LoadedLevel = index; EngineStandIn.LoadedScenes.Add(index.ToString()); }
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            // The name is only recorded. When the operation reports done, loadedLevel is unchanged
            // and no scene has replaced the current one, unlike Unity.
            EngineStandIn.LoadedScenes.Add(levelName);
            var load = new AsyncOperation();
            EngineStandIn.loads.Add(load);
            return load;
        }
    }

    /// <summary>Progress rises by 0.1 a frame to 0.9, then the load is done (there are no scene files).</summary>
    public class AsyncOperation
    {
        public bool isDone { get; private set; }
        public float progress { get; private set; }
        internal void Advance()
        {
            if (isDone) return;
            if (progress >= 0.9f - 1e-4f) { progress = 1f; isDone = true; }
            else progress = Math.Min(0.9f, progress + 0.1f);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// This is a plain field here: setting it does not change whether the device sleeps, as it
        /// does in Unity.
        /// </summary>
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }
}
