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
        /// <summary>
        /// Uses the fixed frame length delta, which neither Advance nor ResetClock changes, scaled
        /// by timeScale; in Unity, deltaTime measures the last frame.
        /// </summary>
        public static float deltaTime { get { return delta * timeScale; } }
        public static float unscaledTime { get { return unscaled; } }
        public static float unscaledDeltaTime { get { return delta; } }
        /// <summary>
        /// Counts simulated seconds from Advance, not the wall clock as in Unity, so it stands
        /// still between frames.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaled; } }
        public static int frameCount { get; private set; }
        internal static void Advance(float dt)
        {
            unscaled += dt;
            scaled += dt * timeScale;
            frameCount++;
        }
        internal static void ResetClock() { scaled = unscaled = 0f; frameCount = 0; timeScale = 1f; }
    }

    /// <summary>
    /// There is no Assert member, so Warning, Log and Exception are 1, 2 and 3 here, where Unity
    /// numbers them 2, 3 and 4.
    /// </summary>
    public enum LogType { Error, Warning, Log, Exception }

    public static class Debug
    {
        /// <summary>Where log lines go (the host prints them; tests may collect them).</summary>
        public static Action<LogType, string> Sink = (type, text) => Console.WriteLine(text);
        public static void Log(object message) { Sink(LogType.Log, Text(message)); }
        public static void LogWarning(object message) { Sink(LogType.Warning, "Warning: " + Text(message)); }
        public static void LogError(object message) { Sink(LogType.Error, "Error: " + Text(message)); }
        public static void LogException(Exception e) { Sink(LogType.Exception, "Exception: " + e); }
        static string Text(object o) { return o == null ? "Null" : o.ToString(); }
    }

    public enum RuntimePlatform { OSXEditor = 0, IPhonePlayer = 8, Android = 11 }
    /// <summary>
    /// There is no carrier-data member, so ReachableViaLocalAreaNetwork is 1 here, where Unity
    /// numbers it 2.
    /// </summary>
    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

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
        public static string version = "1.0.0";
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

        public static void Quit() { Debug.Log("Application.Quit"); quitRequested = true; }
        public static void LoadLevel(string name) { EngineLoop.pendingLevel = name; }
        public static void OpenURL(string url) { Debug.Log("[open url] " + url); }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static bool autorotateToPortrait;
        public static bool autorotateToPortraitUpsideDown;
    }

    public static class SystemInfo
    {
        /// <summary>As a phone gives it: 32 hex digits (longer than an account name, so never kept as one).</summary>
        public static string deviceUniqueIdentifier = "5f3c2a9e81d04b7f9a6e0c1d2b3f4a5e";
        public static string deviceModel = "StandIn Phone";
        public static string operatingSystem = "Android OS 9 / API-28";
        public static int systemMemorySize = 2048;
        public static int processorCount = 4;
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
        /// <summary>
        /// Each set writes the whole file at once, whereas Unity writes on Save or quit.
        /// </summary>
        static void Set(string key, string value) { Values[key] = value; Save(); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        /// <summary>
        /// Values are kept as text, so SetString(k, "5") then GetInt(k) gives 5 here; Unity keeps
        /// the types apart and gives the default.
        /// </summary>
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        /// <summary>
        /// Nothing adds to pressed, so no key ever reads as down, unlike Unity.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
    }

    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public static int NameToLayer(string layerName)
        {
            int i = names.IndexOf(layerName);
            // An unknown name is appended and gets the next index (the first one gets 6), whereas
            // Unity returns -1.
            if (i < 0) { names.Add(layerName); i = names.Count - 1; }
            return i;
        }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public sealed class GUILayoutOption { internal GUILayoutOption() { } }

    /// <summary>Immediate-mode GUI: a button reports a click when the host has asked for a click on its label.</summary>
    public static class GUI
    {
        /// <summary>The label of the button to report clicked during this frame's OnGUI, then cleared.</summary>
        public static string clickLabel;
        /// <summary>The labels of the buttons drawn in the last frame's OnGUI.</summary>
        public static readonly List<string> drawnButtons = new List<string>();
        internal static bool Clicked(string text)
        {
            if (!drawnButtons.Contains(text)) drawnButtons.Add(text);
            return text != null && text == clickLabel;
        }
        public static bool Button(Rect position, string text) { return Clicked(text); }
    }

    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Clicked(text); }
        public static void Label(string text, params GUILayoutOption[] options) { }
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
    }

    public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public class UnityException : Exception { }
}
