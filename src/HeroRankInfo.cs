/// <summary>
/// One row of the hero leaderboard: the role, its strongest hero and that hero's power.
/// </summary>
public class HeroRankInfo
{
    public int rank;
    public long roleKey;
    public string roleName;
    public int heroId;
    public int power;

    public HeroRankInfo(MsgReader reader)
    {
        rank = reader.readInt();
        roleKey = reader.readLong();
        roleName = reader.readUTF();
        heroId = reader.readInt();
        power = reader.readInt();
    }
}
