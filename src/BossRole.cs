/// <summary>
/// One role of the world boss damage ranking.
/// </summary>
public class BossRole
{
    public int rank;
    public string name;
    public long damage;

    public BossRole(MsgReader reader)
    {
        rank = reader.readInt();
        name = reader.readUTF();
        damage = reader.readLong();
    }
}
