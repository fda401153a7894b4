/// <summary>
/// App credentials and server script paths. loginMethod fills sdkUin, sdkToken, gameCode and
/// safeMd5 in placeholder order.
/// </summary>
public static class QihooConfig
{
	public static string appid = "1";

	public static string appKey = "1";

	public static string getUserInfoUrl = "findAndroid360.py?gameCode=1&sdkToken=";

	public static string loginMethod = "loginAndroid360.py?sdkUin={0}&sdkToken={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";

	public static string chargeMethod = "chargeAndroid360.py";
}
