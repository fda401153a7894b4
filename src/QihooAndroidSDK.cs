/*
 * Maps BasePlatform calls onto QihooGameSdk when running on Android. Init passes the configured
 * app id and key, login passes a user-info URL built from the login server base, and logout and
 * payment forward directly. Results come back later through QihooCallbackMessage, which marks the
 * controller as initialised and finishes the server login. Center and the user queries are empty
 * on every platform.
 */
using UnityEngine;

public class QihooAndroidSDK : BasePlatform
{
	public override void pxPlatformInit()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			// The third argument, apptype, is always 0 here.
			QihooGameSdk.initSDK(QihooConfig.appid, QihooConfig.appKey, 0);
		}
	}

	public override void pxPlatformLogin()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			// The URL is the login server base with QihooConfig.getUserInfoUrl appended, and the
			// Java side receives it as one string.
			QihooGameSdk.login(DownloadManager.loginServerInfo + QihooConfig.getUserInfoUrl);
		}
	}

	public override void pxPlatformCenter()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
		}
	}

	public override void pxPlatformLogout()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			QihooGameSdk.logout();
		}
	}

	public override void pxPlatformUserID()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
		}
	}

	public override void pxPlatformUserName()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
		}
	}

	public override void pxPlatformIsLog()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
		}
	}

	public override void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			// Logs the amount and bill number before the call, so a payment attempt shows in the
			// log even if the Java call fails.
			Debug.Log("qihoo pxPlatformPayRMB " + amount + " " + paramBillNo);
			string roleUid = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
			string roleName = RoleDataCenter.roleInfoData.roleInfoBean.name;
			// The exchange rate "1222" and server id 1000 are fixed literals, and zoneID and
			// paramRoleId are not forwarded. The notify URL is the login server base plus
			// QihooConfig.chargeMethod.
			QihooGameSdk.pay("1222", amount.ToString(), 1000, paramBillNo, paramBillTitle, productID, roleUid, roleName, "appName", DownloadManager.loginServerInfo + QihooConfig.chargeMethod);
		}
	}
}
