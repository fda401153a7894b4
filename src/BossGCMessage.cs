/// <summary>
/// Reply handlers of the Boss group; none of its replies is read by the client yet.
/// </summary>
public class BossGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
