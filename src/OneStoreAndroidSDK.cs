/*
 * Adapts the BasePlatform contract for the OneStore path. Every override first checks that the
 * game is running on Android, and only payment does any work there. Payment reads the current
 * role's key and name from RoleDataCenter and hands them to OneStoreGameSdk.PaymentRequest. Init,
 * login, center, logout and the user queries do nothing on any platform, so nothing in this class
 * sets isInit or starts a login.
 */
using UnityEngine;

public class OneStoreAndroidSDK : BasePlatform
{
	public override void pxPlatformInit()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
		}
	}

	public override void pxPlatformLogin()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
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
			// roleKey is turned into text because the SDK bridge takes the user id as a string
			// parameter.
			string roleUid = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
			string roleName = RoleDataCenter.roleInfoData.roleInfoBean.name;
			// The notify URL is the login server base with the configured charge method appended.
			// The literals "100" and 1000 fill the exchange rate and server id slots, and neither
			// zoneID nor paramRoleId is forwarded.
			OneStoreGameSdk.PaymentRequest("100", amount.ToString(), 1000, paramBillNo, paramBillTitle, productID, roleUid, roleName, "appName", DownloadManager.loginServerInfo + MinoLorConfig.chargeMethod, awardYuanBao, monthCard);
		}
	}

	/// <summary>
	/// Always returns the same fixed string, whatever the runtime platform.
	/// </summary>
	public override string GetCommentUrlInDiffSDK()
	{
		return "http://tsto.re/0000700369";
	}
}
