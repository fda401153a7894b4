using UnityEngine;

/// <summary>
/// What a draw gave: one card (UIRecruitPreviewItem) per hero or fragments, spun in. When the spins are done a
/// single new hero's card gives way to its role (UIRecruitResultHeroInfo).
/// </summary>
public class UIRecruitResultPanel : UIPanelCtrlBase
{
    public UIRecruitPreviewItem[] itemArray;
    public UIRecruitResultHeroInfo heroInfo;

    private GC_Hero_Recruit_Msg msg;
    private int spinning;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        msg = (GC_Hero_Recruit_Msg)obj[0];
        heroInfo.gameObject.SetActive(false);
        spinning = 0;
        for (int i = 0; i < itemArray.Length; i++)
        {
            UIRecruitPreviewItem item = itemArray[i];
            item.gameObject.SetActive(i < msg.resultList.Count);
            if (i < msg.resultList.Count)
            {
                item.parentPanel = this;
                item.transform.localRotation = Quaternion.identity;
                item.SetData(msg.resultList[i], true);
                item.PlayBackEffect();
                item.ShowRotate();
                spinning++;
            }
        }
    }

    /// <summary>
    /// A card has stopped spinning; after the last one the cards light up, and a single new hero shows its role
    /// in place of its card.
    /// </summary>
    public void HideNormalHero()
    {
        if (--spinning > 0)
        {
            return;
        }
        for (int i = 0; i < msg.resultList.Count && i < itemArray.Length; i++)
        {
            itemArray[i].PlayFrontEffect();
        }
        HeroData hero = msg.resultList.Count == 1 ? msg.resultList[0] as HeroData : null;
        if (hero != null)
        {
            itemArray[0].gameObject.SetActive(false);
            heroInfo.gameObject.SetActive(true);
            heroInfo.SetInfo(hero.heroTmpl.heroID);
        }
    }

    public void OnOkClick()
    {
        CloseClick();
    }
}
