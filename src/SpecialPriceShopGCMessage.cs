/// <summary>
/// Reply handlers of the SpecialPriceShop group; none of its replies is read by the client.
/// </summary>
public class SpecialPriceShopGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
