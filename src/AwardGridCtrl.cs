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
            GameObject go = Instantiate(awardPrefab) as GameObject;
            go.transform.SetParent(transform, false);
            go.transform.localPosition = new Vector3(i * cellWidth, 0f, 0f);
            go.SetActive(true);
            AwardCtrl award = go.GetComponent<AwardCtrl>();
            award.SetRewardData(rewards[i]);
            awardList.Add(award);
        }
    }
}
