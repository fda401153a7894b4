/// <summary>
/// Sign-in requests: CG_Show_SignIn asks for the rounds' state, and CG_SignIn signs into round type
/// 1 (seven-day) or 2 (thirty-day).
/// </summary>
public static class SignInCGMessage
{
    public static void CG_Show_SignIn(bool showLoading)
    {
        new MsgWriter(NetMessageType.CG_Show_SignIn, showLoading).Send();
    }

    public static void CG_SignIn(int type, bool showLoading)
    {
        MsgWriter writer = new MsgWriter(NetMessageType.CG_SignIn, showLoading);
        writer.writeInt(type);
        writer.Send();
    }
}
