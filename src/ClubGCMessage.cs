/// <summary>
/// Reply handlers of the Club group: the club's information.
/// </summary>
public class ClubGCMessage : GCMessage
{
    public override void GetObservers()
    {
        Register(NetMessageType.GC_Load_Club_Info, reader => ClubDataCenter.clubInfo.Read(reader));
    }
}
