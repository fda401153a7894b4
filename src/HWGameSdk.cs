using UnityEngine;

/// <summary>
/// Calls into the HW SDK's Java side: init starts the SDK and signs the player in (its answer carries the access
/// token), pay pays an order. The SDK answers through HWCallbackMessage.
/// </summary>
public static class HWGameSdk
{
    private const string SDK_JAVA_CLASS = "com.dratavo.fblx.hw.HWGameSdk";

    public static void init()
    {
        callSdkApi("init");
    }

    public static void pay(string amount, string appOrderId, string productName, string productId, string appUserId, string appUserName)
    {
        callSdkApi("pay", amount, appOrderId, productName, productId, appUserId, appUserName);
    }

    private static void callSdkApi(string apiName, params object[] args)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            jc.CallStatic(apiName, args);
        }
    }
}
