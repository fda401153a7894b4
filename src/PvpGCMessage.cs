/// <summary>
/// Reply handlers of the Pvp group: a battle to show (a report asked for from a mail).
/// </summary>
public class PvpGCMessage : GCMessage
{
    public override void GetObservers()
    {
        Register(NetMessageType.GC_PVP_Battle, reader => PvpGCHandler.GC_PVP_Battle(new GC_PVP_Battle_Msg(reader)));
    }
}
