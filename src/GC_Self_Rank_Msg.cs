/// <summary>
/// The role's own place on a leaderboard; a rank of 0 or less means unranked.
/// </summary>
public class GC_Self_Rank_Msg
{
    public int rankType;
    public int rankValue;
    public int rank;

    public GC_Self_Rank_Msg(MsgReader reader)
    {
        rankType = reader.readInt();
        rankValue = reader.readInt();
        rank = reader.readInt();
    }
}
