/*
 * Parses a leaderboard: first the rank type, then an int count and that many RankInfo rows, in
 * stream order.
 */
using System.Collections.Generic;

public class GC_Show_Rank_Msg
{
    public int rankType;
    public List<RankInfo> rankInfoList = new List<RankInfo>();

    public GC_Show_Rank_Msg(MsgReader reader)
    {
        rankType = reader.readInt();
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            rankInfoList.Add(new RankInfo(reader));
        }
    }
}
