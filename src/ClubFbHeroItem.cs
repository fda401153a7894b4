using UnityEngine;

/// <summary>
/// A castle hero in the club battle line-up: the hero's icon and power and the member it belongs to; an empty
/// slot shows nothing. A click sends its method, with the item, to its target.
/// </summary>
public class ClubFbHeroItem : UISuperGridItemCtrl
{
    [HideInInspector]
    public ClubHeroHelpInfo clubHeroHelpInfo;
    public UIImageCtrl heroIcon;
    public UILabel powerLabel;
    public UILabel roleNameLabel;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        SetHeroHelpInfo(data.mDataBase as ClubHeroHelpInfo);
    }

    public void SetHeroHelpInfo(ClubHeroHelpInfo info)
    {
        clubHeroHelpInfo = info;
        heroIcon.gameObject.SetActive(info != null);
        powerLabel.gameObject.SetActive(info != null);
        roleNameLabel.gameObject.SetActive(info != null);
        if (info != null)
        {
            heroIcon.SetImage(info.heroDetailed.heroTmpl.littleOriginal);
            powerLabel.text = info.heroDetailed.power.ToString();
            roleNameLabel.text = info.roleName;
        }
    }

    public void SetCallback(GameObject target, string functionName)
    {
        handleObject = target;
        clickFunctionName = functionName;
    }
}
