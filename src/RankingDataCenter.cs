/// <summary>
/// The leaderboards fetched since the ranking panel was last opened: each list and the role's own place, by
/// rank type. The reply handlers store them here and fire the ranking events.
/// </summary>
public static class RankingDataCenter
{
    /// <summary>
    /// The role's own place per rank type, set only by OnSelfRankReceived; each stays null until a
    /// reply of that type arrives after the last OnPanelOpened.
    /// </summary>
    public static GC_Self_Rank_Msg pvpRankingSelfData;
    public static GC_Self_Rank_Msg powerRankingSelfData;
    public static GC_Self_Rank_Msg fuBenRankingSelfData;
    public static GC_Self_Rank_Msg heroRankingSelfData;
    public static GC_Self_Rank_Msg equipmentRankingSelfData;
    public static GC_Self_Rank_Msg ornamentRankingSelfData;
    public static GC_Self_Rank_Msg towerRankingSelfData;

    /// <summary>
    /// Lists per rank type: the four common lists come from OnRankListReceived, hero from
    /// OnHeroRankListReceived, equipment and ornament from OnEquipOrnamentRankListReceived, club
    /// from OnClubRankReceived.
    /// </summary>
    public static GC_Show_Rank_Msg pvpRankingList;
    public static GC_Show_Rank_Msg powerRankingList;
    public static GC_Show_Rank_Msg fuBenRankingList;
    public static GC_Show_Rank_Msg towerRankingList;
    public static GC_HeroShow_Rank_Msg heroRankingList;
    public static GC_EquipOrnamentsShow_Rank_Msg equipmentRankingList;
    public static GC_EquipOrnamentsShow_Rank_Msg ornamentRankingList;
    public static GC_Show_Club_Rank_Msg clubRankingData;

    /// <summary>
    /// Forgets what was fetched, so that each opening of the panel asks the server again.
    /// </summary>
    public static void OnPanelOpened()
    {
        // Every cached field is set to null here; a field added above but left out of this method
        // would keep its old data across reopenings of the panel.
        pvpRankingSelfData = powerRankingSelfData = fuBenRankingSelfData = heroRankingSelfData = null;
        equipmentRankingSelfData = ornamentRankingSelfData = towerRankingSelfData = null;
        pvpRankingList = powerRankingList = fuBenRankingList = towerRankingList = null;
        heroRankingList = null;
        equipmentRankingList = ornamentRankingList = null;
        clubRankingData = null;
    }

    public static void OnRankListReceived(GC_Show_Rank_Msg msg)
    {
        // Only the PvP, power, chapter and tower-star types are kept; a GC_Show_Rank reply of any
        // other type is dropped from the cache but still reaches listeners below.
        switch ((ERankingType)msg.rankType)
        {
            case ERankingType.PvpRanking: pvpRankingList = msg; break;
            case ERankingType.PowerRanking: powerRankingList = msg; break;
            case ERankingType.FubenRanking: fuBenRankingList = msg; break;
            case ERankingType.TowerStarRanking: towerRankingList = msg; break;
        }
        // Listeners get the message itself for every reply, whether or not it was stored, so they
        // must check rankType themselves.
        DynamicDataCenter.Notify(EmDataType.RANKING_SHOW, msg);
    }

    public static void OnHeroRankListReceived(GC_HeroShow_Rank_Msg msg)
    {
        heroRankingList = msg;
        DynamicDataCenter.Notify(EmDataType.RANKING_HERO, msg);
    }

    public static void OnEquipOrnamentRankListReceived(GC_EquipOrnamentsShow_Rank_Msg msg)
    {
        // Only OrnamentRanking goes to the ornament list; every other rankType, including
        // unexpected ones, is stored and announced as equipment.
        if (msg.rankType == (int)ERankingType.OrnamentRanking)
        {
            ornamentRankingList = msg;
            DynamicDataCenter.Notify(EmDataType.RANKING_ORNAMNET, msg);
        }
        else
        {
            equipmentRankingList = msg;
            DynamicDataCenter.Notify(EmDataType.RANKING_EQUIPMENT, msg);
        }
    }

    public static void OnSelfRankReceived(GC_Self_Rank_Msg msg)
    {
        // All seven types share this one reply; an unknown type stores nothing but RANKING_SELF
        // still fires with it.
        switch ((ERankingType)msg.rankType)
        {
            case ERankingType.PvpRanking: pvpRankingSelfData = msg; break;
            case ERankingType.PowerRanking: powerRankingSelfData = msg; break;
            case ERankingType.FubenRanking: fuBenRankingSelfData = msg; break;
            case ERankingType.HeroRanking: heroRankingSelfData = msg; break;
            case ERankingType.EquipmentRanking: equipmentRankingSelfData = msg; break;
            case ERankingType.OrnamentRanking: ornamentRankingSelfData = msg; break;
            case ERankingType.TowerStarRanking: towerRankingSelfData = msg; break;
        }
        DynamicDataCenter.Notify(EmDataType.RANKING_SELF, msg);
    }

    public static void OnClubRankReceived(GC_Show_Club_Rank_Msg msg)
    {
        clubRankingData = msg;
        DynamicDataCenter.Notify(EmDataType.CLUB_SHOW_RANK, msg);
    }
}
