/// <summary>
/// Reply handlers of the Lottery group; none of its replies is read by the client.
/// </summary>
public class LotteryGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
