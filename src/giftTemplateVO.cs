using System;

/// <summary>
/// A gift: rewardCount[i] of reward rewardId[i] of kind rewardKind[i] (as RewardData).
/// </summary>
[Serializable]
public class giftTemplateVO
{
    public int id;
    public int[] rewardKind;
    public int[] rewardId;
    public int[] rewardCount;
}
