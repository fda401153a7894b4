/*
 * Parses a club battle leaderboard: an int count, then that many ClubBattleRankInfo rows, read in
 * order.
 */
using System.Collections.Generic;

public class GC_Club_Battle_Rank_Msg
{
    public List<ClubBattleRankInfo> clubBattleRankInfoList = new List<ClubBattleRankInfo>();

    public GC_Club_Battle_Rank_Msg(MsgReader reader)
    {
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            clubBattleRankInfoList.Add(new ClubBattleRankInfo(reader));
        }
    }
}
