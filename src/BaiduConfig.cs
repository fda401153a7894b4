/// <summary>
/// Holds the Baidu app id and key used at SDK init, and a login request path template.
/// </summary>
public static class BaiduConfig
{
    public static string appid = "1";
    
    public static string appKey = "1";

    /// <summary>
    /// Format string whose four slots take, in order, the SDK user id, SDK token, game code and
    /// safe MD5 value.
    /// </summary>
    public static string loginMethod = "loginAndroidbaidu.py?sdkUin={0}&sdkToken={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";
}

/// <summary>
/// Codes 1 to 8 pair success and failure for init, login, pay and logout.
/// </summary>
public class BaiduErrorCode
{

    /* 初始化SDK成功 */
    public const int BAIDU_SDK_INIT_SUCCESS = 1;

    /* 初始化SDK失败 */
    public const int BAIDU_SDK_INIT_FAILED = 2;


    /* 登录成功 */
    public const int BAIDU_SDK_LOGIN_SUCCESS = 3;

    /* 登录失败 */
    public const int BAIDU_SDK_LOGIN_FAILED = 4;


    /* 支付成功 */
    public const int BAIDU_SDK_PAY_SUCCESS = 5;

    /* 支付失败 */
    public const int BAIDU_SDK_PAY_FAILED = 6;


    /* 退出成功 */
    public const int BAIDU_SDK_LOGOUT_SUCCESS = 7;

    /* 退出失败 */
    public const int BAIDU_SDK_LOGOUT_FAILED = 8;



}
