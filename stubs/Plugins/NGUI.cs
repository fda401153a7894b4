// Stand-in for the NGUI asset-store package (global namespace): the widgets and helpers the game calls, keeping
// their state (texts, values, enabled flags, tweens) without drawing anything.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100, height = 100;
    public Vector2 localSize { get { return new Vector2(width, height); } }
}

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";
    public int fontSize = 20;
    public string text
    {
        get { return mText; }
        // Here the height is only fontSize times the number of lines, whereas NGUI's real label
        // measures the text with its font and overflow settings.
        set { mText = value ?? ""; height = fontSize * Math.Max(1, mText.Split('\n').Length); }
    }
}

public class UISprite : UIWidget
{
    public string spriteName = "";
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class EventDelegate
{
    public delegate void Callback();
    public MonoBehaviour target;
    public string methodName;
    readonly Callback callback;

    public EventDelegate(Callback call) { callback = call; }
    public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

    public bool Execute()
    {
        if (callback != null) { callback(); return true; }
        if (target == null) return false;
        MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        if (m == null) return false;
        m.Invoke(target, null);
        return true;
    }

    public override bool Equals(object obj)
    {
        if (obj is Callback cb) return callback != null && callback.Equals(cb);
        if (!(obj is EventDelegate d)) return false;
        if (callback != null) return callback.Equals(d.callback);
        return ReferenceEquals(target, d.target) && methodName == d.methodName;
    }
    public override int GetHashCode() { return methodName != null ? methodName.GetHashCode() : 0; }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray()) d.Execute();
    }
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        return Add(list, callback);
    }
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate d = new EventDelegate(callback);
        if (!list.Contains(d)) list.Add(d);
        return d;
    }
}

public class UIButtonColor : MonoBehaviour
{
    /// <summary>
    /// This stub has only Normal, whereas NGUI's State also has Hover, Pressed and Disabled.
    /// </summary>
    public enum State { Normal }
    public Color hover = new Color(0.88f, 0.78f, 0.59f, 1f);
    public Color pressed = new Color(0.72f, 0.64f, 0.48f, 1f);
    /// <summary>
    /// Does nothing here, whereas NGUI's button color changes the widget's color to match the
    /// state.
    /// </summary>
    public void SetState(State s, bool instant) { }
}

public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    [SerializeField] bool mEnabled = true;
    public bool isEnabled
    {
        get { return mEnabled && enabled; }
        set { mEnabled = value; }
    }
    /// <summary>A click: runs onClick while the button is enabled.</summary>
    public void OnClick()
    {
        if (!isEnabled) return;
        EventDelegate.Execute(onClick);
    }
}

public class UIInput : MonoBehaviour
{
    public UILabel label;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] string mValue = "";
    public string value
    {
        get { return mValue; }
        set
        {
            string v = value ?? "";
            if (v == mValue) return;
            mValue = v;
            if (label != null) label.text = v;
            EventDelegate.Execute(onChange);
        }
    }
}

public class UIToggle : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] bool mValue;
    public bool value
    {
        get { return mValue; }
        set
        {
            if (mValue == value) return;
            mValue = value;
            EventDelegate.Execute(onChange);
        }
    }
    /// <summary>A click flips the toggle.</summary>
    public void OnClick() { value = !value; }
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;

    public List<Transform> GetChildList()
    {
        return transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToList();
    }
    /// <summary>Lays the active children out in one row of cells.</summary>
    public void Reposition()
    {
        // This stub always lays the children out in one row at cellWidth steps, whereas NGUI's
        // grid also has cellHeight, arrangement, maxPerLine and sorting.
        int i = 0;
        foreach (Transform t in GetChildList())
        {
            t.localPosition = new Vector3(i * cellWidth, 0, 0);
            i++;
        }
    }
}

/// <summary>
/// The panel and the scroll view are empty here, whereas NGUI's panel handles its widgets' depth,
/// alpha and clipping and its scroll view handles dragging.
/// </summary>
public class UIPanel : MonoBehaviour { }

public class UIScrollView : MonoBehaviour { }

public class UIRoot : MonoBehaviour
{
    public static List<UIRoot> list = new List<UIRoot>();
    public int manualHeight = 720;
    void Awake() { list.Add(this); }
    void OnDestroy() { list.Remove(this); }
}

/// <summary>Base of the tweens: moves a value from `from` to `to` over `duration` seconds of game time.</summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float factor;
    int direction = 1;

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void Sample(float f, bool isFinished) { OnUpdate(Mathf.Clamp01(f), isFinished); }

    void Update()
    {
        // Progress here is linear, with no delay, style or animation curve, all of which NGUI's
        // tweener offers.
        factor += (duration > 0f ? Time.unscaledDeltaTime / duration : 1f) * direction;
        bool done = factor >= 1f || factor <= 0f;
        factor = Mathf.Clamp01(factor);
        Sample(factor, done);
        if (done)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }
    public void ResetToBeginning() { factor = direction > 0 ? 0f : 1f; Sample(factor, false); }
    public void Play(bool forward)
    {
        direction = forward ? 1 : -1;
        enabled = true;
        Update();
    }
    public void Play() { Play(true); }
    public void PlayReverse() { Play(false); }

    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>() ?? go.AddComponent<T>();
        comp.duration = duration;
        comp.factor = 0f;
        comp.direction = 1;
        comp.enabled = true;
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }
    protected override void OnUpdate(float f, bool isFinished) { value = from * (1f - f) + to * f; }
    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = comp.value;
        comp.to = scale;
        if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }
    protected override void OnUpdate(float f, bool isFinished) { value = from * (1f - f) + to * f; }
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = comp.value;
        comp.to = pos;
        if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
        return comp;
    }
}

/// <summary>NGUI's reader of `key = value` text: one pair per line, `//` comments, trimmed, `\n` unescaped.</summary>
public class ByteReader
{
    readonly string[] lines;
    public ByteReader(byte[] bytes) { lines = System.Text.Encoding.UTF8.GetString(bytes ?? new byte[0]).TrimStart('\uFEFF').Split('\n'); }

    public Dictionary<string, string> ReadDictionary()
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        foreach (string raw in lines)
        {
            string line = raw.Trim();
            if (line.Length == 0 || line.StartsWith("//")) continue;
            int eq = line.IndexOf('=');
            if (eq < 0) continue;
            string key = line.Substring(0, eq).Trim();
            string val = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
            dict[key] = val;
        }
        return dict;
    }
}
