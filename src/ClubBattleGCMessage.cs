/// <summary>
/// Reply handlers of the ClubBattle group; none of its replies is read by the client yet.
/// </summary>
public class ClubBattleGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
