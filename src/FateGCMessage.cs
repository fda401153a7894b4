/// <summary>
/// Reply handlers of the Fate group; none of its replies is read by the client.
/// </summary>
public class FateGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
