using UnityEngine;

/// <summary>
/// One reward's icon and count. A currency shows its coin icon; other kinds show the image of their id. A count
/// of 0 hides the count.
/// </summary>
public class AwardCtrl : MonoBehaviour
{
    public UIImageCtrl icon;
    public UILabel count;

    public void SetRewardData(RewardData data)
    {
        coinTemplateVO coin = data.rewardKind == RewardData.KIND_COIN ? coinTemplateVODataCenter.GetTemplateVO(data.rewardId, true) : null;
        icon.SetImage(coin != null ? coin.iconID : data.rewardId);
        count.text = data.rewardCount.ToString();
        count.gameObject.SetActive(data.rewardCount > 0);
    }
}
