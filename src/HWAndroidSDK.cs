using UnityEngine;

/// <summary>
/// The HW build's platform: its SDK's start signs the player in, and it pays through HWGameSdk.
/// </summary>
public class HWAndroidSDK : BasePlatform
{
	public override void pxPlatformInit()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			HWGameSdk.init();
		}
	}

	public override void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId, int zoneID,
		string productID, int awardYuanBao, int monthCard)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			HWGameSdk.pay(amount.ToString(), paramBillNo, paramBillTitle, productID, paramRoleId, RoleDataCenter.roleInfoData.roleInfoBean.name);
		}
	}
}
