/// <summary>
/// Reply handlers of the Club group; none of its replies is read by the client yet.
/// </summary>
public class ClubGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
