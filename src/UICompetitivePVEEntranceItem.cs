/*
 * Grid item for one competitive entrance. It shows the template's background, localized name and
 * description, and turns the reward string into reward entries for the award grid.
 */
using UnityEngine;
using StormFile;

public class UICompetitivePVEEntranceItem : UISuperGridItemCtrl {
    public CompetiveEntranceTemplateVO competiveEntranceData;
    public UITextureCtrl bgImage;
    public UILabel nameLabel;
    public UILabel descLabel;
    public AwardGridCtrl awardGrid;
	public Transform enterBtn;
	
    public override void SetInfo(UISuperGridItemInfo data) {
        competiveEntranceData = data.mDataBase as CompetiveEntranceTemplateVO;

        // Data of another type leaves the item as it was.
        if (competiveEntranceData == null) {
            return;
        }
		
        bgImage.SetTexture(competiveEntranceData.pictureId);

        nameLabel.text = StormLocalization.Get(competiveEntranceData.nameId);
        descLabel.text = StormLocalization.Get(competiveEntranceData.functionDesID);

        char[] separator = new char[] { '|' };
        char[] separator2 = new char[] { ',' };
        // Entries are separated by '|' and each holds "type,id", so "2,7|3,9" gives kind 2 id 7
        // and kind 3 id 9. Empty entries are dropped.
        string[] tmpArray = competiveEntranceData.reward.Split(separator, System.StringSplitOptions.RemoveEmptyEntries);//"1,10|1,20|1,30";
        System.Collections.Generic.List<RewardData> rewardDatas = new System.Collections.Generic.List<RewardData>();
        for (int i = 0; i < tmpArray.Length; i++) {
            //0 type
            //1 id
            string[] tmpPairs = tmpArray[i].Split(separator2);
            // Entries without exactly two parts are skipped. The count is always 0, because the
            // string carries none.
            if (tmpPairs.Length == 2) {
                RewardData rewardData = new RewardData();
                rewardData.rewardKind = MUtils.PraseInt(tmpPairs[0], 0);
                rewardData.rewardId = MUtils.PraseInt(tmpPairs[1], 0);
                rewardData.rewardCount = 0;

                rewardDatas.Add(rewardData);
            }
        }

        awardGrid.ShowAwards(rewardDatas);
    }
}
