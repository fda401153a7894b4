/*
 * Static calls into a Java class reached by name through AndroidJavaClass. The void calls share
 * callSdkApi, while getUID and getSessionID read a string back directly. Each call opens and
 * disposes its own class handle, so nothing is held between calls.
 */
using UnityEngine;

/// <summary>
/// Calls into the XiaoMi SDK's Java side: start, sign-in, the signed-in user's id and session, and payment. The
/// SDK answers through RealXiaoMiCallbackMessage.
/// </summary>
public class RealXiaoMiGameSdk
{
	private const string SDK_JAVA_CLASS = "com.dratavo.fblx.realxiaomi.RealXiaoMiGameSdk";

	public static void initSDK(string appid, string appKey)
	{
		callSdkApi("initSDK", appid, appKey);
	}

	public static void login()
	{
		callSdkApi("login");
	}

	/// <summary>
	/// The arguments reach the Java method by position, so their order must match its parameters.
	/// </summary>
	public static void pay(string amount, string appOrderId, string productName, string productId, string appUserId, string appUserName)
	{
		callSdkApi("pay", amount, appOrderId, productName, productId, appUserId, appUserName);
	}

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

	/// <summary>
	/// params packs the arguments into one object array for CallStatic; login sends an empty one.
	/// </summary>
	private static void callSdkApi(string apiName, params object[] args)
	{
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass(SDK_JAVA_CLASS))
		{
			androidJavaClass.CallStatic(apiName, args);
		}
	}
}
