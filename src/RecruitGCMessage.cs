/// <summary>
/// Reply handlers of the Recruit group; none of its replies is read by the client yet.
/// </summary>
public class RecruitGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
