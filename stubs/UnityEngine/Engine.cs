// Stand-in for Unity's engine services: Time (simulated clock), Debug (prints), Application, Screen, SystemInfo,
// PlayerPrefs (kept in a file), Input, LayerMask, Gizmos, GUI and the script attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        static float scaled, unscaled, delta = EngineLoop.FrameTime;
        public static float timeScale = 1f;
        public static float time { get { return scaled; } }
        public static float deltaTime { get { return delta * timeScale; } }
        public static float unscaledTime { get { return unscaled; } }
        public static float unscaledDeltaTime { get { return delta; } }
        public static float realtimeSinceStartup { get { return unscaled; } }
        public static float timeSinceLevelLoad { get { return scaled; } }
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount { get; private set; }
        internal static void Advance(float dt)
        {
            unscaled += dt;
            scaled += dt * timeScale;
            frameCount++;
        }
        internal static void ResetClock() { scaled = unscaled = 0f; frameCount = 0; timeScale = 1f; }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        /// <summary>Where log lines go (the host prints them; tests may collect them).</summary>
        public static Action<LogType, string> Sink = (type, text) => Console.WriteLine(text);
        public static void Log(object message) { Sink(LogType.Log, Text(message)); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Sink(LogType.Warning, "Warning: " + Text(message)); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Sink(LogType.Error, "Error: " + Text(message)); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception e) { Sink(LogType.Exception, "Exception: " + e); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c, float duration) { }
        public static void Break() { }
        public static bool isDebugBuild { get { return true; } }
        static string Text(object o) { return o == null ? "Null" : o.ToString(); }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { Chinese = 6, English = 10, Korean = 23, Unknown = 42 }

    public static class Application
    {
        static string dataFolder;
        /// <summary>
        /// The device of the build's platform: an iPhone for the App Store's (platformType = 8 in the setting file),
        /// else an Android phone.
        /// </summary>
        public static RuntimePlatform platform
        {
            get
            {
                string setting = Path.Combine(streamingAssetsPath, "setting.txt");
                bool appStore = File.Exists(setting) && File.ReadLines(setting)
                    .Select(l => l.Split('=')).Any(kv => kv.Length == 2 && kv[0].Trim() == "platformType" && kv[1].Trim() == "8");
                return appStore ? RuntimePlatform.IPhonePlayer : RuntimePlatform.Android;
            }
        }
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static bool isMobilePlatform { get { return true; } }
        public static string version = "1.0.0";
        public static string bundleIdentifier = "com.game.client";
        public static string identifier { get { return bundleIdentifier; } }
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static int targetFrameRate = 30;
        public static bool runInBackground;
        public static string loadedLevelName = "";
        public static int loadedLevel;
        public static bool quitRequested { get; internal set; }

        /// <summary>
        /// The project's Assets folder: the folder named by GAME_ASSETS_DIR, else the Assets folder found above the
        /// working directory or above the program.
        /// </summary>
        public static string dataPath
        {
            get
            {
                string assets = Environment.GetEnvironmentVariable("GAME_ASSETS_DIR");
                if (!string.IsNullOrEmpty(assets)) return assets;
                if (dataFolder == null)
                    foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                        for (DirectoryInfo d = new DirectoryInfo(start); d != null && dataFolder == null; d = d.Parent)
                            if (Directory.Exists(Path.Combine(d.FullName, "Assets", "Resources"))) dataFolder = Path.Combine(d.FullName, "Assets");
                return dataFolder ?? Path.Combine(Directory.GetCurrentDirectory(), "Assets");
            }
        }
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
        /// <summary>The folder named by GAME_DATA_DIR, else Library/persistent beside Assets.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Path.GetDirectoryName(dataPath), "Library", "persistent");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static string temporaryCachePath { get { return persistentDataPath; } }

        public static void Quit() { Debug.Log("Application.Quit"); quitRequested = true; }
        public static void LoadLevel(string name) { EngineLoop.pendingLevel = name; }
        public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); return new AsyncOperation(); }
        public static void OpenURL(string url) { Debug.Log("[open url] " + url); }
    }

    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static bool autorotateToPortrait;
        public static bool autorotateToPortraitUpsideDown;
        public static bool autorotateToLandscapeLeft = true;
        public static bool autorotateToLandscapeRight = true;
        public static ScreenOrientation orientation = ScreenOrientation.AutoRotation;
        public static int sleepTimeout;
        public static float dpi = 320f;
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class SystemInfo
    {
        /// <summary>As a phone gives it: 32 hex digits (longer than an account name, so never kept as one).</summary>
        public static string deviceUniqueIdentifier = "5f3c2a9e81d04b7f9a6e0c1d2b3f4a5e";
        public static string deviceModel = "StandIn Phone";
        public static string deviceName = "standin";
        public static string operatingSystem = "Android OS 9 / API-28";
        public static int systemMemorySize = 2048;
        public static int processorCount = 4;
        public static int graphicsMemorySize = 512;
    }

    /// <summary>Key/value settings kept in a file in Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int i = line.IndexOf('\t');
                            if (i > 0) values[line.Substring(0, i)] = Uri.UnescapeDataString(line.Substring(i + 1));
                        }
                }
                return values;
            }
        }
        internal static void Reload() { values = null; }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + Uri.EscapeDataString(p.Value)));
        }
        static void Set(string key, string value) { Values[key] = value; Save(); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out string v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Home = 278, Menu = 319 }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
        public static bool GetKey(KeyCode key) { return pressed.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
        public static bool multiTouchEnabled;
    }

    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public int value;
        public static int NameToLayer(string layerName)
        {
            int i = names.IndexOf(layerName);
            if (i < 0) { names.Add(layerName); i = names.Count - 1; }
            return i;
        }
        public static string LayerToName(int layer) { return layer >= 0 && layer < names.Count ? names[layer] : ""; }
        public static int GetMask(params string[] layerNames) { int m = 0; foreach (string n in layerNames) m |= 1 << NameToLayer(n); return m; }
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public sealed class GUILayoutOption { internal GUILayoutOption() { } }

    /// <summary>Immediate-mode GUI: a button reports a click when the host has asked for a click on its label.</summary>
    public static class GUI
    {
        /// <summary>The label of the button to report clicked during this frame's OnGUI, then cleared.</summary>
        public static string clickLabel;
        /// <summary>The labels of the buttons drawn in the last frame's OnGUI.</summary>
        public static readonly List<string> drawnButtons = new List<string>();
        public static Color color = Color.white;
        public static bool enabled = true;
        internal static bool Clicked(string text)
        {
            if (!drawnButtons.Contains(text)) drawnButtons.Add(text);
            return text != null && text == clickLabel;
        }
        public static bool Button(Rect position, string text) { return Clicked(text); }
        public static void Label(Rect position, string text) { }
        public static void Box(Rect position, string text) { }
    }

    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Clicked(text); }
        public static void Label(string text, params GUILayoutOption[] options) { }
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginArea(Rect r) { }
        public static void EndArea() { }
    }

    public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
    }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
    }
}
