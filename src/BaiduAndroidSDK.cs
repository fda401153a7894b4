/*
 * Baidu channel version of the BasePlatform hooks, forwarding init, login, logout and payment to
 * the BaiduGameSdk wrapper. Every override acts only when running on Android, so in the editor or
 * on other platforms each call does nothing.
 */
using UnityEngine;
//
// 百度Android
//

public class BaiduAndroidSDK : BasePlatform
{

    public override void pxPlatformInit()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Passes the configured app id and key with an app type of 0; BaiduGameSdk.initSDK
            // forwards them to the Java side in that order.
            BaiduGameSdk.initSDK(BaiduConfig.appid, BaiduConfig.appKey, 0);
        }
    }

    /// <summary>
    /// 登陆
    /// </summary>
    public override void pxPlatformLogin()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Login is started with an empty user-info URL.
            BaiduGameSdk.login(string.Empty);
        }
    }

    /// <summary>
    /// 显示器
    /// </summary>
    public override void pxPlatformCenter()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
        }
    }

    /// <summary>
    /// 退出
    /// </summary>
    public override void pxPlatformLogout()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            BaiduGameSdk.logout();
        }
    }

    // 获取UID
   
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

    public override void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle,
                string paramRoleId, int zoneID,
                string productID, int awardYuanBao, int monthCard)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("baidu pxPlatformPayRMB " + amount + " " + paramBillNo);
            // The current character's role key and name become the app user id and user name of
            // the Baidu order, so RoleDataCenter's role info must be loaded before paying.
            string roleUid = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
            string roleName = RoleDataCenter.roleInfoData.roleInfoBean.name;
            // The bill number is sent as the order id and the bill title as the product name, with
            // a fixed server id of 1000 and the amount converted to a string.
            BaiduGameSdk.pay("1222", amount.ToString(), 1000, paramBillNo, paramBillTitle,
             "productId", roleUid, roleName,
                "appName", "");
        }
    }
}
