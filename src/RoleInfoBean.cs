/// <summary>
/// The role's identity and level.
/// </summary>
public class RoleInfoBean
{
    public long roleKey;
    public string name = string.Empty;
    public int lv;
    public int vipLv;
    public long clubId;
    public int headIcon;

    /// <summary>
    /// Reads in the order the server writes: long, string, int, int, long, int. A change here
    /// misreads every later field.
    /// </summary>
    public void Read(MsgReader reader)
    {
        roleKey = reader.readLong();
        name = reader.readUTF();
        lv = reader.readInt();
        vipLv = reader.readInt();
        clubId = reader.readLong();
        headIcon = reader.readInt();
    }
}
