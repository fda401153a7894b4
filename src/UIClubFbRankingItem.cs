/*
 * Grid item for one club in the club battle ranking: it shows rank, name, level, highest progress,
 * leader and member count. The data comes from the item's mDataBase as a ClubBattleRankInfo.
 */
using UnityEngine;

public class UIClubFbRankingItem : UISuperGridItemCtrl {
    public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public UILabel clubName;
    public UILabel clubLevel;
    //俱乐部最高进度
    public UILabel clubProgress;
    public UILabel clubLeaderNameLabel;
    public UILabel clubMenberNumLabel;

    private ClubBattleRankInfo rankInfo;
    public override void SetInfo(UISuperGridItemInfo data) {
        rankInfo = data.mDataBase as ClubBattleRankInfo;
        if (rankInfo != null) {
            // Ranks up to 3 use image and icon entries from CommonDefine indexed by rank. Higher
            // ranks hide the image and show the number as text.
            if (rankInfo.rank <= 3) {
                rankLabel.gameObject.SetActive(false);
                rankImage.gameObject.SetActive(true);
                rankImage.SetImage(CommonDefine.RankingNum[rankInfo.rank]);
                rankIcon.SetImage(CommonDefine.RankingNumIcon[rankInfo.rank]);
            } else {
                rankLabel.gameObject.SetActive(true);
                rankImage.gameObject.SetActive(false);
                rankLabel.text = rankInfo.rank.ToString();
            }
        }
        Debug.Log("rank info " + rankInfo.clubName + " " + rankInfo.level + " " + rankInfo.clubLordName + " " + rankInfo.clubPeopleNum);
        clubName.text = rankInfo.clubName;
        clubLevel.text = "LV." + rankInfo.level.ToString();
        // progress is looked up as a club level template key. A missing template is logged and the
        // progress label keeps its old text.
        ClubLevelTemplateVO levelTemplateVO = ClubLevelTemplateVODataCenter.GetTemplateVO(rankInfo.progress);
        if (levelTemplateVO == null) {
            Debug.LogError("progress is " + rankInfo.progress);
        } else {
            clubProgress.text = StormLocalization.Get(levelTemplateVO.levelName);
        }
        clubLeaderNameLabel.text = rankInfo.clubLordName;
        // Shows members over capacity, with the capacity taken from the club template for the
        // club's level, such as "18/30".
        clubMenberNumLabel.text = string.Format("{0}/{1}", rankInfo.clubPeopleNum, ClubTemplateVODataCenter.GetTemplateVO(rankInfo.level).clubNum);
    }
}
