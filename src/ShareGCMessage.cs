/// <summary>
/// Reply handlers of the Share group; none of its replies is read by the client.
/// </summary>
public class ShareGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
