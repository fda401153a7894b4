/*
 * Receives JSON results from the Java SDK as a Unity message and routes them by callbackType to
 * the init, login or pay handler. A successful init sets isInit on the current platform
 * controller. A successful login reads the uid and session id from RealXiaoMiGameSdk and sends a
 * signed login request to the game server, whose reply LoginManager.GetLoginResult handles. A
 * successful pay notifies RechargeManager. Failed logins hide the ForceInputPanel, failed pays
 * hide it and log, and no logout callback is handled here.
 */
using LitJson;
using System;
using UnityEngine;

public class RealXiaoMiCallbackMessage : MonoBehaviour
{
	/// <summary>
	/// Expects a JSON object with a string callbackType, an int code and a data field. If a key is
	/// missing or has another type, the casts throw before dispatch.
	/// </summary>
	public void OnRealXiaoMiGameSdkCallback(string jsonstr)
	{
		this.log("RealXiaoMiCallbackMessage - OnRealXiaoMiGameSdkCallback message: jsonstr=" + jsonstr);
		JsonData jd = JsonMapper.ToObject(jsonstr);
		string callbackType = (string)jd["callbackType"];
		int code = (int)jd["code"];
		JsonData data = jd["data"];
		// Any callbackType other than InitSDK, Login or Pay, including a logout result, is
		// silently ignored.
		switch (callbackType)
		{
		case "InitSDK":
			this.OnInitResult(code, (string)data);
			break;
		case "Login":
			this.OnLoginResult(code, (string)data);
			break;
		case "Pay":
			// data is read as a string and rewrapped as JsonData, so the pay handler gets the raw
			// text and only logs it.
			this.OnPayResult(code, (JsonData)((string)data));
			break;
		}
	}

	private void OnInitResult(int code, string msg)
	{
		this.log(string.Format("RealXiaoMiCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));
		if (code == RealXiaoMiErrorCode.REALXIAOMI_SDK_INIT_SUCCESS)
		{
			this.log("init succeeded");
			BasePlatform currentPlatformController = PlatformManager.GetInstance().GetCurrentPlatformController();
			// Without a current controller the success is logged but isInit is not set.
			if (currentPlatformController != null)
			{
				currentPlatformController.isInit = true;
			}
		}
		else
		{
			this.log(string.Format("Failed initing RealXiaoMi game sdk, code={0}, msg={1}", code, msg));
		}
	}

	private void OnLoginResult(int code, string msg)
	{
		this.log(string.Format("RealXiaoMiCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));
		if (code == RealXiaoMiErrorCode.REALXIAOMI_SDK_LOGIN_SUCCESS)
		{
			BasePlatform currentPlatformController = PlatformManager.GetInstance().GetCurrentPlatformController();
			if (currentPlatformController != null)
			{
				// Both values are read from the Java side synchronously inside this callback, so
				// they reflect the session that just logged in.
				string uID = RealXiaoMiGameSdk.getUID();
				string sessionID = RealXiaoMiGameSdk.getSessionID();
				// The session id is passed in the token position, so it is both signed and
				// URL-encoded as the token.
				this.SendRealXiaoMiLoginResultToServer(uID, sessionID);
			}
		}
		else
		{
			// Hiding the panel on failure frees the UI that was waiting for the login result.
			ForceInputPanel.ShowForceInputPanel(false, null, false, 0f);
			this.log(string.Format("Failed login, code={0}, msg={1}", code, msg));
		}
	}

	private void OnPayResult(int code, JsonData jsonData)
	{
		ForceInputPanel.ShowForceInputPanel(false, null, false, 0f);
		// Only code 1 counts as success. Any other code hides the panel and logs the failure
		// without notifying RechargeManager.
		if (code == 1)
		{
			this.log(string.Format("RealXiaoMiCallbackMessage OnPayResult , code={0}, msg={1}", code, jsonData));
			RechargeManager.GetInstance().OnBuySuccess("success");
		}
		else
		{
			this.log(string.Format("RealXiaoMiCallbackMessage OnPayResult  failed , code={0}, msg={1}", code, jsonData));
		}
	}

	private void log(string msg)
	{
		MonoBehaviour.print(msg);
	}

	public static string GetRealXiaoMiLoginResultToServerUrl(string sdkUin, string sdkToken)
	{
		// The signature is MUtils.Get16Md5Str of uid, session id and salt joined in that order,
		// then uppercased.
		string md5Str = MUtils.Get16Md5Str(sdkUin + sdkToken + "YOUR_SIGN_SALT").ToUpper();
		string encodeAccesstoken = MUtils.UrlEncode(sdkToken);
		Debug.Log("encodeAccesstoken");
		// RealXiaoMiConfig.loginMethod, appended to the server base, must contain {0} to {3} for
		// the uid, the encoded session id, "1" and the signature. An unmatched brace makes
		// string.Format throw.
		return string.Format(DownloadManager.loginServerInfo + RealXiaoMiConfig.loginMethod, new object[]
		{
			sdkUin,
			encodeAccesstoken,
			"1",
			md5Str
		});
	}

	public void SendRealXiaoMiLoginResultToServer(string sdkUin, string sdkToken)
	{
		string realXiaoMiLoginResultToServerUrl = RealXiaoMiCallbackMessage.GetRealXiaoMiLoginResultToServerUrl(sdkUin, sdkToken);
		if (string.IsNullOrEmpty(realXiaoMiLoginResultToServerUrl))
		{
			Debug.LogError("SendRealXiaoMiLoginResultToServer Url = null ");
			return;
		}
		// Login info is cleared before the request, so LoginManager.GetLoginResult handles the
		// reply with reset values.
		LoginManager.SetLoginInfo(false, string.Empty, string.Empty);
		this.log("SendRealXiaoMiLoginResultToServer");
		NetService.instance.StartNewCoroutine(realXiaoMiLoginResultToServerUrl, new RequestServerCallBack(LoginManager.GetInstance().GetLoginResult), false);
	}
}
