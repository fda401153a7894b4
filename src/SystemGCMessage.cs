/// <summary>
/// Replies of the system group: the server time (a long, ms) and the key check (an int result, 0 = the account
/// may enter).
/// </summary>
public class SystemGCMessage : GCMessage
{
    public override void GetObservers()
    {
        Register(NetMessageType.GC_System_Time, reader => SystemGCHandler.GC_System_Time(reader.readLong()));
        Register(NetMessageType.GC_Key, reader => SystemGCHandler.GC_Key(reader.readInt()));
    }
}
