/*
 * Shows a world boss damage ranking: OpenPanel activates the panel, keeps the given role list and
 * rebuilds the grid, wrapping each role in a BossRankData entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldBossRankPanel : MonoBehaviour {

    public UISuperGrid gridRank;
    public GameObject prefabRankItem;
    private List<BossRankData> harmRankData;
    private List<BossRole> rankMsgData;
    public void OpenPanel(List<BossRole> rankMsg)
    {
        this.gameObject.SetActive(true);
        rankMsgData = rankMsg;
        ShowPreBossRankPanel();
    }

    public void ClosePanel()
    {
        this.gameObject.SetActive(false);
    }

    //伤害排名
    void ShowPreBossRankPanel()
    {
        //伤害排名数据刷新。
        RefreshRankGrid();
    }

    //刷新世界伤害排名表格
    public void RefreshRankGrid()
    {
        gridRank.ClearObjList();

        if (harmRankData == null)
        {
            harmRankData = new List<BossRankData>();
        }
        // The list is created once and emptied on each refresh, so it holds only the current
        // roles.
        harmRankData.Clear();
        // rankMsgData is set only by OpenPanel; calling RefreshRankGrid before it leaves
        // rankMsgData null and the foreach throws.
        foreach (var item in rankMsgData)
        {
            BossRankData rankdata = new BossRankData();
            rankdata.rankInfo = item;
            harmRankData.Add(rankdata);
        }

        gridRank.SetInfoList<BossRankData>(harmRankData, prefabRankItem, false, false);
    }
}
