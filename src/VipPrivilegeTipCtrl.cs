using UnityEngine;

/// <summary>
/// The tip under a purchase: how many purchases the next VIP level allows; hidden at the top level.
/// </summary>
public class VipPrivilegeTipCtrl : MonoBehaviour
{
    public UILabel tipLabel;

    public void SetCtrl()
    {
        int nextVipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv + 1;
        VipPrivilegeTemplateVO next = VipPrivilegeTemplateVODataCenter.GetTemplateVO(nextVipLv + 1, false);
        gameObject.SetActive(next != null);
        if (next != null)
        {
            tipLabel.text = string.Format(StormLocalization.Get("VipPrivilegeTip"), nextVipLv, next.buyDailyInstance);
        }
    }
}
