/// <summary>
/// One row of the club leaderboard.
/// </summary>
public class ClubRankInfoBean
{
    public int rank;
    public long id;
    public string name;
    public int level;
    public string leaderName;

    /// <summary>
    /// Fields are read in the order the server writes them, so reordering any read shifts every
    /// later field and misreads the rest of the row.
    /// </summary>
    public ClubRankInfoBean(MsgReader reader)
    {
        rank = reader.readInt();
        id = reader.readLong();
        name = reader.readUTF();
        level = reader.readInt();
        leaderName = reader.readUTF();
    }
}
