/// <summary>
/// Reply handlers of the switch group: the functions the server has switched off (the whole list, then one
/// change at a time: id and on/off).
/// </summary>
public class OffonGCMessage : GCMessage
{
    public override void GetObservers()
    {
        Register(NetMessageType.GC_Offon, reader =>
        {
            FunctionOpenMgr.offFunctions.Clear();
            int count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                FunctionOpenMgr.offFunctions.Add(reader.readInt());
            }
        });
        Register(NetMessageType.GC_Update_Offon, reader =>
        {
            int functionId = reader.readInt();
            if (reader.readBool())
            {
                FunctionOpenMgr.offFunctions.Add(functionId);
            }
            else
            {
                FunctionOpenMgr.offFunctions.Remove(functionId);
            }
        });
    }
}
