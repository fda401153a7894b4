/// <summary>
/// The player's club as the server sent it on entering.
/// </summary>
public class ClubInfo
{
    public long id;

    public void Read(MsgReader reader)
    {
        id = reader.readLong();
    }
}
