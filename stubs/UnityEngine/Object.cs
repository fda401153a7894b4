// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour.
// Destroyed objects compare equal to null, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int instanceId = ++nextId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value ?? ""; } }
        public HideFlags hideFlags;

        public int GetInstanceID() { return instanceId; }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && destroyed); }
        public override int GetHashCode() { return instanceId; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, null, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, position, rotation); }
        public static Object Instantiate(Object original) { return Cloner.Clone(original, null, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, null, position, rotation); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) EngineLoop.ScheduleDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) EngineLoop.DestroyNow(obj); }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyImmediate(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroy = true;
        }
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (go is T g) return g;
                foreach (Component c in go.components) if (c is T t) return t;
            }
            return null;
        }
    }

    [Flags]
    public enum HideFlags { None = 0, HideInHierarchy = 1, DontSave = 52, HideAndDontSave = 61 }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool isAsset;
        internal bool dontDestroy;
        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] types) : this(name, false)
        {
            foreach (Type t in types) AddComponent(t);
        }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            components.Add(new Transform { gameObjectRef = this });
            if (!asset) EngineLoop.Register(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get
            {
                if (isAsset || destroyed) return false;
                for (Transform t = transform; t != null; t = t.parent)
                    if (!t.gameObject.activeSelfFlag) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            List<MonoBehaviour> before = EngineLoop.ActiveBehavioursUnder(this);
            activeSelfFlag = value;
            EngineLoop.ActivationChanged(this, before);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && GetComponent(req) == null) AddComponent(req);
            Component c = AddComponentNoAwake(type);
            if (c is MonoBehaviour mb && activeInHierarchy) EngineLoop.Wake(mb);
            return c;
        }
        internal Component AddComponentNoAwake(Type type)
        {
            if (type == typeof(Transform)) return transform;
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectRef = this;
            components.Add(c);
            if (c is MonoBehaviour mb && !isAsset) EngineLoop.Track(mb);
            return c;
        }

        public T GetComponent<T>() { foreach (Component c in components) if (!c.destroyed && c is T t) return t; return default(T); }
        public Component GetComponent(Type type) { foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c; return null; }
        public Component GetComponent(string type) { foreach (Component c in components) if (!c.destroyed && c.GetType().Name == type) return c; return null; }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
        public Component[] GetComponents(Type type) { return components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }
        public Component GetComponentInChildren(Type type) { return GetComponentsInChildren(type, false).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(transform, includeInactive, list);
            return list.ToArray();
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            return GetComponentsInChildren<Component>(includeInactive).Where(type.IsInstanceOfType).ToArray();
        }
        static void Collect<T>(Transform t, bool includeInactive, List<T> list)
        {
            GameObject go = t.gameObject;
            if (!includeInactive && !go.activeSelfFlag) return;
            foreach (Component c in go.components) if (!c.destroyed && c is T x) list.Add(x);
            foreach (Transform child in t.children.ToArray()) Collect(child, includeInactive, list);
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public bool CompareTag(string t) { return tag == t; }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool found = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) found |= Messaging.Call(c, methodName, value);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            foreach (MonoBehaviour mb in GetComponentsInChildren<MonoBehaviour>(false))
                Messaging.Call(mb, methodName, value);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in EngineLoop.SceneObjects())
                if (go.activeInHierarchy && go.transform.parent == null)
                {
                    if (go.name == name) return go;
                    if (name.StartsWith(go.name + "/"))
                    {
                        Transform t = go.transform.Find(name.Substring(go.name.Length + 1));
                        if (t != null) return t.gameObject;
                    }
                }
            foreach (GameObject go in EngineLoop.SceneObjects())
                if (go.activeInHierarchy && go.name == name) return go;
            return null;
        }
        public static GameObject FindWithTag(string tag) { return EngineLoop.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag); }
    }

    public class Component : Object
    {
        internal GameObject gameObjectRef;
        public GameObject gameObject { get { return gameObjectRef; } }
        public Transform transform { get { return gameObjectRef?.transform; } }
        public override string name { get { return gameObjectRef != null ? gameObjectRef.name : base.name; } set { if (gameObjectRef != null) gameObjectRef.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        public bool CompareTag(string t) { return gameObject.CompareTag(t); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
        public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.BroadcastMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;
        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb) EngineLoop.EnabledChanged(mb);
            }
        }
        public bool isActiveAndEnabled { get { return enabledFlag && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnableCalled;
        public bool useGUILayout = true;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(System.Collections.IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Messaging.Find(GetType(), methodName, value != null);
            object r = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
            return StartCoroutine((System.Collections.IEnumerator)r);
        }
        public void StopCoroutine(Coroutine routine) { EngineLoop.StopCoroutine(this, routine); }
        public void StopCoroutine(System.Collections.IEnumerator routine) { EngineLoop.StopCoroutine(this, routine); }
        public void StopCoroutine(string methodName) { EngineLoop.StopCoroutine(this, methodName); }
        public void StopAllCoroutines() { EngineLoop.StopAllCoroutines(this); }

        public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { EngineLoop.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { EngineLoop.CancelInvoke(this, methodName); }
        public bool IsInvoking(string methodName) { return EngineLoop.IsInvoking(this, methodName); }
        public bool IsInvoking() { return EngineLoop.IsInvoking(this, null); }
    }

    static class Messaging
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static MethodInfo Find(Type type, string name, bool withArg)
        {
            MethodInfo best = null;
            for (Type t = type; t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(All | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n > 1) continue;
                    if (best == null || (withArg ? n == 1 : n == 0)) best = m;
                }
            return best;
        }

        internal static bool Call(object target, string name, object value)
        {
            MethodInfo m = Find(target.GetType(), name, value != null);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                object v = value;
                if (v == null && ps[0].HasDefaultValue) v = ps[0].DefaultValue;
                else if (v != null && !ps[0].ParameterType.IsInstanceOfType(v)) v = Convert.ChangeType(v, ps[0].ParameterType);
                args = new[] { v };
            }
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }
    }
}
