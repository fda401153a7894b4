/// <summary>
/// Reply handlers of the War group; none of its replies is read by the client yet.
/// </summary>
public class WarGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
