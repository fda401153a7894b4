using UnityEngine;

/// <summary>
/// Base of the recruit screen's offers: a card that shows one offer (RecruitInfo) and draws it.
/// </summary>
public class UIRecruitUse : MonoBehaviour
{
    public UILabel freeLabel;
    public UILabel costLabel;

    protected RecruitInfo recruitInfo;

    public virtual void SetRecruitInfo(RecruitInfo info, UIRecruitPanel panel)
    {
        recruitInfo = info;
        freeLabel.text = string.Format(StormLocalization.Get("recruit_free_count"), info.freeCount);
        costLabel.text = info.cost.ToString();
    }

    /// <summary>
    /// The draw button: the server gives a free draw while one is left, else takes the cost.
    /// </summary>
    public virtual void OnRecruitClick()
    {
        if (recruitInfo == null)
        {
            return;
        }
        UIRecruitPanel.curUseRecruit = this;
        RecruitCGMessage.CG_Hero_Recruit(recruitInfo.recruitId, true);
    }
}
