using UnityEngine;

/// <summary>
/// Buying a charge pack: the game server makes the order (CG_Charge_Direct), the platform's SDK takes the payment,
/// and the game server credits only what the payment check has confirmed (CG_Check_Charge_Status). The busy panel
/// stays up until the SDK or the check answers.
/// </summary>
public class RechargeManager
{
    private static RechargeManager instance;

    public static RechargeManager GetInstance()
    {
        if (instance == null)
        {
            instance = new RechargeManager();
        }
        return instance;
    }

    public void SDKRecharge(ChargeTemplateVO vo)
    {
        ForceInputPanel.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_Charge"), true);
        ChargeCGMessage.CG_Charge_Direct(vo.ID);
    }

    /// <summary>
    /// The order is made: the platform's SDK is asked to pay it. With no order, template or store nothing is paid.
    /// </summary>
    public void OnChargeDirect(GC_Charge_Direct_Msg msg)
    {
        ChargeTemplateVO vo = ChargeTemplateVODataCenter.GetTemplateVO(msg.chargeId);
        BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (string.IsNullOrEmpty(msg.billNo) || vo == null)
        {
            ForceInputPanel.ShowForceInputPanel(false);
            return;
        }
        Debug.Log("charge order " + msg.billNo + " for " + vo.appstoreType);
        if (Main.platformType == EmPlatformType.PLATFORM_APPSTORE)
        {
            AppStoreGameSDK.GetInstance().SDKBuyProduct(msg.billNo, vo.chargeRmb.ToString(), vo.appstoreType);
            return;
        }
        // A platform without a controller of its own has no store to pay with.
        if (platform == null || platform.GetType() == typeof(BasePlatform))
        {
            ForceInputPanel.ShowForceInputPanel(false);
            return;
        }
        int zoneID;
        int.TryParse(LoginManager.GetEffectServerId(), out zoneID);
        platform.pxPlatformPayRMB((int)vo.chargeRmb, msg.billNo, vo.name, RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString(),
            zoneID, vo.appstoreType, vo.awardNum, vo.isMonthCard);
    }

    /// <summary>
    /// The SDK reports a payment: the game server is asked to credit what it can confirm.
    /// </summary>
    public void OnBuySuccess(string result)
    {
        ChargeCGMessage.CG_Check_Charge_Status();
    }

    /// <summary>
    /// The account server has confirmed the payment of an order: the game server is asked to credit it.
    /// </summary>
    public void AddOrder(long orderId)
    {
        Debug.Log("charge order confirmed " + orderId);
        ChargeCGMessage.CG_Check_Charge_Status();
    }
}
