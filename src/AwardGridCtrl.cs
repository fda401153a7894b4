using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row of rewards: one copy of awardPrefab (an AwardCtrl) per reward, side by side.
/// </summary>
public class AwardGridCtrl : MonoBehaviour
{
    public GameObject awardPrefab;
    public float cellWidth = 100f;

    private List<AwardCtrl> awardList = new List<AwardCtrl>();

    public void ShowAwards(List<RewardData> rewards)
    {
        foreach (AwardCtrl award in awardList)
        {
            award.gameObject.SetActive(false);
            Destroy(award.gameObject);
        }
        awardList.Clear();

        for (int i = 0; i < rewards.Count; i++)
        {
            GameObject go = Instantiate(awardPrefab);
            go.transform.SetParent(transform, false);
            go.transform.localPosition = new Vector3(i * cellWidth, 0f, 0f);
            go.SetActive(true);
            AwardCtrl award = go.GetComponent<AwardCtrl>();
            award.SetRewardData(rewards[i]);
            awardList.Add(award);
        }
    }

    public void ShowGiftItem(giftTemplateVO gift)
    {
        List<RewardData> rewards = new List<RewardData>();
        for (int i = 0; i < gift.rewardKind.Length; i++)
        {
            rewards.Add(new RewardData { rewardKind = gift.rewardKind[i], rewardId = gift.rewardId[i], rewardCount = gift.rewardCount[i] });
        }
        ShowAwards(rewards);
    }

    /// <summary>
    /// The rewards just received go into the bag (an animation where there is art to move).
    /// </summary>
    public void PlayItemIntoBagAnimation()
    {
        Debug.Log("awards into the bag");
    }
}
