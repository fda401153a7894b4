/// <summary>
/// Reply handlers of the Cdk group; none of its replies is read by the client.
/// </summary>
public class CdkGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
