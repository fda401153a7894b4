/// <summary>
/// Reply handlers of the War group: the end of a battle, and the start of a wave.
/// </summary>
public class WarGCMessage : GCMessage
{
    public override void GetObservers()
    {
        Register(NetMessageType.GC_War_End, reader => WarGCHandler.GC_War_End(new GC_War_End_Msg(reader)));
        Register(NetMessageType.GC_War_Start, reader => WarGCHandler.GC_War_Start(reader.readInt()));
    }
}
