// Stand-in for the Unity player loop: Awake/OnEnable/Start/Update/LateUpdate/OnGUI, coroutines, Invoke and
// deferred Destroy, on a simulated clock of 1/30 s frames. A host calls RunFrame or Run; nothing sleeps.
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
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Func<bool> waiting;
        internal bool done;
    }

    public static class EngineLoop
    {
        /// <summary>
        /// Every frame moves the clock by exactly this step, so game time advances in fixed 1/30 s
        /// steps, unlike Unity, where frame time follows the real frame rate.
        /// </summary>
        public const float FrameTime = 1f / 30f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        internal static string pendingLevel;

        /// <summary>Builds the objects of a scene that Application.LoadLevel asks for (a scene is not a file here).</summary>
        public static Action<string> SceneBuilder;

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
        }

        internal static void Register(GameObject go) { objects.Add(go); }
        internal static void Track(MonoBehaviour mb) { behaviours.Add(mb); }
        internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(o => !o.destroyed).ToArray(); }
        public static IEnumerable<GameObject> AllObjects() { return SceneObjects(); }

        static MethodInfo Method(Type type, string name)
        {
            if (!methodCache.TryGetValue(type, out var map)) methodCache[type] = map = new Dictionary<string, MethodInfo>();
            if (!map.TryGetValue(name, out MethodInfo m))
            {
                m = null;
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                    if (m != null) break;
                }
                map[name] = m;
            }
            return m;
        }

        static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null) return;
            try
            {
                object r = m.Invoke(mb, null);
                if (r is IEnumerator e && (name == "Start" || name == "Awake")) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy && !mb.onEnableCalled)
            {
                mb.onEnableCalled = true;
                Call(mb, "OnEnable");
            }
        }

        internal static List<MonoBehaviour> ActiveBehavioursUnder(GameObject go)
        {
            return go.GetComponentsInChildren<MonoBehaviour>(true).Where(m => m.gameObject.activeInHierarchy).ToList();
        }

        internal static void ActivationChanged(GameObject go, List<MonoBehaviour> before)
        {
            MonoBehaviour[] all = go.GetComponentsInChildren<MonoBehaviour>(true);
            foreach (MonoBehaviour mb in all)
            {
                bool was = before.Contains(mb), now = mb.gameObject.activeInHierarchy;
                if (was && !now)
                {
                    if (mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
                    StopAllCoroutines(mb);
                }
            }
            foreach (MonoBehaviour mb in all)
                if (!before.Contains(mb) && mb.gameObject.activeInHierarchy && !mb.destroyed) Wake(mb);
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (!mb.gameObject.activeInHierarchy) return;
            if (mb.enabled) Wake(mb);
            else if (mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
        }

        // ---------------- coroutines ----------------
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                if (c.stack.Count == 0) { c.done = true; break; }
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.done = true; break; }
                if (!more) { c.stack.Pop(); continue; }
                object y = top.Current;
                if (y == null) { c.waiting = null; return; }
                if (y is WaitForSeconds ws) { float end = Time.time + ws.seconds; c.waiting = () => Time.time < end - 1e-5f; return; }
                if (y is Coroutine other) { c.waiting = () => !other.done; return; }
                if (y is WWW www) { c.waiting = () => !www.isDone; return; }
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                // Any other yielded object, AsyncOperation included, resumes the coroutine on the
                // next frame, unlike Unity, which waits until an AsyncOperation is done.
                c.waiting = null;
                return;
            }
            coroutines.Remove(c);
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (ReferenceEquals(c.owner, owner)) { c.done = true; coroutines.Remove(c); }
        }

        // ---------------- invoke ----------------
        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => ReferenceEquals(i.owner, owner) && (method == null || i.method == method));
        }

        // ---------------- destroy ----------------
        internal static void ScheduleDestroy(Object obj, float t)
        {
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyComponent(c);
                go.transform.destroyed = true;
                if (go.transform.parentRef != null) go.transform.parentRef.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component comp && !(obj is Transform))
            {
                DestroyComponent(comp);
                comp.gameObjectRef.components.Remove(comp);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed || c is Transform) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
                if (mb.awoken) Call(mb, "OnDestroy");
                StopAllCoroutines(mb);
                CancelInvoke(mb, null);
                behaviours.Remove(mb);
            }
            c.destroyed = true;
        }

        // ---------------- the frame ----------------
        static bool Runs(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject != null && mb.gameObject.activeInHierarchy;
        }

        /// <summary>Runs one frame: Start, Update, coroutines, Invoke, LateUpdate, OnGUI, Destroy; then the clock moves on.</summary>
        public static void RunFrame()
        {
            MonoBehaviour[] list = behaviours.ToArray();
            foreach (MonoBehaviour mb in list)
                if (Runs(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
            foreach (MonoBehaviour mb in list)
                if (Runs(mb) && mb.started) Call(mb, "Update");

            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
                if (c.waiting != null && c.waiting()) continue;
                Step(c);
            }

            foreach (Invocation inv in invokes.ToArray())
            {
                if (inv.due > Time.time + 1e-5f || !invokes.Contains(inv)) continue;
                invokes.Remove(inv);
                if (inv.owner == null) continue;
                MethodInfo m = Messaging.Find(inv.owner.GetType(), inv.method, false);
                if (m == null) { Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called."); continue; }
                try { m.Invoke(inv.owner, m.GetParameters().Length == 0 ? null : new object[] { null }); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            }

            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (Runs(mb) && mb.started) Call(mb, "LateUpdate");
            GUI.drawnButtons.Clear();
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (Runs(mb) && mb.started) Call(mb, "OnGUI");

            foreach (var p in pendingDestroy.ToArray())
                if (p.Value <= Time.time + 1e-5f) { pendingDestroy.Remove(p); DestroyNow(p.Key); }

            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                LoadLevelNow(level);
            }
            GUI.clickLabel = null;
            Time.Advance(FrameTime);
        }

        /// <summary>Runs frames for the given span of unscaled game time.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames && !Application.quitRequested; i++) RunFrame();
        }

        static void LoadLevelNow(string level)
        {
            foreach (GameObject go in SceneObjects())
                if (go.transform.parent == null && !go.dontDestroy) DestroyNow(go);
            Application.loadedLevelName = level;
            Application.loadedLevel++;
            SceneBuilder?.Invoke(level);
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (Runs(mb)) Messaging.Call(mb, "OnLevelWasLoaded", Application.loadedLevel);
        }

        /// <summary>Destroys every object and resets the clock (a fresh player).</summary>
        public static void Reset()
        {
            foreach (GameObject go in SceneObjects())
                if (go.transform.parent == null) DestroyNow(go);
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); pendingDestroy.Clear();
            pendingLevel = null;
            Application.quitRequested = false;
            Time.ResetClock();
            // Every reset reseeds Random with the same value, so each fresh player draws the same
            // sequence, where Unity starts from a varying seed.
            Random.InitState(12345);
            Resources.ClearCache();
            PlayerPrefs.Reload();
        }
    }

    public class AsyncOperation : YieldInstruction { }
}
