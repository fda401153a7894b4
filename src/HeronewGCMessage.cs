/// <summary>
/// Reply handlers of the Heronew group; none of its replies is read by the client yet.
/// </summary>
public class HeronewGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
