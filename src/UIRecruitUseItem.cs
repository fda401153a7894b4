/// <summary>
/// An item offer: its card also shows how many of the recruit item the role has.
/// </summary>
public class UIRecruitUseItem : UIRecruitUse
{
    public UILabel itemLabel;

    public override void SetRecruitInfo(RecruitInfo info, UIRecruitPanel panel)
    {
        base.SetRecruitInfo(info, panel);
        UpdateItem();
    }

    public void UpdateItem()
    {
        if (recruitInfo != null)
        {
            itemLabel.text = string.Format(StormLocalization.Get("recruit_item_count"), recruitInfo.itemNum);
        }
    }
}
