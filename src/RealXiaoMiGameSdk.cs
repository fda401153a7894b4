using UnityEngine;

/// <summary>
/// Calls into the XiaoMi SDK's Java side: the signed-in user's id and session.
/// </summary>
public class RealXiaoMiGameSdk
{
	private const string SDK_JAVA_CLASS = "com.dratavo.fblx.realxiaomi.RealXiaoMiGameSdk";

	public static string getUID()
	{
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass(SDK_JAVA_CLASS))
		{
			return androidJavaClass.CallStatic<string>("getUID", new object[0]);
		}
	}

	public static string getSessionID()
	{
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass(SDK_JAVA_CLASS))
		{
			return androidJavaClass.CallStatic<string>("getSessionID", new object[0]);
		}
	}
}
