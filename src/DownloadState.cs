/// <summary>
/// Start-up states named for callers outside DownloadManager; the values are DownloadManager's STATE_* numbers.
/// </summary>
public static class DownloadState
{
    public const int DOWNLOAD_SERVERCONFIG = DownloadManager.STATE_DOWNLOADSERVERURL;
}
