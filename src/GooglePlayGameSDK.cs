using UnityEngine;

/// <summary>
/// GooglePlay SDK
/// 使用jar包封装
/// </summary>
public class GooglePlayGameSDK
{
    private const string GOOGLEPLAY_SDK_JAVA_CLASS = "com.calronex.te.g.GooglePlayGameSdk";

    /// <summary>
    /// Created on first use of the class; it holds only the Java class name.
    /// </summary>
    static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge(GOOGLEPLAY_SDK_JAVA_CLASS);


    /// <summary>
    /// 初始化 googlePlay
    /// </summary>
    public static void GooglePlay_Init()
    {
        bridge.CallMethodReturnVoid("Init");
    }

    /// <summary>
    /// 支付通知
    /// </summary>

    public static void GooglePlay_Pay(string orderid,string productid,int money)
    {
        // money is passed as a Java int, so Pay must take (String, String, int).
        bridge.CallMethodReturnVoid("Pay", orderid, productid, money);
    }

    /// <summary>
    /// //消费   暂时没调用
    /// </summary>
    public static void GooglePlay_Consume(int code, string productID)
    {
        // Sent as (int, String); the Java Consume method must match.
        bridge.CallMethodReturnVoid("Consume", code, productID);
    }
}
