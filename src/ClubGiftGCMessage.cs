/// <summary>
/// Reply handlers of the ClubGift group; none of its replies is read by the client.
/// </summary>
public class ClubGiftGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
