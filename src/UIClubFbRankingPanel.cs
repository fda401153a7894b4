/*
 * Club battle ranking panel. On open it registers RankingShow for CLUB_BATTLE_CLUB_RANK and sends
 * the rank request with the player's club id. The reply fills the grid, the progress label and the
 * player's own rank. The callback is removed on close.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIClubFbRankingPanel: UIPanelCtrlBase {
    public UISuperGrid rankItemGrid;
    public GameObject rankItemPerfab;

    public UILabel clubFbProgress;
    public UILabel clubFbRanking;  

    protected override void _OnOpen(params object[] obj) {
        base._OnOpen(obj);
        // The callback is registered before the request goes out, so the reply has a handler.
        DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_CLUB_RANK, RankingShow);
        ClubBattleCGMessage.CG_Club_Battle_Rank(ClubDataCenter.clubInfo.id);
    }

    protected override void _OnClose() {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_CLUB_RANK, RankingShow);
    }

    private void RankingShow(params object[] paras) {

        // A reply with no parameters leaves the panel unchanged.
        if (paras.Length <= 0) {        
            return;
        }
        GC_Club_Battle_Rank_Msg rankInfo = (GC_Club_Battle_Rank_Msg)(paras[0]);
        RefreshRoleGrid(rankInfo.clubBattleRankInfoList);
        clubFbProgress.text = StormLocalization.Get(ClubLevelTemplateVODataCenter.GetTemplateVO(ClubBattleDataCenter.openLevel).levelName);
        // The own rank is the entry whose clubId matches the player's club. When none matches, the
        // "RankingNoRank" text is shown.
        foreach (ClubBattleRankInfo rinfo in rankInfo.clubBattleRankInfoList) {
            if (ClubDataCenter.clubInfo.id == rinfo.clubId) {
                clubFbRanking.text = rinfo.rank.ToString();
                return;
            }
        }
        clubFbRanking.text = StormLocalization.Get("RankingNoRank");
    }

    private void RefreshRoleGrid(List<ClubBattleRankInfo> list) {
        // A null or empty list clears the grid instead of building it.
        if (list == null || list.Count == 0) {
            rankItemGrid.ClearObjList();
            return;
        }

        rankItemGrid.SetInfoList<ClubBattleRankInfo>(list, rankItemPerfab);
        rankItemGrid.SetCallBackFunction(this.gameObject, "OnRankItemClick");
    }
}
