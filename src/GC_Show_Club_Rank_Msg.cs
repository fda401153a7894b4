/*
 * Parses the club leaderboard: an int count and that many ClubRankInfoBean rows, followed by the
 * role's own club name and rank.
 */
using System.Collections.Generic;

public class GC_Show_Club_Rank_Msg
{
    public List<ClubRankInfoBean> clubRankList = new List<ClubRankInfoBean>();
    public string myClubName;
    public int myClubRank;

    public GC_Show_Club_Rank_Msg(MsgReader reader)
    {
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            clubRankList.Add(new ClubRankInfoBean(reader));
        }
        myClubName = reader.readUTF();
        myClubRank = reader.readInt();
    }
}
