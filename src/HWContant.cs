/// <summary>
/// The account-server script that checks a HW sign-in: {0} the url-encoded access token, {1} the game code,
/// {2} the signature.
/// </summary>
public static class HWContant
{
	public static string loginMethod = "loginAndroidHW.py?sdkToken={0}&gameCode={1}&safeMd5={2}&serverShowEnum=2";
}
