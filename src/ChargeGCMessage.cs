/// <summary>
/// Reply handlers of the Charge group; none of its replies is read by the client yet.
/// </summary>
public class ChargeGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
