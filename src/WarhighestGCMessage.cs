/// <summary>
/// Reply handlers of the Warhighest group; none of its replies is read by the client.
/// </summary>
public class WarhighestGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
