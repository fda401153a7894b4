/*
 * Static wrapper that calls static methods on a fixed Java class through Unity's Android bridge.
 * Void calls such as initSDK, login, logout and pay go through callSdkApi, which looks the method
 * up by name and passes the arguments in order; getUID, getSessionID and getToken call the class
 * directly because they return a string. Each call logs its name first.
 */
using UnityEngine;

public class BaiduGameSdk : MonoBehaviour{

    private const string SDK_JAVA_CLASS = "com.dratavo.fblx.baidu.BaiduGameSdk";

    /**
     * 初始化sdk
     * @params appid - 应用的平台方式(1.0.0),
     * @params apptype - 应用渠道
     * @params appKey - 应用唯一标识
     */

    public static void initSDK(string appid, string appKey, int apptype)
    {
        print("call initSDK....");
        // Arguments go across as appid, appKey, apptype, so the Java initSDK must take them in
        // that order.
        callSdkApi("initSDK", appid, appKey, apptype);
    }

    /**
     * 登录入口,此方法为外部调用
     */
    public static void login(string getUserInfoUrl)
    {
        print("call login....");
        callSdkApi("login", getUserInfoUrl);
    }

    /**
     * 退出登录
     */
    public static void logout()
    {
        print("call logout....");
        callSdkApi("logout");
    }

    public static string getUID()
    {
        log("Unity3D getUID calling...");
        using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            // A fresh Java class handle is opened for each call and the using block releases it
            // once the string is returned.
            return jc.CallStatic<string>("getUID");
        }
    }

    public static string getSessionID()
    {
        log("Unity3D getSessionID calling...");
        using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            return jc.CallStatic<string>("getSessionID");
        }
    }

    public static string getToken()
    {
        log("Unity3D getToken calling...");
        using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            return jc.CallStatic<string>("getToken");
        }
    }




    /**
     * 支付
     * @param exchangeRate - 此字段用作兑换描述使用，如果为空，默认为1元=1钻石=10金币，如果要修改比例，请传入此字段,
     *                      例如用作多级道具描述，1元=1000金币
     * @param amount - 应用开发商货币单位需要充值的金额,一进制为单位, 处理内部兑换
     * @param serverId - 开发者当前服务器ID
     * @param appOrderId - 由CP生成的唯一ID
     * @param productName - 产品名称
     * @param appUserId - CP用户ID
     * @param appUserName - CP用户名
     * @param appName - CP游戏名
     */
    public static void pay(string exchangeRate, string amount, int serverId, string appOrderId,
            string productName, string productId, string appUserId, string appUserName,
            string appName, string notifyUrl)
    {
        // All ten arguments are forwarded unchanged and in order; serverId travels as an int and
        // the rest as strings.
        callSdkApi("pay", exchangeRate, amount, serverId, appOrderId,
                productName, productId, appUserId,
               appUserName, appName, notifyUrl);

    }

    private static void callSdkApi(string apiName, params object[] args)
    {
        log("Unity3D " + apiName + " calling...");
        using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            // The params array is matched against the Java method's signature, so argument count
            // and types must agree with the Java side.
            jc.CallStatic(apiName, args);
        }
    }

    private static void log(string msg)
    {
        print(msg);
    }
}
