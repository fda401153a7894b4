/// <summary>
/// Reply handlers of the Climb group; none of its replies is read by the client.
/// </summary>
public class ClimbGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
