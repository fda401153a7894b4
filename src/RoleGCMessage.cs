/// <summary>
/// Reply handlers of the role group: the confirmation of request serial IDs.
/// </summary>
public class RoleGCMessage : GCMessage
{
    public override void GetObservers()
    {
        Register(NetMessageType.GC_Aync_Request, reader => NetService.RemoveRequestBeanFromList(new GC_Aync_Request_Msg(reader)));
    }
}
