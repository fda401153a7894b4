// Stand-in for the SDKs' Java side on the phone where it answers the game: store billing (GooglePlay, OneStore and
// its IAP sample) and the Baidu, Qihoo, XiaoMi and HW SDKs; it also delivers the iPhone store's answers (StoreKit.cs).
// An answer is what the SDK's UnitySendMessage delivers: a SendMessage to the game's callback object on the next
// frame. This phone has no store or SDK account: every purchase is answered unpaid and every SDK sign-in as failed.
// Only a test's own call to AnswerNextPurchase gives a purchase another answer: it is internal, seen by the test
// project alone, and the object that delivers the answers carries no member that could set it.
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
            internal string nextPurchase;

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

        /// <summary>For a test: the next purchase gets this answer (the store's own form) instead of "unpaid".</summary>
        internal static void AnswerNextPurchase(string result)
        {
            Current().nextPurchase = result;
        }

        static void Send(string method, string message)
        {
            Send("android", CALLBACK_OBJECT, method, message);
        }

        static void Send(string device, string target, string method, string message)
        {
            Current().pending.Enqueue(new[] { device, target, method, message });
        }

        static void Purchase(string method, string unpaid)
        {
            Purchase("android", CALLBACK_OBJECT, method, unpaid);
        }

        internal static void Purchase(string device, string target, string method, string unpaid)
        {
            Delivery delivery = Current();
            Send(device, target, method, delivery.nextPurchase ?? unpaid);
            delivery.nextPurchase = null;
        }

        static string Json(string type, string code)
        {
            return "{\"callbackType\":\"" + type + "\",\"code\":" + code + ",\"data\":\"\"}";
        }

        /// <summary>AndroidJavaObject.Answer: the calls these SDKs answer; the rest keep their default result.</summary>
        internal static object Answer(string javaClass, string method, object[] args)
        {
            switch (javaClass + "." + method)
            {
                case "com.calronex.te.g.GooglePlayGameSdk.Pay":
                    Purchase("OnGooglePlay_PayResult", "0");
                    break;
                case "com.calronex.te.t.OneStoreGameSdk.InitPlugin":
                    Send("OnOneStoreGameSdkCallback", Json("InitSDK", "\"0\""));
                    break;
                case "com.calronex.te.t.OneStoreGameSdk.PaymentRequest":
                    Purchase("OnOneStoreGameSdkCallback", Json("PurchaseComplete", "\"-1\""));
                    break;
                case "com.skplanet.iap.unity.IapManager.InitPlugin":
                    return true;
                case "com.skplanet.iap.unity.IapManager.PaymentRequest":
                    Purchase("PurchaseComplete", "{\"result\":{\"code\":\"-1\",\"message\":\"not paid\"}}");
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
                    Purchase("OnBaiduGameSdkCallback", Json("Pay", "6"));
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
                    Purchase("OnQihooGameSdkCallback", Json("Pay", "0"));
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
                    Purchase("OnRealXiaoMiGameSdkCallback", Json("Pay", "0"));
                    break;
                case "com.dratavo.fblx.hw.HWGameSdk.init":
                    Send("OnHWGameSdkCallback", Json("init", "0"));
                    break;
                case "com.dratavo.fblx.hw.HWGameSdk.pay":
                    Purchase("OnHWGameSdkCallback", Json("pay", "0"));
                    break;
            }
            return null;
        }
    }
}
