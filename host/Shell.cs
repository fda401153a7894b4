using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The Unity player's part: it builds the start scene, runs frames and carries out a user's commands
/// (wait, show, click, type, open, put, call, gui, quit), printing what the game logs as it comes.
/// </summary>
public class Shell
{
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    static readonly Assembly GameAssembly = typeof(Main).Assembly;
    static readonly List<GameObject> placed = new List<GameObject>();

    public bool quit;

    public void Start()
    {
        EngineLoop.SceneBuilder = Scenes.Build;
        Scenes.Build(Scenes.START);
        EngineLoop.RunFrame();
    }

    /// <summary>Carries out one command line; returns what it prints (besides the log lines).</summary>
    public string Execute(string line)
    {
        string[] words = Split(line);
        if (words.Length == 0 || words[0].StartsWith("#")) return "";
        switch (words[0])
        {
            case "wait":
                EngineLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return "";
            case "show":
                return Show();
            case "click":
                return Click(words);
            case "type":
                return Type(words);
            case "open":
                return Open(words);
            case "put":
                return Put(words);
            case "call":
                return Call(words);
            case "gui":
                return Gui(words);
            case "quit":
                quit = true;
                return "";
            default:
                return "unknown command: " + words[0];
        }
    }

    static string[] Split(string line)
    {
        List<string> words = new List<string>();
        StringBuilder cur = null;
        bool quoted = false;
        foreach (char c in line.Trim())
        {
            if (c == '"') { quoted = !quoted; cur = cur ?? new StringBuilder(); continue; }
            if (char.IsWhiteSpace(c) && !quoted) { if (cur != null) { words.Add(cur.ToString()); cur = null; } continue; }
            (cur = cur ?? new StringBuilder()).Append(c);
        }
        if (cur != null) words.Add(cur.ToString());
        return words.ToArray();
    }

