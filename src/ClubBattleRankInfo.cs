/// <summary>
/// One row of the club battle ranking; progress is the ClubLevelTemplateVO id the club has reached.
/// </summary>
public class ClubBattleRankInfo
{
    public int rank;
    public long clubId;
    public string clubName;
    public int level;
    public string clubLordName;
    public int clubPeopleNum;
    public int progress;

    public ClubBattleRankInfo(MsgReader reader)
    {
        rank = reader.readInt();
        clubId = reader.readLong();
        clubName = reader.readUTF();
        level = reader.readInt();
        clubLordName = reader.readUTF();
        clubPeopleNum = reader.readInt();
        progress = reader.readInt();
    }
}
