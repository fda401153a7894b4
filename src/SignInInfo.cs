/// <summary>
/// One sign-in cycle of the role: type 1 is the 7-day cycle, 2 the 30-day one; status is today's state and
/// progress the day reached.
/// </summary>
public class SignInInfo
{
    public int type;
    public int status;
    public int progress;

    public SignInInfo(MsgReader reader)
    {
        type = reader.readInt();
        status = reader.readInt();
        progress = reader.readInt();
    }
}
