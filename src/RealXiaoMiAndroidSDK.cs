/*
 * Connects the XiaoMi build to RealXiaoMiGameSdk; both start-up and payment reach the SDK only on
 * Android, elsewhere they do nothing.
 */
using UnityEngine;

/// <summary>
/// The XiaoMi build's platform: its SDK starts and pays through RealXiaoMiGameSdk.
/// </summary>
public class RealXiaoMiAndroidSDK : BasePlatform
{
	public override void pxPlatformInit()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			RealXiaoMiGameSdk.initSDK(RealXiaoMiConfig.appid, RealXiaoMiConfig.appKey);
		}
	}

	public override void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			// The amount goes over as a string with the role's name; zoneID, awardYuanBao and
			// monthCard are not passed on.
			RealXiaoMiGameSdk.pay(amount.ToString(), paramBillNo, paramBillTitle, productID, paramRoleId, RoleDataCenter.roleInfoData.roleInfoBean.name);
		}
	}
}
