/// <summary>
/// App credentials and a login URL template that takes sdkUin, sdkToken, gameCode and safeMd5.
/// </summary>
public static class RealXiaoMiConfig
{
	public static string appid = "1";

	public static string appKey = "1";

	public static string loginMethod = "loginAndroidRealMi.py?sdkUin={0}&sdkToken={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";
}
