/// <summary>
/// Reply handlers of the Redpoint group; none of its replies is read by the client.
/// </summary>
public class RedpointGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
