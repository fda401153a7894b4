/// <summary>
/// Reply handlers of the Email group; none of its replies is read by the client yet.
/// </summary>
public class EmailGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
