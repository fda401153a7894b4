/// <summary>
/// One row of a common leaderboard (PVP, power, chapter stars, tower stars): the role and its value.
/// </summary>
public class RankInfo
{
    public int rank;
    public long roleKey;
    public string name;
    public int lv;
    public int rankValue;

    public RankInfo(MsgReader reader)
    {
        rank = reader.readInt();
        roleKey = reader.readLong();
        name = reader.readUTF();
        lv = reader.readInt();
        rankValue = reader.readInt();
    }
}
