using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Resource versions: the version packaged with the app (StreamingAssets/version.txt), the one kept on the
/// phone (written from the package at first start), and the one the resource server lists for the branch the
/// account server names. Resources download only when the kept version differs from the server's.
/// </summary>
public class ResourceManager
{
    private const string VERSION_FILE = "version.txt";

    private static ResourceManager instance;

    public static int downloadCountCur = 0;
    public static int downloadCountTotal = 0;
    public static bool NeedUpdateLocalVersionFile = false;

    private string packageVersion = string.Empty;
    private string persistentVersion = string.Empty;
    private string serverVersion = string.Empty;

    public static ResourceManager GetInstance()
    {
        if (instance == null)
        {
            instance = new ResourceManager();
        }
        return instance;
    }

    private static string PersistentPath
    {
        get { return Path.Combine(Application.persistentDataPath, VERSION_FILE); }
    }

    private static string ReadVersion(byte[] bytes)
    {
        string version;
        new ByteReader(bytes).ReadDictionary().TryGetValue("version", out version);
        return version ?? string.Empty;
    }

    public IEnumerator LoadPackageVersion(Action done)
    {
        WWW www = new WWW("file://" + Path.Combine(Application.streamingAssetsPath, VERSION_FILE));
        yield return www;
        packageVersion = ReadVersion(www.bytes);
        done();
    }

    public IEnumerator LoadPersistentVersion(Action done)
    {
        if (!File.Exists(PersistentPath))
        {
            File.WriteAllText(PersistentPath, "version = " + packageVersion + "\n");
        }
        WWW www = new WWW("file://" + PersistentPath);
        yield return www;
        persistentVersion = ReadVersion(www.bytes);
        done();
    }

    /// <summary>
    /// True when the kept version is not the branch the account server names, so the server's version file
    /// must be checked.
    /// </summary>
    public bool CompareVersionFast(bool atStartUp)
    {
        return persistentVersion != DownloadManager.resoruceBanch;
    }

    public IEnumerator LoadServerVersion(Action done)
    {
        WWW www = new WWW(DownloadManager.resouceServer + "/" + DownloadManager.resoruceBanch + "/" + VERSION_FILE);
        yield return www;
        serverVersion = string.IsNullOrEmpty(www.error) ? ReadVersion(www.bytes) : persistentVersion;
        done();
    }

    public void CompareVersionWithServer()
    {
        NeedUpdateLocalVersionFile = serverVersion != persistentVersion;
        downloadCountCur = 0;
        downloadCountTotal = NeedUpdateLocalVersionFile ? 1 : 0;
    }

    /// <summary>
    /// The resource update is not optional: the choice is made as soon as it is asked.
    /// </summary>
    public bool IsChoosedUpdateState()
    {
        return true;
    }

    public bool ChoosedUpdate()
    {
        return NeedUpdateLocalVersionFile;
    }

    /// <summary>
    /// Takes the server's version file as the kept one.
    /// </summary>
    public static void ToDownloadResource(Action done)
    {
        ResourceManager manager = GetInstance();
        File.WriteAllText(PersistentPath, "version = " + manager.serverVersion + "\n");
        manager.persistentVersion = manager.serverVersion;
        NeedUpdateLocalVersionFile = false;
        downloadCountCur = downloadCountTotal;
        done();
    }
}
