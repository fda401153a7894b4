/// <summary>
/// Reply handlers of the WarDaily group; none of its replies is read by the client.
/// </summary>
public class WarDailyGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
