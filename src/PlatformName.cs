using UnityEngine;

public static class PlatformName
{
    /// <summary>
    /// The phone's model.
    /// </summary>
    public static string GetPlatformName()
    {
        return SystemInfo.deviceModel;
    }
}
