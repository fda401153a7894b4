/// <summary>
/// Reply handlers of the role group: the confirmation of request serial IDs, entering the game, the role's data
/// and the bind reward.
/// </summary>
public class RoleGCMessage : GCMessage
{
    public override void GetObservers()
    {
        Register(NetMessageType.GC_Aync_Request, reader => NetService.RemoveRequestBeanFromList(new GC_Aync_Request_Msg(reader)));
        Register(NetMessageType.GC_Loading_Role, reader => RoleGCHandler.GC_Loading_Role(reader.readInt()));
        Register(NetMessageType.GC_Update_Role, reader =>
        {
            RoleDataCenter.roleInfoData.roleInfoBean.Read(reader);
            DynamicDataCenter.Notify(EmDataType.PLAYERINFO, RoleDataCenter.roleInfoData);
        });
        Register(NetMessageType.GC_Update_RoleRes, reader =>
        {
            RoleDataCenter.roleInfoData.roleResBean.Read(reader);
            DynamicDataCenter.Notify(EmDataType.PLAYERINFO, RoleDataCenter.roleInfoData);
        });
        Register(NetMessageType.GC_Update_RoleWar, reader =>
        {
            RoleDataCenter.roleInfoData.roleWarBean.Read(reader);
            DynamicDataCenter.Notify(EmDataType.PLAYERINFO, RoleDataCenter.roleInfoData);
        });
        Register(NetMessageType.GC_Role_Bind, reader => RoleGCHandler.GC_Role_Bind(reader.readInt()));
    }
}
