// Stand-in for Unity's Resources, TextAsset, AssetBundle and Instantiate. Assets/Resources/<path>.prefab is a text
// prefab (line 1: the root's component classes; then `field = value` lines); other files load as TextAsset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset(byte[] data) { this.data = data ?? new byte[0]; }
        public string text { get { return System.Text.Encoding.UTF8.GetString(data); } }
        public byte[] bytes { get { return data; } }
        public override string ToString() { return text; }
    }

    public class AssetBundle : Object
    {
        public Object mainAsset;

        /// <summary>A bundle made from a resource path (a prefab or text file under Assets/Resources).</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            Object main = Resources.Load(path);
            if (main == null) return null;
            return new AssetBundle { mainAsset = main, name = path };
        }
        /// <summary>
        /// The argument is ignored and only the bundle itself is marked destroyed, so mainAsset and
        /// anything made from it stay alive. In Unity, passing true also destroys the objects
        /// loaded from the bundle.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        internal static void ClearCache() { cache.Clear(); }

        /// <summary>
        /// This loads whatever file comes first for the path and then casts it, giving null if that
        /// file is of another type. Unity instead picks an asset at that path that matches T.
        /// </summary>
        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
        public static Object Load(string path)
        {
            if (cache.TryGetValue(path, out Object hit) && hit != null) return hit;
            // Only the single Resources folder directly under Application.dataPath is searched,
            // whereas Unity looks through every folder named Resources in the project.
            string full = Path.Combine(Application.dataPath, "Resources", path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            string file = Directory.GetFiles(dir, Path.GetFileName(full) + ".*").OrderBy(f => f).FirstOrDefault();
            if (file == null) return null;
            Object o = file.EndsWith(".prefab") ? PrefabReader.Read(file) : new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) };
            cache[path] = o;
            return o;
        }
        /// <summary>
        /// Nothing is unloaded and the cache keeps every loaded asset, whereas Unity frees assets
        /// that are no longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    static class TypeFinder
    {
        static readonly Dictionary<string, Type> found = new Dictionary<string, Type>();
        internal static Type Find(string name)
        {
            if (found.TryGetValue(name, out Type t)) return t;
            t = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => new[] { a.GetType(name, false), a.GetType("UnityEngine." + name, false) })
                .FirstOrDefault(x => x != null && typeof(Component).IsAssignableFrom(x));
            return found[name] = t;
        }
    }

    /// <summary>
    /// Reads the plain-text prefab format into an asset object (not in the scene until instantiated). A field of
    /// an abstract component type gets its child from `field = <component class>`; `field = <path>` of an object
    /// inside the prefab makes the field share that object instead of its own child.
    /// </summary>
    static class PrefabReader
    {
        const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public;
        static readonly Assembly EngineAssembly = typeof(Object).Assembly;

        internal static GameObject Read(string file)
        {
            string[] lines = File.ReadAllLines(file);
            GameObject root = new GameObject(Path.GetFileNameWithoutExtension(file), true);
            List<Type> path = new List<Type>();
            foreach (string typeName in lines[0].Split(new[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Type t = TypeFinder.Find(typeName) ?? throw new Exception("prefab " + file + ": no component class " + typeName);
                Fill(root.AddComponentNoAwake(t), path);
            }
            foreach (string raw in lines.Skip(1))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("//")) continue;
                int eq = line.IndexOf('=');
                Assign(root, line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim(), file);
            }
            return root;
        }

        static bool IsGameType(Type t) { return t.Assembly != EngineAssembly && !t.Assembly.GetName().Name.StartsWith("Plugins"); }

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            return t.GetFields(Inst).Where(f => !f.IsInitOnly && !f.IsDefined(typeof(HideInInspector), true) && !f.IsDefined(typeof(NonSerializedAttribute), true));
        }

        static bool IsObjectField(Type t)
        {
            return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
        }

        static void Fill(Component c, List<Type> path)
        {
            Type type = c.GetType();
            if (!IsGameType(type)) return;
            path.Add(type);
            foreach (FieldInfo f in Fields(type))
            {
                Type ft = f.FieldType;
                if (ft == typeof(string)) { if (f.GetValue(c) == null) f.SetValue(c, ""); continue; }
                if (ft.IsArray && f.GetValue(c) == null) { f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0)); continue; }
                if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(c) == null) { f.SetValue(c, Activator.CreateInstance(ft)); continue; }
                if (!IsObjectField(ft) || path.Contains(ft) || f.GetValue(c) as Object != null) continue;
                f.SetValue(c, MakeChild(c.gameObject, f.Name, ft, path));
            }
            path.RemoveAt(path.Count - 1);
        }

        static Object MakeChild(GameObject parent, string name, Type type, List<Type> path)
        {
            GameObject child = new GameObject(name, true);
            child.transform.SetParent(parent.transform, false);
            if (type == typeof(GameObject)) return child;
            if (type == typeof(Transform)) return child.transform;
            Component comp = child.AddComponentNoAwake(type);
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (rc.m_Type0 != null && child.GetComponent(rc.m_Type0) == null) child.AddComponentNoAwake(rc.m_Type0);
            Fill(comp, path);
            return comp;
        }

        static void Assign(GameObject root, string target, string value, string file)
        {
            string[] parts = target.Split('.');
            object owner = null;
            FieldInfo field = null;
            foreach (Component c in root.components)
                if ((field = c.GetType().GetField(parts[0], Inst)) != null) { owner = c; break; }
            for (int i = 1; i < parts.Length && field != null; i++)
            {
                owner = field.GetValue(owner);
                field = owner?.GetType().GetField(parts[i], Inst);
            }
            if (field == null) throw new Exception("prefab " + file + ": no field " + target);
            Type ft = field.FieldType;
            Type elem = ft.IsArray ? ft.GetElementType() : ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) ? ft.GetGenericArguments()[0] : null;
            GameObject holder = (owner as Component)?.gameObject ?? root;
            if (elem != null && int.TryParse(value, out int count))
            {
                IList list = ft.IsArray ? (IList)Array.CreateInstance(elem, count) : (IList)Activator.CreateInstance(ft);
                for (int i = 0; i < count; i++)
                {
                    object item = IsObjectField(elem) || elem == typeof(Transform) ? MakeChild(holder, field.Name + i, elem, root.components.Select(c => c.GetType()).ToList()) : Activator.CreateInstance(elem);
                    if (ft.IsArray) list[i] = item; else list.Add(item);
                }
                field.SetValue(owner, list);
            }
            else if (ft.IsAbstract && TypeFinder.Find(value) is Type named && ft.IsAssignableFrom(named))
            {
                field.SetValue(owner, MakeChild(holder, field.Name, named, new List<Type>()));
            }
            else if (typeof(Object).IsAssignableFrom(ft) && root.transform.Find(value) is Transform inside)
            {
                if (field.GetValue(owner) is Object made && made != null) Object.DestroyImmediate(made is Component mc ? mc.gameObject : made);
                field.SetValue(owner, ft == typeof(GameObject) ? inside.gameObject : ft == typeof(Transform) ? (object)inside : inside.GetComponent(ft));
            }
            else if (typeof(Object).IsAssignableFrom(ft))
            {
                GameObject prefab = Resources.Load(value) as GameObject ?? throw new Exception("prefab " + file + ": no prefab " + value);
                field.SetValue(owner, ft == typeof(GameObject) ? prefab : ft == typeof(Transform) ? (object)prefab.transform : prefab.GetComponent(ft));
            }
            else if (ft.IsEnum) field.SetValue(owner, Enum.Parse(ft, value));
            else field.SetValue(owner, Convert.ChangeType(value, ft, System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    /// <summary>Instantiate: copies a whole object tree; references that point inside the tree point at the copy.</summary>
    static class Cloner
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
            // Any Object that is neither a GameObject nor a Component, such as a TextAsset, comes
            // back as the same instance, whereas Unity's Instantiate returns a new copy.
            if (srcRoot == null) return original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(srcRoot, map);
            copy.name = srcRoot.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
            Transform t = copy.transform;
            t.localPosition = srcRoot.transform.localPosition;
            t.localRotation = srcRoot.transform.localRotation;
            t.localScale = srcRoot.transform.localScale;
            if (parent != null) t.SetParent(parent, position.HasValue);
            if (position.HasValue) t.position = position.Value;
            if (rotation.HasValue) t.rotation = rotation.Value;
            if (copy.activeInHierarchy)
                foreach (MonoBehaviour mb in copy.GetComponentsInChildren<MonoBehaviour>(false))
                    if (!mb.destroyed) EngineLoop.Wake(mb);
            return original is GameObject ? copy : map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject dst = new GameObject(src.name, false) { layer = src.layer, tag = src.tag };
            dst.activeSelfFlag = src.activeSelfFlag;
            map[src] = dst;
            map[src.transform] = dst.transform;
            foreach (Component c in src.components)
                if (!(c is Transform) && !c.destroyed) map[c] = dst.AddComponentNoAwake(c.GetType());
            foreach (Transform child in src.transform.children)
            {
                GameObject cc = CopyTree(child.gameObject, map);
                Transform ct = cc.transform;
                ct.parentRef = dst.transform;
                dst.transform.children.Add(ct);
                ct.localPosition = child.localPosition;
                ct.localRotation = child.localRotation;
                ct.localScale = child.localScale;
            }
            return dst;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(All))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), true)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
            if (src is Behaviour b) ((Behaviour)dst).enabled = b.enabled;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (value is Array arr)
            {
                Array copy = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(Remap(arr.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // Values other than Objects, arrays and List<T> are handed back as they are, so a
            // field that holds an instance of a plain class ends up shared between original and
            // clone. Unity's Instantiate gives the clone its own copy of such data.
            return value;
        }
    }
}
