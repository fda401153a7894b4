/// <summary>
/// Reply handlers of the Club group: the club's information and the club leaderboard.
/// </summary>
public class ClubGCMessage : GCMessage
{
    public override void GetObservers()
    {
        Register(NetMessageType.GC_Load_Club_Info, reader => ClubDataCenter.clubInfo.Read(reader));
        Register(NetMessageType.GC_Show_Club_Rank, reader => RankingDataCenter.OnClubRankReceived(new GC_Show_Club_Rank_Msg(reader)));
    }
}
