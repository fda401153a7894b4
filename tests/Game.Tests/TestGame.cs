using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using StandIn;
using UnityEngine;

/// <summary>
/// One run of the game as the README starts it: the stand-in server with its world (world.json, changed as a test
/// needs), then the host's start scene, on a fresh data folder and a copy of Assets whose setting points at the
/// server. Commands go through the host's shell; the log is kept.
/// </summary>
public sealed class TestGame : IDisposable
{
    static readonly string RepoRoot = FindRoot();
    public readonly string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    public readonly int port = FreePort();
    public readonly List<string> log = new List<string>();
    public readonly List<string> serverLog = new List<string>();
    public StandInServer server;
    readonly Shell shell = new Shell();
    JsonObject world;

    public TestGame(Action<JsonObject> changeWorld = null, Action<string> changeAssets = null)
    {
        CopyDir(Path.Combine(RepoRoot, "Assets"), Path.Combine(dir, "Assets"));
        string setting = Path.Combine(dir, "Assets", "StreamingAssets", "setting.txt");
        File.WriteAllText(setting, File.ReadAllText(setting).Replace("127.0.0.1:8765", "127.0.0.1:" + port));
        changeAssets?.Invoke(Path.Combine(dir, "Assets"));
        Environment.SetEnvironmentVariable("GAME_ASSETS_DIR", Path.Combine(dir, "Assets"));
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(dir, "data"));
        world = JsonNode.Parse(File.ReadAllText(Path.Combine(RepoRoot, "stubs", "Server", "world.json"))).AsObject();
        changeWorld?.Invoke(world);
        ResetGame();
        UnityEngine.Debug.Sink = (type, text) => log.Add(text);
    }

    /// <summary>For changeAssets: the copied setting file names the build's platform.</summary>
    public static Action<string> Platform(int platform)
    {
        return assets => File.AppendAllText(Path.Combine(assets, "StreamingAssets", "setting.txt"), "\nplatformType = " + platform + "\n");
    }

    /// <summary>For changeAssets: sets a field of a static-data row (found by its first field, the table's id) in the copy.</summary>
    public static void SetStatic(string assets, string table, int id, string field, long value)
    {
        string file = Path.Combine(assets, "Resources", "StaticData", table + ".json");
        JsonArray rows = JsonNode.Parse(File.ReadAllText(file)).AsArray();
        rows.First(r => (int)r.AsObject().First().Value == id)[field] = value;
        File.WriteAllText(file, rows.ToJsonString());
    }

    /// <summary>Starts the stand-in server, then the game, and runs its frames for the given seconds.</summary>
    public TestGame Start(float seconds = 5f, bool withServer = true)
    {
        if (withServer) StartServer();
        shell.Start();
        Wait(seconds);
        return this;
    }

    /// <summary>
    /// Starts with an account saved by an earlier login (agreement accepted), so it logs in by itself, then
    /// enters the game on the chosen server and waits in the main city.
    /// </summary>
    public TestGame EnterGame(string account = "player01", string password = "secret01")
    {
        LogIn(account, password);
        Do("click LoginGamePanel EnterGame");
        Wait(2);
        return this;
    }

    /// <summary>Starts with an account saved by an earlier login: it logs in by itself up to the login-game panel.</summary>
    public TestGame LogIn(string account = "player01", string password = "secret01")
    {
        PlayerPrefs.SetInt("IsShowUserAgreenment", 1);
        PlayerPrefs.SetInt("FBLX_IsYKLogin", 0);
        PlayerPrefs.SetString("FBLX_LoginAccount", account);
        PlayerPrefs.SetString("FBLX_LoginPassword", password);
        return Start();
    }

    public void StartServer()
    {
        server = new StandInServer(port, world.ToJsonString());
        server.Log = line => { lock (serverLog) serverLog.Add(line); };
        server.Start();
    }

    /// <summary>Starts the game again on the same data folder, as a player opening the app a second time.</summary>
    public void Restart(float seconds = 5f)
    {
        ResetGame();
        UnityEngine.Debug.Sink = (type, text) => log.Add(text);
        shell.Start();
        Wait(seconds);
    }

    public void Wait(float seconds) { shell.Execute("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture)); }

    /// <summary>Carries out a host command line, failing on the errors the host would print.</summary>
    public string Do(string command)
    {
        try { return shell.Execute(command); }
        catch (TargetInvocationException e) { throw e.InnerException; }
    }

    public string Screen() { return Shell.Show(); }

    public bool Logged(string pattern) { return log.Any(l => Regex.IsMatch(l, pattern)); }

    public JsonObject World { get { return server.world; } }

    public void Dispose()
    {
        server?.Stop();
        EngineLoop.Reset();
        UnityEngine.Debug.Sink = (type, text) => Console.WriteLine(text);
        try { Directory.Delete(dir, true); } catch (Exception) { }
    }

    static readonly Dictionary<FieldInfo, object> firstValues = FirstValues();

    /// <summary>The statics of the game and its plug-ins as a new process has them, read before any game code runs.</summary>
    static Dictionary<FieldInfo, object> FirstValues()
    {
        Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object>();
        foreach (Assembly asm in new[] { typeof(Main).Assembly, typeof(UILabel).Assembly })
            foreach (Type t in asm.GetTypes())
            {
                if (t.IsGenericTypeDefinition || t.IsEnum || t.IsInterface) continue;
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) values[f] = f.GetValue(null);
            }
        return values;
    }

    /// <summary>Every static of the game and its plug-ins back to its first value, as in a new process.</summary>
    static void ResetGame()
    {
        StaticDataCenter.InitDataMap();   // the tables read so far drop their rows (their statics are generic)
        EngineLoop.Reset();
        Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
        foreach (var pair in firstValues) pair.Key.SetValue(null, Copy(pair.Value, copies));
    }

    /// <summary>
    /// A deep copy of a first value that keeps shared references shared (collections and plain objects; strings and
    /// engine objects are shared). The first values themselves stay untouched: game code only ever sees copies.
    /// </summary>
    static object Copy(object value, Dictionary<object, object> copies)
    {
        if (value == null || value is string || value is Type || value is Delegate || value is UnityEngine.Object || value.GetType().IsPrimitive || value.GetType().IsEnum) return value;
        if (copies.TryGetValue(value, out object done)) return done;
        if (value is Array arr)
        {
            Array copy = (Array)arr.Clone();
            copies[value] = copy;
            for (int i = 0; i < copy.Length; i++) copy.SetValue(Copy(arr.GetValue(i), copies), i);
            return copy;
        }
        object clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
        if (!value.GetType().IsValueType) copies[value] = clone;
        for (Type t = value.GetType(); t != null; t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.FieldType.IsPrimitive) f.SetValue(clone, Copy(f.GetValue(value), copies));
        return clone;
    }

    static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int p = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return p;
    }

    static string FindRoot()
    {
        for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            if (File.Exists(Path.Combine(d.FullName, "Game.sln"))) return d.FullName;
        throw new Exception("no Game.sln above the tests");
    }

    static void CopyDir(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
        foreach (string d in Directory.GetDirectories(from)) CopyDir(d, Path.Combine(to, Path.GetFileName(d)));
    }
}
