/// <summary>
/// A diamond offer: its card also shows the role's diamonds, and a paid draw the role cannot afford is stopped
/// here with the notice.
/// </summary>
public class UIRecruitUseDiamond : UIRecruitUse
{
    public UILabel diamondLabel;

    public override void SetRecruitInfo(RecruitInfo info, UIRecruitPanel panel)
    {
        base.SetRecruitInfo(info, panel);
        UpdateDiamond(RoleDataCenter.roleInfoData.roleResBean.diamond);
    }

    public void UpdateDiamond(int diamond)
    {
        diamondLabel.text = diamond.ToString();
    }

    public override void OnRecruitClick()
    {
        if (recruitInfo != null && recruitInfo.freeCount <= 0 && !MUtils.CheckUserDiamondAndShowNotice(recruitInfo.cost))
        {
            return;
        }
        base.OnRecruitClick();
    }
}
