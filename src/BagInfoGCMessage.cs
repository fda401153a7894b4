/// <summary>
/// Reply handlers of the BagInfo group; none of its replies is read by the client.
/// </summary>
public class BagInfoGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
