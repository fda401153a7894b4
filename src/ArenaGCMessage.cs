/// <summary>
/// Reply handlers of the Arena group; none of its replies is read by the client.
/// </summary>
public class ArenaGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
