/// <summary>
/// Requests of the role group.
/// </summary>
public static class RoleCGMessage
{
    /// <summary>
    /// Sends a request with no body; RoleGCHandler.GC_Loading_Role handles the reply by starting
    /// the main city.
    /// </summary>
    public static void CG_Loading_Role(bool showLoading)
    {
        new MsgWriter(NetMessageType.CG_Loading_Role, showLoading).Send();
    }

    public static void CG_Role_Bind(long userID, string userCode, bool showLoading)
    {
        MsgWriter writer = new MsgWriter(NetMessageType.CG_Role_Bind, showLoading);
        // The ID is written before the code, and the server reads them in that order.
        writer.writeLong(userID);
        writer.writeUTF(userCode);
        writer.Send();
    }
}
