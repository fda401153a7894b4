/// <summary>
/// Reply handlers of the Mammon group; none of its replies is read by the client.
/// </summary>
public class MammonGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
