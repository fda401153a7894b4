/// <summary>
/// Reply handlers of the Flag group; none of its replies is read by the client.
/// </summary>
public class FlagGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
