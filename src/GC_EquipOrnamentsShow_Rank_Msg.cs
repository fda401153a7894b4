/*
 * Parses an equipment or ornament leaderboard: first the rank type, then an int count and that
 * many EquipOrnamentsRankInfo rows.
 */
using System.Collections.Generic;

public class GC_EquipOrnamentsShow_Rank_Msg
{
    public int rankType;
    public List<EquipOrnamentsRankInfo> rankInfoList = new List<EquipOrnamentsRankInfo>();

    public GC_EquipOrnamentsShow_Rank_Msg(MsgReader reader)
    {
        rankType = reader.readInt();
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            rankInfoList.Add(new EquipOrnamentsRankInfo(reader));
        }
    }
}
