using UnityEngine;

/// <summary>
/// Where the packaged files are.
/// </summary>
public static class AssetBundlePath
{
    public static string GetSettingAssetPath()
    {
        return "file://" + Application.streamingAssetsPath + "/setting.txt";
    }
}
