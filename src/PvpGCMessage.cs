/// <summary>
/// Reply handlers of the Pvp group; none of its replies is read by the client yet.
/// </summary>
public class PvpGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
