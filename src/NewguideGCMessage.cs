/// <summary>
/// Reply handlers of the Newguide group; none of its replies is read by the client yet.
/// </summary>
public class NewguideGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
