// Stand-in only: the frame loop the Player and the tests drive (fixed 1/60 s of simulated time),
// coroutines, messages by name through reflection, and the asset table that the Player fills.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get { return isDone ? 1f : 0f; } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        readonly IEnumerator first;
        object wait;
        int readyFrame;
        float readyTime;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            first = routine;
            stack.Push(routine);
        }

        internal bool Runs(IEnumerator routine) { return ReferenceEquals(first, routine) || stack.Contains(routine); }

        internal void Stop()
        {
            done = true;
            lock (owner.coroutines) owner.coroutines.Remove(this);
        }

        /// <summary>True when the coroutine may go on in this phase of the frame.</summary>
        internal bool Ready(bool endOfFrame)
        {
            if (done) return false;
            if (wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (wait is WaitForSeconds) return StandIn.Frames.time >= readyTime;
            if (wait is Coroutine c) return c.done;
            if (wait is AsyncOperation op) return op.isDone;
            return StandIn.Frames.frameCount >= readyFrame;
        }

        internal void Advance()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0) { Stop(); return; }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested) { stack.Push(nested); continue; }
                wait = current;
                readyFrame = StandIn.Frames.frameCount + 1;
                if (current is WaitForSeconds w) readyTime = StandIn.Frames.time + w.seconds;
                return;
            }
        }
    }

    namespace StandIn
    {
        /// <summary>The frame loop: Start, Update, coroutines, LateUpdate, the canvas rebuild, end of frame, destroys.</summary>
        public static class Frames
        {
            public const float Step = 1f / 60f;
            static readonly List<Behaviour> behaviours = new List<Behaviour>();
            static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
            static readonly Queue<Action> beforeFrame = new Queue<Action>();
            static readonly List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();

            public static int frameCount { get; private set; }
            public static float time { get; private set; }

            /// <summary>Held while a frame runs. The Java side's callbacks (AndroidJavaProxy.Invoke) take it, so a
            /// reply from the host's thread lands between frames, as on a device, where it takes longer than a frame.
            /// Tests hold it while they give input (a click), which on a device comes within a frame.</summary>
            public static readonly object Gate = new object();

            internal static void Register(Behaviour b) { lock (behaviours) behaviours.Add(b); }

            internal static void ScheduleDestroy(Object obj, float delay)
            {
                lock (destroys) destroys.Add(new KeyValuePair<Object, float>(obj, time + delay));
            }

            /// <summary>Work to run after Update once delay seconds of simulated time have passed (animation events).</summary>
            internal static void After(float delay, Action action)
            {
                lock (timers) timers.Add(new KeyValuePair<float, Action>(time + delay, action));
            }

            static void RunTimers()
            {
                KeyValuePair<float, Action>[] due;
                lock (timers)
                {
                    due = timers.Where(t => t.Key <= time + 1e-4f).ToArray();
                    timers.RemoveAll(t => t.Key <= time + 1e-4f);
                }
                foreach (KeyValuePair<float, Action> t in due) t.Value();
            }

            /// <summary>Work to do at the start of the next frame (scene loads).</summary>
            internal static void AtNextFrame(Action action) { lock (beforeFrame) beforeFrame.Enqueue(action); }

            /// <summary>Destroys the scene's objects, as a scene load does (DontDestroyOnLoad ones stay), and forgets the loaded scenes
            /// (and that the player quit).</summary>
            public static void ClearScene() { HasQuit = false; SceneManagement.SceneManager.Clear(); }

            static bool quitAsked;

            /// <summary>True once Application.Quit has ended the player; the Player then stops.</summary>
            public static bool HasQuit { get; private set; }

            /// <summary>Application.Quit: the player ends at the end of this frame.</summary>
            internal static void Quit() { quitAsked = true; }

            /// <summary>
            /// As Unity quits: OnApplicationQuit to every live behaviour, then the scenes' objects are destroyed
            /// (OnDisable, OnDestroy). The DontDestroyOnLoad ones stay, as ClearScene keeps them: the tests' next
            /// start runs in this process, whose statics still hold them.
            /// </summary>
            static void EndPlayer()
            {
                quitAsked = false;
                foreach (Behaviour b in Live()) if (!b.destroyed) Messages.Call(b, "OnApplicationQuit", null, false);
                SceneManagement.SceneManager.Clear();
                HasQuit = true;
            }

            /// <summary>Runs n frames.</summary>
            public static void Run(int n = 1)
            {
                for (int i = 0; i < n; i++) RunFrame();
            }

            /// <summary>Runs simulated seconds.</summary>
            public static void RunSeconds(float seconds) { Run(Mathf.CeilToInt(seconds / Step)); }

            /// <summary>Runs frames until the condition holds, at most maxFrames; waits a little wall-clock
            /// time on frames where it does not, so replies from the host's threads can arrive.</summary>
            public static bool RunUntil(Func<bool> condition, int maxFrames = 600)
            {
                for (int i = 0; i < maxFrames; i++)
                {
                    if (condition()) return true;
                    RunFrame();
                    if (i % 10 == 9) System.Threading.Thread.Sleep(1);
                }
                return condition();
            }

            static Behaviour[] Live()
            {
                lock (behaviours)
                {
                    behaviours.RemoveAll(b => b.destroyed);
                    return behaviours.Where(b => b.enabledActive).ToArray();
                }
            }

            static void RunFrame()
            {
                lock (Gate) RunFrameNow();
            }

            static void RunFrameNow()
            {
                frameCount++;
                time += Step;
                while (true)
                {
                    Action a;
                    lock (beforeFrame) { if (beforeFrame.Count == 0) break; a = beforeFrame.Dequeue(); }
                    a();
                }
                for (int pass = 0; pass < 10; pass++)
                {
                    Behaviour[] toStart = Live().Where(b => !b.started && b is MonoBehaviour).ToArray();
                    if (toStart.Length == 0) break;
                    foreach (Behaviour b in toStart)
                    {
                        if (b.started || !b.enabledActive) continue;
                        b.started = true;
                        object r = Messages.Invoke(b, "Start", null);
                        if (r is IEnumerator e && b is MonoBehaviour m) m.StartCoroutine(e);
                    }
                }
                Call("Update");
                RunCoroutines(false);
                RunTimers();
                Call("LateUpdate");
                Canvas.ForceUpdateCanvases();
                RunCoroutines(true);
                KeyValuePair<Object, float>[] due;
                lock (destroys)
                {
                    due = destroys.Where(d => d.Value <= time).ToArray();
                    destroys.RemoveAll(d => d.Value <= time);
                }
                foreach (KeyValuePair<Object, float> d in due) d.Key.DestroyNow();
                if (quitAsked) EndPlayer();
            }

            static void Call(string method)
            {
                foreach (Behaviour b in Live())
                {
                    if (b.enabledActive && b.started && !b.destroyed) Messages.Call(b, method, null, false);
                }
            }

            static void RunCoroutines(bool endOfFrame)
            {
                foreach (Behaviour b in Live())
                {
                    if (!(b is MonoBehaviour m)) continue;
                    foreach (Coroutine co in m.CoroutinesNow())
                    {
                        if (co.Ready(endOfFrame)) co.Advance();
                    }
                }
                // Coroutines of a disabled behaviour on an active object go on, as in Unity.
                Behaviour[] all;
                lock (behaviours) all = behaviours.ToArray();
                foreach (Behaviour b in all)
                {
                    if (b.enabledActive || b.destroyed || !(b is MonoBehaviour m) || !b.gameObject.Live) continue;
                    foreach (Coroutine co in m.CoroutinesNow()) if (co.Ready(endOfFrame)) co.Advance();
                }
            }
        }

        /// <summary>Calls engine messages and SendMessage targets by name through reflection.</summary>
        public static class Messages
        {
            static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

            /// <summary>The methods by that name with at most one parameter, those without parameters first
            /// (otherwise in the order found, the type's own before its bases').</summary>
            static MethodInfo[] Find(Type type, string name)
            {
                lock (cache)
                {
                    if (cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
                    List<MethodInfo> list = new List<MethodInfo>();
                    for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    {
                        list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                            .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod));
                    }
                    found = list.OrderBy(m => m.GetParameters().Length).ToArray();
                    cache[(type, name)] = found;
                    return found;
                }
            }

            /// <summary>Calls the method; false when the object has none by that name.</summary>
            internal static bool Call(Behaviour target, string name, object arg, bool withArg)
            {
                MethodInfo[] methods = Find(target.GetType(), name);
                if (methods.Length == 0) return false;
                object r = Invoke(target, methods, arg);
                if (r is IEnumerator e && target is MonoBehaviour m && withArg) m.StartCoroutine(e);
                return true;
            }

            internal static object Invoke(Behaviour target, string name, object arg)
            {
                MethodInfo[] methods = Find(target.GetType(), name);
                return methods.Length == 0 ? null : Invoke(target, methods, arg);
            }

            /// <summary>Without an argument the first method (one without parameters if there is one); with one,
            /// the first whose parameter takes it, else the first without parameters. methods is not empty.</summary>
            static object Invoke(Behaviour target, MethodInfo[] methods, object arg)
            {
                MethodInfo m = arg == null ? methods[0]
                    : methods.FirstOrDefault(x => { ParameterInfo[] p = x.GetParameters(); return p.Length == 1 && p[0].ParameterType.IsInstanceOfType(arg); })
                      ?? methods.FirstOrDefault(x => x.GetParameters().Length == 0);
                if (m == null) return null;
                ParameterInfo[] ps = m.GetParameters();
                object[] args = ps.Length == 0 ? Array.Empty<object>() : new[] { arg };
                if (args.Length == 1 && arg == null && ps[0].ParameterType.IsValueType)
                    args[0] = Activator.CreateInstance(ps[0].ParameterType);
                try
                {
                    return m.Invoke(target, args);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException);
                    return null;
                }
            }
        }

        /// <summary>The asset table: scenes and assets by name, as the Player registers them.</summary>
        public static class Assets
        {
            static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
            static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
            [ThreadStatic] static int building;
            [ThreadStatic] static int suspended;

            /// <summary>True while a builder makes asset objects (prefabs) that live in no scene.</summary>
            public static bool Building { get { return building > 0 && suspended == 0; } }

            /// <summary>Builds a prefab: its objects get no lifecycle until instantiated.</summary>
            public static GameObject Prefab(string path, Action<GameObject> build)
            {
                building++;
                try
                {
                    GameObject go = new GameObject(System.IO.Path.GetFileName(path));
                    build(go);
                    Add(path, go);
                    return go;
                }
                finally { building--; }
            }

            internal static IDisposable Suspend() { suspended++; return new Resume(); }

            sealed class Resume : IDisposable { public void Dispose() { suspended--; } }

            public static void Add(string path, Object asset)
            {
                if (string.IsNullOrEmpty(asset.name)) asset.name = System.IO.Path.GetFileName(path);
                lock (assets) assets[Key(path)] = asset;
            }

            public static void Scene(string name, Action build) { lock (scenes) scenes[name] = build; }

            internal static Action SceneBuilder(string name)
            {
                lock (scenes) return scenes.TryGetValue(name, out Action a) ? a : null;
            }

            static string Key(string path)
            {
                path = path.Replace('\\', '/').TrimStart('/');
                string ext = System.IO.Path.GetExtension(path);
                return (ext.Length > 0 ? path.Substring(0, path.Length - ext.Length) : path).ToLowerInvariant();
            }

            internal static Object Find(string path, Type type)
            {
                lock (assets)
                {
                    if (path != null && assets.TryGetValue(Key(path), out Object o) && (type == null || type.IsInstanceOfType(o) || o is GameObject))
                    {
                        if (type != null && !type.IsInstanceOfType(o) && o is GameObject g) return typeof(Component).IsAssignableFrom(type) ? g.GetComponent(type) : null;
                        return o;
                    }
                    if (path != null && assets.TryGetValue(Key(System.IO.Path.GetFileName(path)), out o) && (type == null || type.IsInstanceOfType(o))) return o;
                }
                return null;
            }

            internal static Object[] All(string folder, Type type)
            {
                string prefix = Key(folder);
                prefix = prefix.Length == 0 ? "" : prefix + "/";
                lock (assets) return assets.Where(p => p.Key.StartsWith(prefix) && type.IsInstanceOfType(p.Value)).Select(p => p.Value).ToArray();
            }

            /// <summary>Art is never shipped: a blank placeholder of the asked type.</summary>
            internal static Object Placeholder(string path, Type type)
            {
                if (type == typeof(Sprite)) return Sprite.Blank(path);
                if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(2, 2) { name = System.IO.Path.GetFileName(path) };
                if (type == typeof(AudioClip)) return new AudioClip { name = System.IO.Path.GetFileName(path) };
                if (type == typeof(Material)) return new Material((Shader)null) { name = System.IO.Path.GetFileName(path) };
                if (type == typeof(Font)) return new Font { name = System.IO.Path.GetFileName(path) };
                return null;
            }
        }
    }
}
