/// <summary>
/// Reply handlers of the sign-in group.
/// </summary>
public class SignInGCMessage : GCMessage
{
    public override void GetObservers()
    {
        Register(NetMessageType.GC_Show_SignIn, reader => SignInLogic.OnSignInDataReceived(new GC_Show_SignIn_Msg(reader)));
        Register(NetMessageType.GC_SignIn, reader => SignInLogic.OnSingInDataUpdated(new GC_SignIn_Msg(reader)));
    }
}
