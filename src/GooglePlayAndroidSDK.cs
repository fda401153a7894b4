/*
 * A Google Play adapter over BasePlatform in which only init and pay reach GooglePlayGameSDK, each
 * guarded so it runs only on Android. The login, center, logout and query overrides have empty
 * Android branches and do nothing. It also returns a fixed store page URL.
 */
using UnityEngine;


public class GooglePlayAndroidSDK : BasePlatform
{
    /// <summary>
    /// 初始化
    /// </summary>
    public override void pxPlatformInit()
    {
        // Off Android, for example in the editor, init is skipped, so isInit is left unchanged.
        if (Application.platform == RuntimePlatform.Android)
        {
            GooglePlayGameSDK.GooglePlay_Init();
        }
    }

    /// <summary>
    /// 登陆
    /// </summary>
    public override void pxPlatformLogin()
    {

        if (Application.platform == RuntimePlatform.Android)
        {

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

        }
    }

    // 获取UID
    public override void pxPlatformUserID()
    {
        if (Application.platform == RuntimePlatform.Android)
        {

        }
    }

    // 获取账号名
    public override void pxPlatformUserName()
    {
        if (Application.platform == RuntimePlatform.Android)
        {

        }
    }

    // 获取是否登陆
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
            // Only the bill number, product id and amount are passed on; the title, role, zone,
            // reward and month-card arguments are dropped.
            GooglePlayGameSDK.GooglePlay_Pay(paramBillNo, productID, amount);
        }
    }

    public override string GetCommentUrlInDiffSDK()
    {
        // The same fixed store listing is returned whatever the runtime platform.
        return "https://play.google.com/store/apps/details?id=com.calronex.te.g";
    }
}
