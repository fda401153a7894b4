/*
 * Routes each message through Log, which drops it when its level is below minLevel, puts the area
 * tag in brackets before it and sends it to Unity's console as an error, a warning or a plain
 * line. The area helpers differ only in their tag and default level: ai, attack, skill and effect
 * default to Detail, the others to Info.
 */
using UnityEngine;

/// <summary>
/// Logging by area; lines below minLevel are dropped.
/// </summary>
public static class TDDebug
{
    public static DebugLevel minLevel = DebugLevel.Info;

    private static void Log(string area, string msg, DebugLevel level)
    {
        // Compares the enum's underlying values, so raising minLevel silences every level ordered
        // below it.
        if (level < minLevel)
        {
            return;
        }
        string line = "[" + area + "] " + msg;
        if (level == DebugLevel.Error)
        {
            Debug.LogError(line);
        }
        else if (level == DebugLevel.Warning)
        {
            Debug.LogWarning(line);
        }
        else
        {
            Debug.Log(line);
        }
    }

    public static void LogLoad(string msg, DebugLevel level = DebugLevel.Info) { Log("load", msg, level); }
    public static void LogLogin(string msg, DebugLevel level = DebugLevel.Info) { Log("login", msg, level); }
    public static void LogNet(string msg, DebugLevel level = DebugLevel.Info) { Log("net", msg, level); }
    public static void LogXiaoLaba(string msg, DebugLevel level = DebugLevel.Info) { Log("horn", msg, level); }
    public static void LogUI(string msg, DebugLevel level = DebugLevel.Info) { Log("ui", msg, level); }
    public static void LogAI(string msg, DebugLevel level = DebugLevel.Detail) { Log("ai", msg, level); }
    public static void LogAttack(string msg, DebugLevel level = DebugLevel.Detail) { Log("attack", msg, level); }
    public static void LogSkill(string msg, DebugLevel level = DebugLevel.Detail) { Log("skill", msg, level); }
    public static void LogEffect(string msg, DebugLevel level = DebugLevel.Detail) { Log("effect", msg, level); }
}
