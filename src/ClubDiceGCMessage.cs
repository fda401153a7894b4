/// <summary>
/// Reply handlers of the ClubDice group; none of its replies is read by the client.
/// </summary>
public class ClubDiceGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
