/// <summary>
/// A sign-in reply: one SignInInfo with no count before it.
/// </summary>
public class GC_SignIn_Msg
{
    public SignInInfo signInInfo;

    public GC_SignIn_Msg(MsgReader reader)
    {
        signInInfo = new SignInInfo(reader);
    }
}
