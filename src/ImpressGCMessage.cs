/// <summary>
/// Reply handlers of the Impress group; none of its replies is read by the client.
/// </summary>
public class ImpressGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
