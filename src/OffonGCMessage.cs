/// <summary>
/// Reply handlers of the Offon group; none of its replies is read by the client yet.
/// </summary>
public class OffonGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
