/// <summary>
/// Reply handlers of the Levelupfund group; none of its replies is read by the client.
/// </summary>
public class LevelupfundGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
