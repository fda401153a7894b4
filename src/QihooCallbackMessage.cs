/*
 * Receives JSON results from the Java SDK as a Unity message and routes them by callbackType to
 * the init, login, pay or logout handler. A successful init sets isInit on the current platform
 * controller. A successful login fetches the SDK token and starts a signed login request to the
 * game server, whose reply LoginManager.GetLoginResult handles. A successful pay notifies
 * RechargeManager, and a successful logout quits the game.
 */
using LitJson;
using System;
using UnityEngine;

public class QihooCallbackMessage : MonoBehaviour
{
	/// <summary>
	/// Expects a JSON object with a string callbackType, an int code and a data field. If a key is
	/// missing or has another type, the casts below throw before any handler runs.
	/// </summary>
	public void OnQihooGameSdkCallback(string jsonstr)
	{
		this.log("QihooCallbackMessage - OnQihooGameSdkCallback message: jsonstr=" + jsonstr);
		JsonData jd = JsonMapper.ToObject(jsonstr);
		string callbackType = (string)jd["callbackType"];
		int code = (int)jd["code"];
		JsonData data = jd["data"];
		// A callbackType matching none of the four cases falls through the switch and is ignored.
		switch (callbackType)
		{
		case "InitSDK":
			this.OnInitResult(code, (string)data);
			break;
		case "Login":
			this.OnLoginResult(code, (string)data);
			break;
		case "Pay":
			// data is read as a string and wrapped back into a JsonData, so OnPayResult receives
			// the raw text rather than parsed fields.
			this.OnPayResult(code, (JsonData)((string)data));
			break;
		case "Logout":
			this.OnLogoutResult(code, (string)data);
			break;
		}
	}

	private void OnInitResult(int code, string msg)
	{
		this.log(string.Format("QihooCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));
		if (code == QihooErrorCode.QIHOO_SDK_INIT_SUCCESS)
		{
			this.log("init succeeded");
			BasePlatform currentPlatformController = PlatformManager.GetInstance().GetCurrentPlatformController();
			// With no current controller the success is only logged and isInit stays unchanged.
			if (currentPlatformController != null)
			{
				currentPlatformController.isInit = true;
			}
		}
		else
		{
			this.log(string.Format("Failed initing UC game sdk, code={0}, msg={1}", code, msg));
		}
	}

	private void OnLoginResult(int code, string msg)
	{
		this.log(string.Format("QihooCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));
		if (code == QihooErrorCode.QIHOO_SDK_LOGIN_SUCCESS)
		{
			BasePlatform currentPlatformController = PlatformManager.GetInstance().GetCurrentPlatformController();
			if (currentPlatformController != null)
			{
				// Only the token is fetched, and the uin passed on is always string.Empty, so the
				// signature covers just the token and the salt.
				string token = QihooGameSdk.getToken();
				this.SendQihooLoginResultToServer(string.Empty, token);
			}
		}
		else
		{
			// Hiding the panel on a failed login releases the UI that was waiting for the result.
			ForceInputPanel.ShowForceInputPanel(false, null, false, 0f);
			this.log(string.Format("Failed login, code={0}, msg={1}", code, msg));
		}
	}

	private void OnLogoutResult(int code, string msg)
	{
		this.log(string.Format("QihooCallbackMessage - OnLogoutResult: code={0}, msg={1}", code, msg));
		if (code == QihooErrorCode.QIHOO_SDK_LOGOUT_SUCCESS)
		{
			Main.QuitGame();
		}
	}

	private void OnPayResult(int code, JsonData jsonData)
	{
		ForceInputPanel.ShowForceInputPanel(false, null, false, 0f);
		// Only code 1 counts as success. Every other code hides the panel and does nothing more,
		// with no log.
		if (code == 1)
		{
			this.log(string.Format("OnPayResult , code={0}, msg={1}", code, jsonData));
			RechargeManager.GetInstance().OnBuySuccess("success");
		}
	}

	private void log(string msg)
	{
		MonoBehaviour.print(msg);
	}

	public static string GetQihooLoginResultToServerUrl(string sdkUin, string sdkToken)
	{
		// The signature is MUtils.Get16Md5Str of uin, token and salt joined in that order, then
		// uppercased. Reordering the parts would change the hash.
		string md5Str = MUtils.Get16Md5Str(sdkUin + sdkToken + "YOUR_SIGN_SALT").ToUpper();
		string encodeAccesstoken = MUtils.UrlEncode(sdkToken);
		Debug.Log("encodeAccesstoken");
		// The base plus loginMethod acts as a format string: {0} gets the uin, {1} the URL-encoded
		// token, {2} the literal "1" and {3} the signature. A stray brace in the config makes
		// string.Format throw.
		return string.Format(DownloadManager.loginServerInfo + QihooConfig.loginMethod, new object[]
		{
			sdkUin,
			encodeAccesstoken,
			"1",
			md5Str
		});
	}

	public void SendQihooLoginResultToServer(string sdkUin, string sdkToken)
	{
		string qihooLoginResultToServerUrl = QihooCallbackMessage.GetQihooLoginResultToServerUrl(sdkUin, sdkToken);
		if (string.IsNullOrEmpty(qihooLoginResultToServerUrl))
		{
			Debug.LogError("SendQihooLoginResultToServer Url = null ");
			return;
		}
		// Login info is reset before the coroutine starts, so GetLoginResult runs against cleared
		// values.
		LoginManager.SetLoginInfo(false, string.Empty, string.Empty);
		this.log("SendQihooLoginResultToServer");
		NetService.instance.StartNewCoroutine(qihooLoginResultToServerUrl, new RequestServerCallBack(LoginManager.GetInstance().GetLoginResult), false);
	}
}
