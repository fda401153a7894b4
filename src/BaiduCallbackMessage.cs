/*
 * Receives JSON callback strings from the Baidu game SDK on a Unity component, reads the
 * callbackType, code and data fields, and routes each one to a handler. The handlers mark the
 * current platform controller as initialized, hide the forced input panel, report purchases to the
 * recharge manager, quit, or return to login. A successful login takes the SDK's uid and token,
 * builds a signed login-server URL and starts a request whose reply goes to the login manager.
 * Each handler fetches the platform controller from PlatformManager when it runs, so nothing
 * changes on it when no controller is current.
 */
using UnityEngine;
using System.Collections.Generic;
using CallaTor.PX;
using System;



public class BaiduCallbackMessage : MonoBehaviour
{
    static Dictionary<string, int> dj;
    /// <summary>
    /// 
    /// // 例如：参数说明
// code=1（初始化sdk成功sdk返回的消息。以下类似。）
// code=2（初始化sdk失败无回调，直接退出游戏）
// code=3（登录成功所以返回参数包含用户的信息）
// code=4（登录失败登录失败无回调）
// code=5（充值成功）
// code=6（充值失败）
// code=7（退出游戏成功）
// code=8（退出游戏失败，无回调直接进入游戏）
    /// </summary>
    /// <param name="jsonstr"></param>
    public void OnBaiduGameSdkCallback(string jsonstr)
    {
        log("BAIDUCallbackMessage - OnBAIDUGameSdkCallback message: jsonstr=" + jsonstr);
        // The payload must be a JSON object with callbackType, code and data, with callbackType a
        // string and code an integer; otherwise the casts below fail before any handler runs.
        JsonData jd = JsonMapper.ToObject(jsonstr);
        string callbackType = (string)jd["callbackType"];
        int code = (int)jd["code"];
        // msg为json对象，根据不同的消息类型（比如登录，回调json对象的内容也不一样，根据内容情况进行相应处理。）
        JsonData jdata = jd["data"];
        // Callback types other than the five listed fall through the switch and are ignored after
        // the log line.
        switch (callbackType)
        {
            case "InitSDK":
                OnInitResult(code, (string)jdata);
                break;
            case "Login":
                OnLoginResult(code, (string)jdata);
                break;
            case "Pay":
                // For Pay and ChangeUser the data field is read as a string and wrapped back into
                // JsonData before it is passed on.
                OnPayResult(code, (JsonData)(string)jdata);
                break;
            case "Logout":
                OnLogoutResult(code, (string)jdata);
                break;
            case "ChangeUser":
                OnChangeUserResult(code, (JsonData)(string)jdata);
                break;
        }
    }

    private void OnInitResult(int code, string msg)
    {
        log(string.Format("BAIDUCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));

        if (code == BaiduErrorCode.BAIDU_SDK_INIT_SUCCESS)
        {
            log("init succeeded");

            BasePlatform basePlatform = PlatformManager.GetInstance().GetCurrentPlatformController();
            if (basePlatform != null)
            {
                // This is the only place here that sets isInit, and only on the success code, so
                // GetInitState reports true after it.
                basePlatform.isInit = true;
            }
        }
        else
        {
            log(string.Format("Failed initing UC game sdk, code={0}, msg={1}", code, msg));
        }
    }

    private void OnLoginResult(int code, string msg)
    {
        log(string.Format("BAIDUCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));

        if (code == BaiduErrorCode.BAIDU_SDK_LOGIN_SUCCESS)
        {
            BasePlatform basePlatform = PlatformManager.GetInstance().GetCurrentPlatformController();
            if (basePlatform != null)
            {
                // The uid and token are taken from BaiduGameSdk rather than from the callback
                // data; msg is only logged.
                string uid =  BaiduGameSdk.getUID();
                string accessToken = BaiduGameSdk.getToken();
                SendBaiduLoginResultToServer(uid, accessToken);                
            }
        }
        else
        {
            // A failed login hides the forced input panel, which every pay result also hides.
            ForceInputPanel.ShowForceInputPanel(false, null, false);
            log(string.Format("Failed login, code={0}, msg={1}", code, msg));
        }
    }


    private void OnLogoutResult(int code, string msg)
    {
        log(string.Format("BAIDUCallbackMessage - OnLogoutResult: code={0}, msg={1}", code, msg));
        if (code == BaiduErrorCode.BAIDU_SDK_LOGOUT_SUCCESS)
        {
            // 本地注销回调
            Main.QuitGame();
        }
    }

    private void OnPayResult(int code, JsonData jsonData)
    {
        // The panel is hidden before the code is checked, so both success and failure close it.
        ForceInputPanel.ShowForceInputPanel(false, null, false);
        if (code == BaiduErrorCode.BAIDU_SDK_PAY_SUCCESS)
        {
            log(string.Format("OnPayResult , code={0}, msg={1}", code, jsonData));
            // Only the success code reaches the recharge manager; any other code is just logged.
            RechargeManager.GetInstance().OnBuySuccess("success");
        }
        else
        {
            log(string.Format("OnPayResult , code={0}, msg={1}", code, jsonData));

        }
    }

    private void log(string msg)
    {
        print(msg);
    }


    public static string GetBaiduLoginResultToServerUrl(string sdkUin, string sdkToken)
    {
        // The signature is the 16-character MD5 of uin, token and a fixed suffix, upper-cased.
        string safeMd5 = MUtils.Get16Md5Str(sdkUin + sdkToken + "LOGIN_SIGN_KEY_PLACEHOLDER").ToUpper();
        string encodeAccesstoken = MUtils.UrlEncode(sdkToken);
        // BaiduConfig.loginMethod is appended to loginServerInfo, and its placeholders take the
        // uin, the URL-encoded token, the constant "1" and the signature in that order; the raw
        // token goes into the hash and the encoded token goes into the URL.
        return string.Format(DownloadManager.loginServerInfo + BaiduConfig.loginMethod, sdkUin, encodeAccesstoken, "1", safeMd5);
    }

    /// <summary>
    /// http请求调取服务器登录
    /// </summary>
    public void SendBaiduLoginResultToServer(string sdkUin, string sdkToken)
    {
        string url = GetBaiduLoginResultToServerUrl(sdkUin, sdkToken);
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("SendBAIDULoginResultToServer Url = null ");
            return;
        }
        // Login info is cleared before the request starts, so GetLoginResult handles the reply
        // from reset state.
        LoginManager.SetLoginInfo(false, string.Empty, string.Empty);
        log("SendBAIDULoginResultToServer");

        NetService.instance.StartNewCoroutine(url, new RequestServerCallBack(LoginManager.GetInstance().GetLoginResult), false);

    }

    //  回调中的切换账号

    private void OnChangeUserResult(int code, JsonData jsonData)
    {
        Debug.Log("OnChangeUserResult");
        // Only code 1 returns to login; other codes are ignored.
        if (code == 1)
        {
            Main.ReturnTOLogin(true,true);
        }
    }



}
