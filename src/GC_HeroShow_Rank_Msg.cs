/*
 * Parses a HeroRankInfo leaderboard: first the rank type, then an int count and that many rows, in
 * stream order.
 */
using System.Collections.Generic;

public class GC_HeroShow_Rank_Msg
{
    public int rankType;
    public List<HeroRankInfo> rankInfoList = new List<HeroRankInfo>();

    public GC_HeroShow_Rank_Msg(MsgReader reader)
    {
        rankType = reader.readInt();
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            rankInfoList.Add(new HeroRankInfo(reader));
        }
    }
}
