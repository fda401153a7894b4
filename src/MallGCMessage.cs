/// <summary>
/// Reply handlers of the Mall group; none of its replies is read by the client.
/// </summary>
public class MallGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
