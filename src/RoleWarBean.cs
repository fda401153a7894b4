/// <summary>
/// The role's progress in the chapters: the highest wave won.
/// </summary>
public class RoleWarBean
{
    public int maxWave;

    public void Read(MsgReader reader)
    {
        maxWave = reader.readInt();
    }
}
