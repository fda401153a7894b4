/// <summary>
/// Requests of the club group.
/// </summary>
public static class ClubCGMessage
{
    /// <summary>
    /// Asks for the club leaderboard; the GC_Show_Club_Rank reply goes to
    /// RankingDataCenter.OnClubRankReceived.
    /// </summary>
    public static void CG_Show_Club_Rank()
    {
        new MsgWriter(NetMessageType.CG_Show_Club_Rank).Send();
    }

    /// <summary>
    /// Asks for one club's details by id; showLoading is passed through to the writer.
    /// </summary>
    public static void CG_Show_Club_Info(long clubId, bool showLoading)
    {
        MsgWriter writer = new MsgWriter(NetMessageType.CG_Show_Club_Info, showLoading);
        writer.writeLong(clubId);
        writer.Send();
    }
}
