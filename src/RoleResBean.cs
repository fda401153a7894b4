/// <summary>
/// The role's currencies.
/// </summary>
public class RoleResBean
{
    public long gold;
    public int diamond;
    public long essence;
    public long clubContribute;
    public long goldPetScore;

    /// <summary>
    /// Reads five longs in the server's order.
    /// </summary>
    public void Read(MsgReader reader)
    {
        gold = reader.readLong();
        // Diamonds arrive as a long, and the cast keeps only the low 32 bits of larger values.
        diamond = (int)reader.readLong();
        essence = reader.readLong();
        clubContribute = reader.readLong();
        goldPetScore = reader.readLong();
    }
}
