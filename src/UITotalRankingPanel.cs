/*
 * Shows a tabbed leaderboard made of one tab per rank template, a shared row grid, and a footer
 * with the player's own value and rank. On open it resets the shown type, subscribes one callback
 * per ranking data type and builds the tabs, which selects the first one; on close it removes the
 * same callbacks. Choosing a tab sets showingRankType, then either draws data already held in
 * RankingDataCenter or clears the view and sends requests for that ranking. Every data callback
 * checks showingRankType, so data for a type not on screen is ignored until its tab is chosen. Row
 * clicks open a hero panel or request club info.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UITotalRankingPanel : UIPanelCtrlBase {
    public UISuperGrid rankGrid;
    public GameObject rankPvpPerfab;
    public GameObject rankPowerPerfab;
    public GameObject rankFubenPerfab;
    public GameObject rankHeroPerfab;
    public GameObject rankEquipmentPerfab;
    public GameObject rankOrnamentPerfab;
    public GameObject rankClubPerfab;
    public GameObject rankTowerPrefab;

    public UILabel selftValueTileLabel;
    public UILabel selfValueLabel;
    public UILabel selftRankLabel;
    public GameObject starImage;

    public UISuperGrid rankTabListGrid;
    public GameObject rankTabPrefab;

    /// <summary>
    /// The tab drawn as selected; InitTabList resets it to null so the first tab click always
    /// counts as a change.
    /// </summary>
    private UITotalRankItemDetail curSelectedTab = null;
    /// <summary>
    /// Ranking on screen, read by every draw and data callback. Set to None on open so the first
    /// OnTabSelected call is not skipped by its same-type check.
    /// </summary>
    private ERankingType showingRankType;

    protected override void _OnOpen(params object[] obj) {
        base._OnOpen(obj);
        // Must precede InitTabList: that call selects the first tab, and OnTabSelected returns
        // early when the type already matches.
        showingRankType = ERankingType.None;
        RankingDataCenter.OnPanelOpened();
        // Each RequestData pairs a data type with its callback; _OnClose removes exactly these six
        // pairs, so a new subscription here needs a matching removal.
        DynamicDataCenter.RequestData(EmDataType.RANKING_SHOW, OnCommonRankListReceived);
        DynamicDataCenter.RequestData(EmDataType.RANKING_SELF, OnCommonSelfRankDataRecevied);
        DynamicDataCenter.RequestData(EmDataType.RANKING_HERO, OnHeroRankListReceived);
        DynamicDataCenter.RequestData(EmDataType.RANKING_EQUIPMENT, OnEquipmentRankListReceived);
        DynamicDataCenter.RequestData(EmDataType.RANKING_ORNAMNET, OnOrnamentRankListReceived);
        DynamicDataCenter.RequestData(EmDataType.CLUB_SHOW_RANK, OnClubRankDataReceived);
        InitTabList();
    }

   

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_SHOW, OnCommonRankListReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_SELF, OnCommonSelfRankDataRecevied);
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_HERO, OnHeroRankListReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_EQUIPMENT, OnEquipmentRankListReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_ORNAMNET, OnOrnamentRankListReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_SHOW_RANK, OnClubRankDataReceived);
    }

    private void InitTabList() {
        curSelectedTab = null;
        List<RankTemplateVO> dataList = new List<RankTemplateVO>();
        // Tab order follows the template array, minus the club tab while that function is closed.
        foreach (RankTemplateVO vo in RankTemplateVODataCenter.instance.array) {
            //gongHuiPaiHang功能未开放则跳过
            if (vo.rankID == (int)ERankingType.ClubRanking) {
                if (RoleDataCenter.IsFunctionOpened(29)) {//29工会
                    dataList.Add(vo);   //gongHuiPaiHang功能开放后添加
                }
                continue;
            }
            dataList.Add(vo);
        }

        rankTabListGrid.SetInfoList<RankTemplateVO>(dataList, rankTabPrefab);
        rankTabListGrid.SetCallBackFunction(gameObject, "OnRankTabClick");
        // Index 0 is highlighted in the grid and also passed to OnRankTabClick directly, so the
        // first ranking loads on open; at least one tab must exist, since itemObjList[0] is read
        // directly.
        rankTabListGrid.SelectItem(0);
        OnRankTabClick(rankTabListGrid.itemObjList[0].GetComponent<UITotalRankItemDetail>());
    }
    
    /// <summary>
    /// 切换排行榜
    /// </summary>
    /// <param name="detail"></param>
    private void OnRankTabClick(UITotalRankItemDetail detail) {
        // Clicking the selected tab again does nothing; otherwise the old tab is unhighlighted,
        // the new one highlighted, and its type handed to OnTabSelected.
        if (curSelectedTab != detail) {
            if (curSelectedTab != null) {
                curSelectedTab.SetSelectedState(false);
            }
            curSelectedTab = detail;
            curSelectedTab.SetSelectedState(true);

            OnTabSelected(detail.rankingType);
        }
    }

    /// <summary>
    /// Fills the footer from the self-rank message for the shown type and sets its title; types
    /// with no case here, such as club or None, leave msg null and return after the switch. Called
    /// by the data center and directly from OnTabSelected.
    /// </summary>
    private void OnCommonSelfRankDataRecevied(params object[] paras) {
        GC_Self_Rank_Msg msg = null;
        switch (showingRankType) {
            case ERankingType.PvpRanking:
                msg = RankingDataCenter.pvpRankingSelfData;
                selftValueTileLabel.text = StormLocalization.Get("RankingSelfPvp");
                break;
            case ERankingType.PowerRanking:
                msg = RankingDataCenter.powerRankingSelfData;
                selftValueTileLabel.text = StormLocalization.Get("RankingSelfPower");
                break;
            case ERankingType.FubenRanking:
                msg = RankingDataCenter.fuBenRankingSelfData;
                selftValueTileLabel.text = StormLocalization.Get("RankingCurStar");
                break;
            case ERankingType.HeroRanking:
                msg = RankingDataCenter.heroRankingSelfData;
                selftValueTileLabel.text = StormLocalization.Get("Ranking_MyStrongestHeroPower");
                break;
            case ERankingType.EquipmentRanking:
                msg = RankingDataCenter.equipmentRankingSelfData;
                selftValueTileLabel.text = StormLocalization.Get("Ranking_MyScore");
                break;
            case ERankingType.OrnamentRanking:
                msg = RankingDataCenter.ornamentRankingSelfData;
                selftValueTileLabel.text = StormLocalization.Get("Ranking_MyScore");
                break;
            case ERankingType.TowerStarRanking:
                msg = RankingDataCenter.towerRankingSelfData;
                selftValueTileLabel.text = StormLocalization.Get("Ranking_MyStars");
                break;
        } // end of switch
        if (msg == null) {
            return;
        }
        selfValueLabel.text = msg.rankValue.ToString();
        // A rank of 0 or less means unranked: rank 0 shows the RankingNoRank text instead of a
        // number.
        if (msg.rank > 0) {
            selftRankLabel.text = msg.rank.ToString();
        }
        else {
            selftRankLabel.text = StormLocalization.Get("RankingNoRank");
        }

        // PvP hides title, value and star; other types show all three before the star is set again
        // below.
        if (showingRankType == ERankingType.PvpRanking) {
            selftValueTileLabel.gameObject.SetActive(false);
            selfValueLabel.gameObject.SetActive(false);
            starImage.gameObject.SetActive(false);
        }
        else {
            selftValueTileLabel.gameObject.SetActive(true);
            selfValueLabel.gameObject.SetActive(true);
            starImage.gameObject.SetActive(true);
        }
        //需求:位置调整
        if (showingRankType != ERankingType.TowerStarRanking) {
            starImage.SetActive(false);
            Vector3 pos = selftValueTileLabel.transform.localPosition;
            pos.x += selftValueTileLabel.localSize.x;
            selfValueLabel.transform.localPosition = pos;
        }
        else {
            starImage.SetActive(true);
            Vector3 pos = selftValueTileLabel.transform.localPosition;
            pos.x += selftValueTileLabel.localSize.x + 19;
            starImage.transform.localPosition = pos;
           
            pos.x += 19;
            selfValueLabel.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// Draws only the four types that use GC_Show_Rank_Msg; the hero, equipment, ornament and club
    /// lists have their own callbacks.
    /// </summary>
    private void OnCommonRankListReceived(params object[] paras) {
        switch(showingRankType) {
            case ERankingType.PvpRanking:
                RefreshGrid(CreateRankList(RankingDataCenter.pvpRankingList), rankPvpPerfab, "OnRankPvpItemClick");
                break;
            case ERankingType.PowerRanking:
                RefreshGrid(CreateRankList(RankingDataCenter.powerRankingList), rankPowerPerfab, "OnRankPowerItemClick");
                break;
            case ERankingType.FubenRanking:
                RefreshGrid(CreateRankList(RankingDataCenter.fuBenRankingList), rankFubenPerfab, "OnRankPowerItemClick");
                break;
            case ERankingType.TowerStarRanking:
                RefreshGrid(CreateRankList(RankingDataCenter.towerRankingList), rankTowerPrefab, "OnRankPowerItemClick");
                break;
        } // end of switch
    }

    /// <summary>
    /// Wraps each RankInfo in a new RankData in message order; a null message returns null, which
    /// RefreshGrid handles by leaving the grid empty.
    /// </summary>
    public List<RankData> CreateRankList(GC_Show_Rank_Msg msg) {
        if (msg == null) 
            return null;
        List<RankData> list = new List<RankData>(msg.rankInfoList.Count);
        foreach(RankInfo rInfo in msg.rankInfoList) {
            RankData rData = new RankData();
            rData.rankInfo = rInfo;
            list.Add(rData);
        }
        return list;
    }

    /// <summary>
    /// Returns early when another tab is shown or no hero list is held; otherwise it clears the old
    /// rows and fills the grid with hero rows. The equipment and ornament callbacks below follow
    /// the same pattern.
    /// </summary>
    public void OnHeroRankListReceived(params object[] paras) {
        if (showingRankType != ERankingType.HeroRanking) return;
        GC_HeroShow_Rank_Msg msg = RankingDataCenter.heroRankingList;
        if (msg == null) return;
        rankGrid.ClearObjList();
        rankGrid.SetInfoList<HeroRankInfo>(msg.rankInfoList, rankHeroPerfab);
        rankGrid.SetCallBackFunction(gameObject, "OnRankHerotemClick");
    }

    public void OnEquipmentRankListReceived(params object[] paras) {
        if (showingRankType != ERankingType.EquipmentRanking) return;
        GC_EquipOrnamentsShow_Rank_Msg msg = RankingDataCenter.equipmentRankingList;
        if (msg == null) return;        
        rankGrid.ClearObjList();
        rankGrid.SetInfoList<EquipOrnamentsRankInfo>(msg.rankInfoList, rankEquipmentPerfab);
        rankGrid.SetCallBackFunction(gameObject, "OnRankEquipmentItemClick");
    }

    public void OnOrnamentRankListReceived(params object[] paras) {
        if (showingRankType != ERankingType.OrnamentRanking) return;
        GC_EquipOrnamentsShow_Rank_Msg msg = RankingDataCenter.ornamentRankingList;
        if (msg == null) return;
        rankGrid.ClearObjList();
        rankGrid.SetInfoList<EquipOrnamentsRankInfo>(msg.rankInfoList, rankOrnamentPerfab);
        rankGrid.SetCallBackFunction(gameObject, "OnRankOrnamentItemClick");
    }

    /// <summary>
    /// Sorts the club list in place by ascending rank before drawing, so the message held in
    /// RankingDataCenter is reordered as well.
    /// </summary>
    public void OnClubRankDataReceived(params object[] paras) {
        if (showingRankType != ERankingType.ClubRanking)
            return;
        GC_Show_Club_Rank_Msg msg = RankingDataCenter.clubRankingData;
        if (msg == null)
            return;
        msg.clubRankList.Sort(ClubRankSortFunc);
        RefreshClubGrid(msg.clubRankList);
        // The club footer always shows title and value but never the star, and it does not move
        // the labels as the self-rank handler does.
        selftValueTileLabel.gameObject.SetActive(true);
        selfValueLabel.gameObject.SetActive(true);
        starImage.SetActive(false);

        // A clubId of 0 counts as no club: the footer shows RankingNoClub and RankingNoRank
        // instead of the message's club name and rank; otherwise a myClubRank of 0 or less also
        // shows as unranked.
        if (RoleDataCenter.roleInfoData.roleInfoBean.clubId == 0)
        {
            selfValueLabel.text = StormLocalization.Get("RankingNoClub");
            selftValueTileLabel.text = StormLocalization.Get("RankingSelfClub");
            selftRankLabel.text = StormLocalization.Get("RankingNoRank");
        }
        else
        {
            selfValueLabel.text = msg.myClubName;
            selftValueTileLabel.text = StormLocalization.Get("RankingSelfClub");
            if (msg.myClubRank > 0)
            {
                selftRankLabel.text = msg.myClubRank.ToString();
            }
            else
            {
                selftRankLabel.text = StormLocalization.Get("RankingNoRank");
            }
        }


    }
    
    /// <summary>
    /// Ascending by rank, so ranks 1, 3, 2 sort to 1, 2, 3.
    /// </summary>
    public static int ClubRankSortFunc(ClubRankInfoBean clubRankA, ClubRankInfoBean clubRankB) {
        return clubRankA.rank.CompareTo(clubRankB.rank);
    }
   
    /// <summary>
    /// 切换排行榜
    /// </summary>
    /// <param name="newRankType"></param>
    public void OnTabSelected(ERankingType newRankType) {
        //选择同一个标签不刷新
        if (showingRankType == newRankType) return;
        // Stored before drawing because every draw method below reads showingRankType instead of
        // taking it as a parameter.
        showingRankType = newRankType;

        // hasData only checks that data for the new type is held (not null), not whether it is
        // fresh; a type with no case keeps true and takes the cached branch.
        bool hasData = true;

        switch (showingRankType) {
            case ERankingType.PowerRanking:
                hasData = (RankingDataCenter.powerRankingList != null);
                break;
            case ERankingType.FubenRanking:
                hasData = (RankingDataCenter.fuBenRankingList != null);
                break;
            case ERankingType.HeroRanking:
                hasData = (RankingDataCenter.heroRankingList != null);
                break;
            case ERankingType.EquipmentRanking:
                hasData = (RankingDataCenter.equipmentRankingList != null);
                break;
            case ERankingType.OrnamentRanking:
                hasData = (RankingDataCenter.ornamentRankingList != null);
                break;
            case ERankingType.ClubRanking:
                hasData = (RankingDataCenter.clubRankingData != null);
                break;
            case ERankingType.TowerStarRanking:
                hasData = (RankingDataCenter.towerRankingList != null);
                break;
            case ERankingType.PvpRanking:
                hasData = (RankingDataCenter.pvpRankingList != null);
                break;
        } // end of switch

        // Cached data is drawn straight from RankingDataCenter; the club handler fills its own
        // footer, so it skips the self-rank call.
        if (hasData) {
            if (showingRankType == ERankingType.HeroRanking) {
                OnHeroRankListReceived();
                OnCommonSelfRankDataRecevied();
            }
            else if (showingRankType == ERankingType.EquipmentRanking) {
                OnEquipmentRankListReceived();
                OnCommonSelfRankDataRecevied();
            }
            else if (showingRankType == ERankingType.OrnamentRanking) {
                OnOrnamentRankListReceived();
                OnCommonSelfRankDataRecevied();
            }
            else if (showingRankType == ERankingType.ClubRanking) {
                OnClubRankDataReceived();
            }
            else {
                OnCommonRankListReceived();
                OnCommonSelfRankDataRecevied();
            }            
        }
        else {
            // The last tab's rows and footer go until the reply draws this tab's.
            rankGrid.ClearObjList();
            selftValueTileLabel.text = string.Empty;
            selfValueLabel.text = string.Empty;
            selftRankLabel.text = string.Empty;
            // Other types request both the list and the self rank; the club ranking uses one
            // request, whose reply carries the list and the player's club name and rank together.
            if (showingRankType != ERankingType.ClubRanking) {
                RankCGMessage.CG_Show_Rank((int)showingRankType, true);
                RankCGMessage.CG_Self_Rank((int)showingRankType, true);
            }
            else {
                ClubCGMessage.CG_Show_Club_Rank();
            }
        }
    }

    /// <summary>
    /// Same clear-then-fill as RefreshGrid, with club rows and the club click handler.
    /// </summary>
    private void RefreshClubGrid(List<ClubRankInfoBean> list) {
        rankGrid.ClearObjList();
        if (list == null || list.Count == 0) return;
        rankGrid.SetInfoList<ClubRankInfoBean>(list, rankClubPerfab, false, false);
        rankGrid.SetCallBackFunction(gameObject, "OnRankClubItemClick");
    }

    /// <summary>
    /// Clears first, so a null or empty list leaves an empty grid instead of the previous tab's
    /// rows; the click callback is only set when rows exist.
    /// </summary>
    private void RefreshGrid(List <RankData> list, GameObject perfab, string func) {
        rankGrid.ClearObjList();
        if (list == null || list.Count == 0) return;
        rankGrid.SetInfoList<RankData>(list, perfab, false, false);
        rankGrid.SetCallBackFunction(gameObject, func);
    }

    /// <summary>
    /// 点击Pvp排行榜项
    /// </summary>
    /// <param name="rankItemDetail"></param>
    public void OnRankPvpItemClick(UIRankItemDetail rankItemDetail) {
        //查看英雄信息界面
        UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel", rankItemDetail.rankData.rankInfo.roleKey);
    }

    /// <summary>
    /// 点击Power排行榜项
    /// </summary>
    /// <param name="rankItemDetail"></param>
    public void OnRankPowerItemClick(UIRankItemDetail rankItemDetail) {
        //查看英雄信息界面
        UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel", rankItemDetail.rankData.rankInfo.roleKey);
    }

    /// <summary>
    /// 点击Fuben排行榜项
    /// </summary>
    /// <param name="rankItemDetail"></param>
    public void OnRankFubenItemClick(UIRankItemDetail rankItemDetail) {
        //查看英雄信息界面
        UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel", rankItemDetail.rankData.rankInfo.roleKey);
    }

    public void OnRankHerotemClick(UIRankHeroItemDetail rankItemDetail) {
        //查看英雄信息界面
        UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel", rankItemDetail.heroRankInfo.roleKey);
    }

    /// <summary>
    /// Club rows send a club info request by ID instead of opening a panel here.
    /// </summary>
    public void OnRankClubItemClick(UIRankClubItemDetail rankCLubItemDetail) {
        ClubCGMessage.CG_Show_Club_Info(rankCLubItemDetail.clubRankInfo.id, true);
    }

    /// <summary>
    /// Equipment and ornament rows both use UIRankEquipmentItemDetail and open the hero panel by
    /// the row's roleKey.
    /// </summary>
    public void OnRankEquipmentItemClick(UIRankEquipmentItemDetail rankItemDetail) {
        //查看英雄信息界面
        UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel", rankItemDetail.equipOrnamentRankInfo.roleKey);
    }

    public void OnRankOrnamentItemClick(UIRankEquipmentItemDetail rankItemDetail) {
        //查看英雄信息界面
        UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel", rankItemDetail.equipOrnamentRankInfo.roleKey);
    }

    /// <summary>
    /// 点击爬塔星数排行榜项
    /// </summary>
    /// <param name="rankItemDetail"></param>
    public void OnRankTowerItemClick(UIRankItemDetail rankItemDetail) {
        //查看英雄信息界面
        UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel", rankItemDetail.rankData.rankInfo.roleKey);
    }
}
