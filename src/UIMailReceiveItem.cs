/*
 * Reward icon cell that hands one RewardData to its AwardCtrl, either through the grid's SetInfo
 * (which ignores non-RewardData objects) or directly through Refresh.
 */
using UnityEngine;

public class UIMailReceiveItem : UISuperGridItemCtrl 
{

    public AwardCtrl awardCtrl;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);

        RewardData _rewardData = data.mDataBase as RewardData;
        if(_rewardData != null)
        {
            awardCtrl.SetRewardData(_rewardData);
        }        
    }

    public void Refresh(RewardData rewardData) 
    {
        awardCtrl.SetRewardData(rewardData);
    }
}
