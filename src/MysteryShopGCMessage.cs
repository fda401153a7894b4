/// <summary>
/// Reply handlers of the MysteryShop group; none of its replies is read by the client.
/// </summary>
public class MysteryShopGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
