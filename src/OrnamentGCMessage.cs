/// <summary>
/// Reply handlers of the Ornament group; none of its replies is read by the client.
/// </summary>
public class OrnamentGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
