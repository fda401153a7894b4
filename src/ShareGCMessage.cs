/// <summary>
/// Reply handlers of the Share group; none of its replies is read by the client yet.
/// </summary>
public class ShareGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
