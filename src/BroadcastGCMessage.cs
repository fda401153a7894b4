/// <summary>
/// Reply handlers of the Broadcast group; none of its replies is read by the client.
/// </summary>
public class BroadcastGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
