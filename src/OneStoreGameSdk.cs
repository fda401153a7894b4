/*
 * Static bridge that forwards calls to a static Java class through Unity's AndroidJavaClass, with
 * one Java method per public wrapper. Each wrapper packs its arguments into an array in the order
 * the Java method takes them. Nothing is returned and no state is kept between calls.
 */
using UnityEngine;

public class OneStoreGameSdk : MonoBehaviour
{
	public static void initSDK(string appid, bool isDebug)
	{
		OneStoreGameSdk.callSdkApi("InitPlugin", new object[]
		{
			appid,
			isDebug
		});
	}

	public static void PaymentRequest(string exchangeRate, string amount, int serverId, string appOrderId, string productName, string productId, string appUserId, string appUserName, string appName, string notifyUrl, int awardYuanBao, int isMonthCard)
	{
		// The first slot carries OneStoreConfig.Appid rather than the exchangeRate parameter, so
		// exchangeRate never reaches the Java side.
		OneStoreGameSdk.callSdkApi("PaymentRequest", new object[]
		{
			OneStoreConfig.Appid,
			amount,
			serverId,
			appOrderId,
			productName,
			productId,
			appUserId,
			appUserName,
			appName,
			notifyUrl,
			awardYuanBao,
			isMonthCard
		});
	}

	public static void CommandRequest(string appid, string productid, string method, int cancel_flag)
	{
		OneStoreGameSdk.callSdkApi("CommandRequest", new object[]
		{
			appid,
			productid,
			method,
			cancel_flag
		});
	}

	private static void callSdkApi(string apiName, params object[] args)
	{
		MonoBehaviour.print("Call api:" + apiName);
		// The using block disposes the Java class handle after each call, so every call opens its
		// own handle and none is cached.
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass(SDK_JAVA_CLASS))
		{
			androidJavaClass.CallStatic(apiName, args);
		}
	}

	private const string SDK_JAVA_CLASS = "com.calronex.te.t.OneStoreGameSdk";
}