    // ---------------- show ----------------
    public static string Show()
    {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject root in EngineLoop.AllObjects().Where(g => g.transform.parent == null && g.activeInHierarchy))
            foreach (UIPanelCtrlBase panel in root.GetComponentsInChildren<UIPanelCtrlBase>(false))
            {
                if (panel.transform.parent != null && panel.transform.parent.GetComponentInParent<UIPanelCtrlBase>() != null) continue;
                sb.AppendLine("[" + panel.gameObject.name + "] " + panel.GetType().Name);
                Widgets(panel.transform, panel.transform, sb, false);
            }
        // An item put on screen shows itself and every active object in it, a bare one as `object`.
        foreach (GameObject item in placed.Where(g => g != null && g.activeInHierarchy))
        {
            sb.AppendLine("[" + item.name + "] " + item.GetComponents<Component>().First(IsGameComponent).GetType().Name);
            Describe(null, item.transform, sb, false);
            Widgets(item.transform, item.transform, sb, true);
        }
        return sb.ToString();
    }

    static void Widgets(Transform panel, Transform t, StringBuilder sb, bool bare)
    {
        foreach (Transform child in t)
        {
            if (!child.gameObject.activeSelf) continue;
            Describe(panel, child, sb, bare);
            Widgets(panel, child, sb, bare);
        }
    }

    static void Describe(Transform panel, Transform child, StringBuilder sb, bool bare)
    {
        string path = PathOf(panel, child);
        int shown = sb.Length;
        foreach (Component c in child.GetComponents<Component>())
        {
            string text = c is UILabel l ? "label " + path + ": \"" + l.text + "\""
                : c is UIInput i ? "input " + path + ": \"" + i.value + "\""
                : c is UIToggle tg ? "toggle " + path + ": " + (tg.value ? "on" : "off")
                : c is UIButton b ? "button " + path + ": " + (b.isEnabled ? "enabled" : "disabled")
                : c is UISprite s ? "sprite " + path + ": " + s.spriteName
                : c is ParticleSystem ps ? "effect " + path + ": " + (ps.isPlaying ? "playing" : "stopped")
                : null;
            if (text != null) sb.AppendLine("  " + text);
        }
        if (bare && sb.Length == shown) sb.AppendLine("  object " + path);
    }

    static string PathOf(Transform root, Transform t)
    {
        List<string> parts = new List<string>();
        for (; t != root && t != null; t = t.parent) parts.Insert(0, t.gameObject.name);
        return string.Join("/", parts);
    }

    // ---------------- targets ----------------
    static bool IsGameComponent(Component c) { return c.GetType().Assembly == GameAssembly; }

    static GameObject FindObject(string name)
    {
        GameObject[] all = EngineLoop.AllObjects().Where(g => g.name == name).ToArray();
        return all.FirstOrDefault(g => g.activeInHierarchy) ?? all.FirstOrDefault();
    }

    /// <summary>
    /// Walks `object.field[index].field...`, the first step through the object's first game component; or, from
    /// `@Class.member`, the class's static member.
    /// </summary>
    static object Resolve(string path)
    {
        List<string> steps = new List<string>();
        foreach (string part in path.TrimStart('@').Split('.'))
        {
            int b = part.IndexOf('[');
            steps.Add(b < 0 ? part : part.Substring(0, b));
            for (; b >= 0; b = part.IndexOf('[', b + 1)) steps.Add(part.Substring(b, part.IndexOf(']', b) - b + 1));
        }
        Type owner = null;
        if (path.StartsWith("@")) owner = GameAssembly.GetType(steps[0]) ?? throw new Exception("no class " + steps[0]);
        object cur = owner != null ? null : FindObject(steps[0]) ?? throw new Exception("no object named " + steps[0]);
        for (int i = 1; i < steps.Count; i++)
        {
            string step = steps[i];
            if (cur is GameObject g && !step.StartsWith("["))
                cur = g.GetComponents<Component>().FirstOrDefault(IsGameComponent) ?? throw new Exception(g.name + " has no game component");
            if (step.StartsWith("["))
            {
                int index = int.Parse(step.Trim('[', ']'));
                cur = cur is GameObject gg ? gg.transform.GetChild(index).gameObject : ((IList)cur)[index];
                continue;
            }
            cur = Member(cur, step, i == 1 ? owner : null);
        }
        return cur;
    }

    /// <summary>An instance member of the target, or with a type given its static member.</summary>
    static object Member(object target, string name, Type type = null)
    {
        for (Type t = type ?? target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, Members | BindingFlags.DeclaredOnly);
            if (f != null) return f.GetValue(target);
            PropertyInfo p = t.GetProperty(name, Members | BindingFlags.DeclaredOnly);
            if (p != null) return p.GetValue(target);
        }
        throw new Exception(target.GetType().Name + " has no member " + name);
    }

    static object Receiver(object target, string method)
    {
        if (target is GameObject go)
        {
            Component[] comps = go.GetComponents<Component>();
            return comps.FirstOrDefault(c => IsGameComponent(c) && FindMethods(c.GetType(), method).Any())
                ?? comps.FirstOrDefault(c => FindMethods(c.GetType(), method).Any())
                ?? throw new Exception(go.name + " has no method " + method);
        }
        return target;
    }

    /// <summary>The game's methods of that name, and the public ones of the stand-ins (their others are for tests only).</summary>
    static IEnumerable<MethodInfo> FindMethods(Type type, string name)
    {
        for (Type t = type; t != null; t = t.BaseType)
            foreach (MethodInfo m in t.GetMethods(Members | BindingFlags.DeclaredOnly))
                if (m.Name == name && (m.IsPublic || t.Assembly == GameAssembly)) yield return m;
    }

    static object Invoke(Type type, object target, string method, string[] args)
    {
        foreach (MethodInfo m in FindMethods(type, method))
        {
            ParameterInfo[] ps = m.GetParameters();
            bool isParams = ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute));
            int fixedCount = isParams ? ps.Length - 1 : ps.Length;
            int required = ps.Take(fixedCount).Count(p => !p.HasDefaultValue);
            if (args.Length < required || (!isParams && args.Length > ps.Length)) continue;
            object[] values = new object[ps.Length];
            for (int i = 0; i < fixedCount; i++)
                values[i] = i < args.Length ? Arg(args[i], ps[i].ParameterType) : ps[i].DefaultValue;
            if (isParams)
            {
                Type elem = ps[ps.Length - 1].ParameterType.GetElementType();
                Array rest = Array.CreateInstance(elem, Math.Max(0, args.Length - fixedCount));
                for (int i = fixedCount; i < args.Length; i++) rest.SetValue(Arg(args[i], elem), i - fixedCount);
                values[ps.Length - 1] = rest;
            }
            return m.Invoke(m.IsStatic ? null : target, values);
        }
        throw new Exception(type.Name + " has no method " + method + " taking " + args.Length + " argument(s)");
    }

    /// <summary>
    /// A number, a word, @Class.member[index]... for the value of a static field or property, or for a component
    /// parameter the path of an object (as a button that passes a list row to its handler); `null` passes none where
    /// any value may go.
    /// </summary>
    static object Arg(string word, Type type)
    {
        if (word.StartsWith("@")) return Resolve(word);
        if (typeof(Component).IsAssignableFrom(type))
        {
            object target = Resolve(word);
            return target is GameObject go ? go.GetComponent(type) : target;
        }
        if (type == typeof(object))
            return int.TryParse(word, out int n) ? n : word == "null" ? null : (object)word;
        if (type.IsEnum) return Enum.Parse(type, word);
        if (type == typeof(string)) return word;
        return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
    }

    // ---------------- commands ----------------
    static string Click(string[] w)
    {
        object target = Receiver(Resolve(w[1]), w[2]);
        Invoke(target.GetType(), target, w[2], w.Skip(3).ToArray());
        EngineLoop.RunFrame();
        return "";
    }

    static string Type(string[] w)
    {
        object target = Resolve(w[1]);
        UIInput input = target as UIInput ?? (target as GameObject)?.GetComponent<UIInput>() ?? (target as Component)?.GetComponent<UIInput>()
            ?? throw new Exception(w[1] + " is not an input");
        input.value = string.Join(" ", w.Skip(2));
        EngineLoop.RunFrame();
        return "";
    }

    static string Open(string[] w)
    {
        Type manager = GameAssembly.GetType("UIPanelManager" + w[1]) ?? throw new Exception("no panel manager " + w[1]);
        object instance = manager.GetMethod("GetInstance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).Invoke(null, null);
        Invoke(manager, instance, "OpenPanel", w.Skip(2).ToArray());
        EngineLoop.RunFrame();
        return "";
    }

    /// <summary>
    /// Puts a copy of an item prefab (Resources/UIItem) on screen, named after it and in the place of an earlier
    /// copy of the same item, as the screen outside this code that holds it would; `field=value` sets a field of its
    /// game component, as that screen's scene does. A field that fails leaves the screen as it was.
    /// </summary>
    static string Put(string[] w)
    {
        GameObject item = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UIItem/" + w[1]) ?? throw new Exception("no item " + w[1]));
        item.name = w[1];
        item.SetActive(true);
        Component game = item.GetComponents<Component>().First(IsGameComponent);
        try
        {
            foreach (string set in w.Skip(2))
            {
                string name = set.Split('=')[0];
                FieldInfo f = game.GetType().GetField(name) ?? throw new Exception(game.GetType().Name + " has no field " + name);
                f.SetValue(game, Arg(set.Substring(set.IndexOf('=') + 1), f.FieldType));
            }
        }
        catch
        {
            UnityEngine.Object.DestroyImmediate(item);
            throw;
        }
        foreach (GameObject old in placed.Where(g => g != null && g.name == w[1])) UnityEngine.Object.Destroy(old);
        placed.Add(item);
        EngineLoop.RunFrame();
        return "";
    }

    static string Call(string[] w)
    {
        int dot = w[1].LastIndexOf('.');
        Type type = GameAssembly.GetType(w[1].Substring(0, dot)) ?? throw new Exception("no class " + w[1].Substring(0, dot));
        string method = w[1].Substring(dot + 1);
        // A method of a singleton runs on the instance its GetInstance() gives.
        object instance = FindMethods(type, method).Any(m => m.IsStatic) ? null
            : type.GetMethod("GetInstance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy, System.Type.EmptyTypes)?.Invoke(null, null);
        object result = Invoke(type, instance, method, w.Skip(2).ToArray());
        EngineLoop.RunFrame();
        return result == null ? "" : result + "\n";
    }

    /// <summary>
    /// Clicks the button of a debug screen's OnGUI whose label, with or without its rich-text tags, is given; with no
    /// label, lists the buttons drawn in the last frame.
    /// </summary>
    static string Gui(string[] w)
    {
        if (w.Length < 2) return string.Concat(GUI.drawnButtons.Select(b => b + "\n"));
        string label = string.Join(" ", w.Skip(1));
        GUI.clickLabel = GUI.drawnButtons.FirstOrDefault(b => b == label || Regex.Replace(b, "<[^>]*>", "") == label)
            ?? throw new Exception("no GUI button " + label);
        EngineLoop.RunFrame();
        return "";
    }
}
