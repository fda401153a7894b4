/*
 * Static bridge to a Java SDK class through AndroidJavaClass. The void calls (init, login, logout,
 * pay) go through callSdkApi and report their results later through QihooCallbackMessage. getUID,
 * getSessionID and getToken call Java directly and return its string to the caller synchronously.
 * Every call opens and disposes its own AndroidJavaClass, so no handle is held between calls, and
 * callers check for Android before calling.
 */
using UnityEngine;

public class QihooGameSdk : MonoBehaviour
{
	public static void initSDK(string appid, string appKey, int apptype)
	{
		MonoBehaviour.print("call initSDK....");
		QihooGameSdk.callSdkApi("initSDK", new object[]
		{
			appid,
			appKey,
			apptype
		});
	}

	public static void login(string getUserInfoUrl)
	{
		MonoBehaviour.print("call login....");
		QihooGameSdk.callSdkApi("login", new object[]
		{
			getUserInfoUrl
		});
	}

	public static void logout()
	{
		MonoBehaviour.print("call logout....");
		// An empty argument array makes CallStatic target the Java method that takes no arguments.
		QihooGameSdk.callSdkApi("logout", new object[0]);
	}

	public static string getUID()
	{
		MonoBehaviour.print("Unity3D getUID calling...");
		// Unlike callSdkApi, these getters use the generic CallStatic<string> so the Java return
		// value reaches the caller.
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass(SDK_JAVA_CLASS))
		{
			return androidJavaClass.CallStatic<string>("getUID", new object[0]);
		}
	}

	public static string getSessionID()
	{
		MonoBehaviour.print("Unity3D getSessionID calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass(SDK_JAVA_CLASS))
		{
			return androidJavaClass.CallStatic<string>("getSessionID", new object[0]);
		}
	}

	public static string getToken()
	{
		MonoBehaviour.print("Unity3D getToken calling...");
		// QihooCallbackMessage reads the token this way right after a successful login callback,
		// before it builds the server URL.
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass(SDK_JAVA_CLASS))
		{
			return androidJavaClass.CallStatic<string>("getToken", new object[0]);
		}
	}

	public static void pay(string exchangeRate, string amount, int serverId, string appOrderId, string productName, string productId, string appUserId, string appUserName, string appName, string notifyUrl)
	{
		// The array order must match the Java pay method's parameters. Here exchangeRate is passed
		// first, unlike the OneStore bridge.
		QihooGameSdk.callSdkApi("pay", new object[]
		{
			exchangeRate,
			amount,
			serverId,
			appOrderId,
			productName,
			productId,
			appUserId,
			appUserName,
			appName,
			notifyUrl
		});
	}

	private static void callSdkApi(string apiName, params object[] args)
	{
		// Every bridged call is logged by name before it runs, so a failing call can be traced to
		// its API.
		MonoBehaviour.print("Unity3D " + apiName + " calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass(SDK_JAVA_CLASS))
		{
			androidJavaClass.CallStatic(apiName, args);
		}
	}

	private static void log(string msg)
	{
		MonoBehaviour.print(msg);
	}

	private const string SDK_JAVA_CLASS = "com.dratavo.fblx.qihoo.QihooGameSdk";
}
