/// <summary>
/// Reply handlers of the Physical group; none of its replies is read by the client.
/// </summary>
public class PhysicalGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
