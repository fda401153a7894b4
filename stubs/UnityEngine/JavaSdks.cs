// Stand-in for the SDKs' Java side on the phone where it answers the game: store billing (GooglePlay, OneStore and
// its IAP sample) and the Baidu and Qihoo SDKs. An answer is what the SDK's UnitySendMessage delivers: a SendMessage
// to the game's callback object on the next frame. This phone has no store or SDK account: every purchase is answered
// unpaid and every SDK sign-in as failed. Only a test's own call to AnswerNextPurchase gives a purchase another answer.
using System.Collections.Generic;

namespace UnityEngine
{
    public class JavaSdks : MonoBehaviour
    {
        /// <summary>The object the game's callback components are on (the game's PlatformManager.CALLBACK_OBJECT).</summary>
        const string CALLBACK_OBJECT = "PlatformCallback";

        static JavaSdks current;
        readonly Queue<KeyValuePair<string, string>> pending = new Queue<KeyValuePair<string, string>>();
        string nextPurchase;

        static JavaSdks Current()
        {
            if (current == null)
            {
                GameObject go = new GameObject("JavaSdks");
                DontDestroyOnLoad(go);
                current = go.AddComponent<JavaSdks>();
            }
            return current;
        }

        /// <summary>For a test: the next purchase gets this answer (the SDK's own form) instead of "unpaid".</summary>
        internal static void AnswerNextPurchase(string result)
        {
            Current().nextPurchase = result;
        }

        static void Send(string method, string message)
        {
            Current().pending.Enqueue(new KeyValuePair<string, string>(method, message));
        }

        static void Purchase(string method, string unpaid)
        {
            JavaSdks sdks = Current();
            Send(method, sdks.nextPurchase ?? unpaid);
            sdks.nextPurchase = null;
        }

        void Update()
        {
            while (pending.Count > 0)
            {
                KeyValuePair<string, string> message = pending.Dequeue();
                GameObject target = GameObject.Find(CALLBACK_OBJECT);
                Debug.Log("[android] UnitySendMessage(" + CALLBACK_OBJECT + ", " + message.Key + ", " + message.Value + ")");
                if (target != null) target.SendMessage(message.Key, message.Value);
            }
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
            }
            return null;
        }
    }
}
