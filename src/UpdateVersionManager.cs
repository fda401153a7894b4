using System;
using UnityEngine;

/// <summary>
/// The app update offer from the account server's client configuration: the newest app version, the download
/// address, whether the update is forced, and its text. A newer version asks the player (update or ignore; a
/// forced update has no ignore) once.
/// </summary>
public class UpdateVersionManager : MonoBehaviour
{
    private static UpdateVersionManager instance;

    private string newestVersion = string.Empty;
    private string downloadUrl = string.Empty;
    private bool forced;
    private string description = string.Empty;

    private bool asked;
    private bool choosed;
    private bool choosedUpdate;

    public static UpdateVersionManager GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Fields 5, 8, 7 and 9 of the reply. True when the update is forced and this client is too old: the
    /// update offer then replaces the normal flow.
    /// </summary>
    public bool SetUpdateInfo(string version, string url, string force, string text)
    {
        newestVersion = version;
        downloadUrl = url;
        forced = force == "1";
        description = text;
        if (forced && CheckIfAppShouldUpdate())
        {
            Ask();
            return true;
        }
        return false;
    }

    public bool CheckIfAppShouldUpdate()
    {
        Version newest, current;
        if (!Version.TryParse(newestVersion, out newest) || !Version.TryParse(Main.GetInstance().BundleVersion, out current))
        {
            return false;
        }
        bool newer = newest > current;
        if (newer && !asked)
        {
            Ask();
        }
        return newer;
    }

    private void Ask()
    {
        asked = true;
        string text = string.IsNullOrEmpty(description) ? StormLocalization.GetGULK("AppUpdate") : description;
        MUtils.ShowNotice(text, gameObject, "OnUpdateClicked", forced ? string.Empty : "OnIgnoreClicked", StormLocalization.GetGULK("Update"), StormLocalization.GetGULK("Ignore"));
    }

    private void OnUpdateClicked()
    {
        choosed = true;
        choosedUpdate = true;
        Application.OpenURL(downloadUrl);
    }

    private void OnIgnoreClicked()
    {
        choosed = true;
        choosedUpdate = false;
    }

    public bool IsChoosedUpdateState()
    {
        return choosed;
    }

    public bool ChoosedUpdate()
    {
        return choosedUpdate;
    }
}
