/// <summary>
/// Reply handlers of the Rank group: the leaderboards and the role's own place on them.
/// </summary>
public class RankGCMessage : GCMessage
{
    public override void GetObservers()
    {
        Register(NetMessageType.GC_Show_Rank, reader => RankingDataCenter.OnRankListReceived(new GC_Show_Rank_Msg(reader)));
        Register(NetMessageType.GC_HeroShow_Rank, reader => RankingDataCenter.OnHeroRankListReceived(new GC_HeroShow_Rank_Msg(reader)));
        Register(NetMessageType.GC_EquipOrnamentsShow_Rank, reader => RankingDataCenter.OnEquipOrnamentRankListReceived(new GC_EquipOrnamentsShow_Rank_Msg(reader)));
        Register(NetMessageType.GC_Self_Rank, reader => RankingDataCenter.OnSelfRankReceived(new GC_Self_Rank_Msg(reader)));
    }
}
