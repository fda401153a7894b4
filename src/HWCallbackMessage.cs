/*
 * Handles JSON callbacks from the HW SDK. An init callback with code 1 carries an access token,
 * which is stored in the current platform controller's sessionStr and sent to the login server in
 * a signed URL, with the reply handled by the login manager. Pay callbacks hide the forced input
 * panel and report success to the recharge manager on code 1. Change-user callbacks with code 1
 * return to login. Each handler receives the whole parsed object, and login is driven by the init
 * result.
 */
using UnityEngine;
using System.Collections.Generic;
using CallaTor.PX;
using System;

public class HWCallbackMessage : MonoBehaviour
{
    private const string CALLBACK_INIT = "init";
    private const string CALLBACK_PAY = "pay";
    private const string CALLBACK_CHANGE_USER = "change_user";
    static Dictionary<string, int> dk;

    public void OnHWGameSdkCallback(string jsonstr)
    {
        Debug.Log("HWCallbackMessage - OnHWGameSdkCallback message received");
        JsonData jd = JsonMapper.ToObject(jsonstr);
        string callbackType = (string)jd["callbackType"];
        int code = (int)jd["code"];
        // Types other than init, pay and change_user hit the default case and are ignored.
        switch (callbackType)
        {
            case CALLBACK_INIT:
                OnInitResult(code, jd);
                break;
            case CALLBACK_PAY:
                OnPayResult(code, jd);
                break;
            case CALLBACK_CHANGE_USER:
                OnChangeUserResult(code, jd);
                break;
            default:
                break;
        }
    }

    private void OnInitResult(int code, JsonData jsonData)
    {
       
        if (code == 1)
        {
            // The token is read from the nested data.accesstoken field of the callback.
            string accesstoken = (string)jsonData["data"]["accesstoken"];
            BasePlatform basePlatform = PlatformManager.GetInstance().GetCurrentPlatformController();
            if (basePlatform != null)
            {
                basePlatform.sessionStr = accesstoken;
                // UIN is cleared because this path carries only a token, and the URL below is
                // built from the token alone.
                basePlatform.UIN = string.Empty;
                SendHWLoginResultToServer(basePlatform.sessionStr);
            }
        }
        else
        {
            // A failed init hides the forced input panel, as every pay result does.
            ForceInputPanel.ShowForceInputPanel(false, null, false);
        }
    }

    private void OnPayResult(int code, JsonData jsonData)
    {
        ForceInputPanel.ShowForceInputPanel(false, null, false);
        if (code == 1)
            RechargeManager.GetInstance().OnBuySuccess("success");
    }
    //  回调中的切换账号

    private void OnChangeUserResult(int code, JsonData jsonData)
    {
        Debug.Log("OnChangeUserResult");
        if (code == 1)
        {
            Main.ReturnTOLogin(true, true);
        }
       
    }

    public static string GetHWLoginResultToServerUrl(string sdkToken)
    {
        // Signed like the Baidu login but without a uin: the 16-character MD5 of the token plus a
        // fixed suffix, upper-cased.
        string safeMd5 = MUtils.Get16Md5Str(sdkToken + "LOGIN_SIGN_KEY_PLACEHOLDER").ToUpper();
        string encodeAccesstoken = MUtils.UrlEncode(sdkToken);

        // The placeholders of HWContant.loginMethod take the URL-encoded token, "1" and the
        // signature in that order.
        return string.Format(DownloadManager.loginServerInfo + HWContant.loginMethod, encodeAccesstoken, "1", safeMd5);
    }

    public void SendHWLoginResultToServer(string sdkToken)
    {
        string url = GetHWLoginResultToServerUrl(sdkToken);
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("SendUCLoginResultToServer Url = null ");
            return;
        }
        // Login info is cleared before the request, as on the Baidu path, so GetLoginResult starts
        // from reset state.
        LoginManager.SetLoginInfo(false, string.Empty, string.Empty);
        Debug.Log("SendUCLoginResultToServer");

        NetService.instance.StartNewCoroutine(url, new RequestServerCallBack(LoginManager.GetInstance().GetLoginResult),false);
    }
}
