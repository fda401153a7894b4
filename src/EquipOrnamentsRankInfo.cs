/// <summary>
/// One row of the equipment or ornament leaderboard: the role and its score.
/// </summary>
public class EquipOrnamentsRankInfo
{
    public int rank;
    public long roleKey;
    public string roleName;
    public int lv;
    public int score;

    public EquipOrnamentsRankInfo(MsgReader reader)
    {
        rank = reader.readInt();
        roleKey = reader.readLong();
        roleName = reader.readUTF();
        lv = reader.readInt();
        score = reader.readInt();
    }
}
