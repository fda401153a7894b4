/// <summary>
/// Reply handlers of the Rank group; none of its replies is read by the client yet.
/// </summary>
public class RankGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
