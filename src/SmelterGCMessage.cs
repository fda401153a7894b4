/// <summary>
/// Reply handlers of the Smelter group; none of its replies is read by the client.
/// </summary>
public class SmelterGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
