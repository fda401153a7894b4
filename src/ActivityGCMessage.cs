/// <summary>
/// Reply handlers of the Activity group; none of its replies is read by the client.
/// </summary>
public class ActivityGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
