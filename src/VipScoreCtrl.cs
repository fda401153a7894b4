using UnityEngine;

/// <summary>
/// The VIP block of the recharge panel: the role's VIP level.
/// </summary>
public class VipScoreCtrl : MonoBehaviour
{
    public UIVIPCtrl vipCtrl;

    public void SetData()
    {
        vipCtrl.SetVIP(RoleDataCenter.roleInfoData.roleInfoBean.vipLv);
    }
}
