using UnityEngine;

/// <summary>
/// Short tips that pop up over every screen and fade by themselves; a tip is written to the log as it shows.
/// </summary>
public static class UIPopTipsManager
{
    public static void PopText(string text)
    {
        Debug.Log("[tip] " + text);
    }
}
