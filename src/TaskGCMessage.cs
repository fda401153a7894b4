/// <summary>
/// Reply handlers of the Task group; none of its replies is read by the client.
/// </summary>
public class TaskGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
