/*
 * Provides one shared AppStoreGameSDK object for App Store charging, created by GetInstance on
 * first use. SDKInitCharge scans the charge templates for the current app, and SDKBuyProduct hands
 * each order to AppStoreCallBackMessage.
 */
using System.Collections.Generic;
using System.Text;


public class AppStoreGameSDK
{
    static AppStoreGameSDK _instance;
    public AppStoreGameSDK()
	{
	
	}

    /// <summary>
    /// Lazily creates the shared instance on the first call and returns that same object on every
    /// later call.
    /// </summary>
    public static AppStoreGameSDK GetInstance()
    {
        if (_instance == null)
        {
            _instance = new AppStoreGameSDK();
        }
        return _instance;
    }

    /// <summary>
    /// 初始化设置
    /// </summary>
    public void SDKInitCharge()
    {
        UnityEngine.Debug.Log("AppStoreGameSDK SDKInitCharge");
        StringBuilder strb = new StringBuilder();
        List<ChargeTemplateVO> list = ChargeDataCenter.GetChargeStatusTempData();
        foreach (ChargeTemplateVO vo in list)
        {
            // Only templates whose platform equals DownloadManager.AppId and that name an
            // appstoreType are collected, each followed by '#', e.g. types A and B give "A#B#".
            if (vo.platform == DownloadManager.AppId && !string.IsNullOrEmpty(vo.appstoreType))
            {
                strb.Append(vo.appstoreType);
                strb.Append("#");

            }
        }
    }

    ///<summary>
    ///AppStore充值
    ///</summary>
    public void SDKBuyProduct(string orderId, string amount, string productID)
    {
        AppStoreCallBackMessage.GetInstance().AddOrder(orderId, amount, productID);
    }
}
