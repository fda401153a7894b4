/// <summary>
/// Reply handlers of the new-guide group: the functions the role has opened (the whole list at login, then one
/// at a time).
/// </summary>
public class NewguideGCMessage : GCMessage
{
    public override void GetObservers()
    {
        Register(NetMessageType.GC_Load_OpenFunction, reader =>
        {
            RoleDataCenter.openedFunctions.Clear();
            int count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                RoleDataCenter.openedFunctions.Add(reader.readInt());
            }
        });
        Register(NetMessageType.GC_Update_OpenFunction, reader => RoleDataCenter.openedFunctions.Add(reader.readInt()));
    }
}
