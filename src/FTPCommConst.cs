/// <summary>
/// Groups FTP server settings for iOS and Android in a nested holder of IP, user and password, with
/// ftpConfig left null. Also holds upload-related values: a center-server URL template whose {0}
/// and {1} take client batch and game code, with the signature appended after safeMd5=, plus a
/// record file name and mutable batch-code and MD5-file name fields.
/// </summary>
public class FTPCommConst
{
    public class FtpServerConfigData
    {
        public string ftpServerIp = string.Empty;
        public string userName = string.Empty;
        public string userPsw = string.Empty;


        public FtpServerConfigData(string ip, string user, string psw)
        {
            this.ftpServerIp = ip;
            this.userName = user;
            this.userPsw = psw;
        }
    }

    static public FtpServerConfigData iosConfig = new FtpServerConfigData("FTP://upload.example/", "YOUR_FTP_USER", "YOUR_FTP_PASSWORD");
    static public FtpServerConfigData androidConfig = new FtpServerConfigData("FTP://upload.example/", "YOUR_FTP_USER", "YOUR_FTP_PASSWORD");
    static public FtpServerConfigData ftpConfig = null;
    public static string ftpPath = string.Empty;

    public const string centerServerUrl = "http://login.example/game_login/clientPubServerData.py?clientBatch={0}&gameCode={1}&safeMd5=";
    public const string recordFile = "UploadRecord.txt";
    public static string resourceBatchCode = string.Empty;
    public static string serverMd5FileName = string.Empty;
    public static string md5InfoFile = "md5InfoFile";
}
