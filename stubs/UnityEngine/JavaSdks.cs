// Stand-in for the SDKs' Java side on the phone where it answers the game: store billing (GooglePlay, OneStore and
// its IAP sample) and the Baidu, Qihoo, XiaoMi and HW SDKs; it also delivers the iPhone store's answers (StoreKit.cs).
// An answer is what the SDK's UnitySendMessage delivers: a SendMessage to the game's callback object on the next
// frame. This phone has no store or SDK account: every purchase is answered unpaid, always (the OneStore, Baidu,
// Qihoo, XiaoMi and HW answers name the caller's order), and every SDK sign-in as failed.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class JavaSdks
    {
        /// <summary>The object the game's callback components are on (the game's PlatformManager.CALLBACK_OBJECT).</summary>
        const string CALLBACK_OBJECT = "PlatformCallback";

        /// <summary>Delivers the answers on the next frame, as UnitySendMessage does.</summary>
        class Delivery : MonoBehaviour
        {
            internal static Delivery current;
            internal readonly Queue<string[]> pending = new Queue<string[]>();

            void Update()
            {
                while (pending.Count > 0)
                {
                    string[] m = pending.Dequeue();
                    GameObject target = GameObject.Find(m[1]);
                    Debug.Log("[" + m[0] + "] UnitySendMessage(" + m[1] + ", " + m[2] + ", " + m[3] + ")");
                    if (target != null) target.SendMessage(m[2], m[3]);
                }
            }
        }

        static Delivery Current()
        {
            if (Delivery.current == null)
            {
                GameObject go = new GameObject("JavaSdks");
                Object.DontDestroyOnLoad(go);
                Delivery.current = go.AddComponent<Delivery>();
            }
            return Delivery.current;
        }

        static void Send(string method, string message)
        {
            Send("android", CALLBACK_OBJECT, method, message);
        }

        internal static void Send(string device, string target, string method, string message)
        {
            Current().pending.Enqueue(new[] { device, target, method, message });
        }

        static string Json(string type, string code, string data = "\"\"")
        {
            return "{\"callbackType\":\"" + type + "\",\"code\":" + code + ",\"data\":" + data + "}";
        }

        /// <summary>The data of an unpaid answer: the caller's order, as an object.</summary>
        static string Order(object orderId)
        {
            return "{\"appOrderId\":\"" + orderId + "\"}";
        }

        /// <summary>The same order as a string of JSON, for the callbacks that read their data as a string.</summary>
        static string OrderText(object orderId)
        {
            return "\"" + Order(orderId).Replace("\"", "\\\"") + "\"";
        }

        /// <summary>AndroidJavaObject.Answer: the calls these SDKs answer; the rest keep their default result.</summary>
        internal static object Answer(string javaClass, string method, object[] args)
        {
            switch (javaClass + "." + method)
            {
                case "com.calronex.te.g.GooglePlayGameSdk.Pay":
                    Send("OnGooglePlay_PayResult", "0");
                    break;
                case "com.calronex.te.t.OneStoreGameSdk.InitPlugin":
                    Send("OnOneStoreGameSdkCallback", Json("InitSDK", "\"0\""));
                    break;
                case "com.calronex.te.t.OneStoreGameSdk.PaymentRequest":
                    Send("OnOneStoreGameSdkCallback", Json("PurchaseComplete", "\"-1\"", OrderText(args[3])));
                    break;
                case "com.skplanet.iap.unity.IapManager.InitPlugin":
                    return true;
                case "com.skplanet.iap.unity.IapManager.PaymentRequest":
                    Send("PurchaseComplete", "{\"result\":{\"code\":\"-1\",\"message\":\"not paid\"}}");
                    break;
                case "com.skplanet.iap.unity.IapManager.CommandRequest":
                    Send("CommandComplete", "{\"result\":{\"code\":\"0\",\"product\":[]}}");
                    break;
                case "com.dratavo.fblx.baidu.BaiduGameSdk.initSDK":
                    Send("OnBaiduGameSdkCallback", Json("InitSDK", "1"));
                    break;
                case "com.dratavo.fblx.baidu.BaiduGameSdk.login":
                    Send("OnBaiduGameSdkCallback", Json("Login", "4"));
                    break;
                case "com.dratavo.fblx.baidu.BaiduGameSdk.pay":
                    Send("OnBaiduGameSdkCallback", Json("Pay", "6", OrderText(args[3])));
                    break;
                case "com.dratavo.fblx.baidu.BaiduGameSdk.logout":
                    Send("OnBaiduGameSdkCallback", Json("Logout", "7"));
                    break;
                case "com.dratavo.fblx.qihoo.QihooGameSdk.initSDK":
                    Send("OnQihooGameSdkCallback", Json("InitSDK", "2"));
                    break;
                case "com.dratavo.fblx.qihoo.QihooGameSdk.login":
                    Send("OnQihooGameSdkCallback", Json("Login", "0"));
                    break;
                case "com.dratavo.fblx.qihoo.QihooGameSdk.pay":
                    Send("OnQihooGameSdkCallback", Json("Pay", "0", OrderText(args[3])));
                    break;
                case "com.dratavo.fblx.qihoo.QihooGameSdk.logout":
                    Send("OnQihooGameSdkCallback", Json("Logout", "3"));
                    break;
                case "com.dratavo.fblx.realxiaomi.RealXiaoMiGameSdk.initSDK":
                    Send("OnRealXiaoMiGameSdkCallback", Json("InitSDK", "2"));
                    break;
                case "com.dratavo.fblx.realxiaomi.RealXiaoMiGameSdk.login":
                    Send("OnRealXiaoMiGameSdkCallback", Json("Login", "0"));
                    break;
                case "com.dratavo.fblx.realxiaomi.RealXiaoMiGameSdk.pay":
                    Send("OnRealXiaoMiGameSdkCallback", Json("Pay", "0", OrderText(args[1])));
                    break;
                case "com.dratavo.fblx.hw.HWGameSdk.init":
                    Send("OnHWGameSdkCallback", Json("init", "0"));
                    break;
                case "com.dratavo.fblx.hw.HWGameSdk.pay":
                    Send("OnHWGameSdkCallback", Json("pay", "0", Order(args[1])));
                    break;
            }
            return null;
        }
    }
}
