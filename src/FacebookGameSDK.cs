/*
 * Sends purchase events to an Android Java class through a static CSharpCallJavaBridge, first
 * converting the money string to a float.
 */
using System;

public class FacebookGameSDK
{
    //Facebook 逻辑处理
    private const string Facebook_SDK_JAVA_CLASS = "com.dratavo.facebook_android_sdk_lib.MyFacebookSDK";

     /// <summary>
     /// The bridge is created once, when the class is first used, and all calls share it.
     /// </summary>
     static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge(Facebook_SDK_JAVA_CLASS);
     /// <summary>
     /// 脸谱充值转化回调
     /// </summary>
     /// <param name="productid">产品id</param>
     /// <param name="money">支付数额</param>
    public static void Facebook_Event_Purchase(string productid, string money)
    {
        float amount = 0;

        try
        {
            // If money does not parse, the exception is swallowed and amount stays 0, so the event
            // is still sent: "9.99" sends 9.99 and "abc" sends 0.
            amount = float.Parse(money);
        }
        catch (Exception)
        { }

        bridge.CallMethodReturnVoid("Facebook_Event_Purchase", productid, amount);
    }
}
