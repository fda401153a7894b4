/// <summary>
/// Reply handlers of the MonthCard group; none of its replies is read by the client yet.
/// </summary>
public class MonthCardGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
