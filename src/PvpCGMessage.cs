/// <summary>
/// Requests of the PvP group.
/// </summary>
public static class PvpCGMessage
{
    /// <summary>
    /// Asks for the report of a finished battle, to replay it.
    /// </summary>
    public static void CG_PVP_Battle_Report(long battleinfoid)
    {
        MsgWriter writer = new MsgWriter(NetMessageType.CG_PVP_Battle_Report);
        writer.writeLong(battleinfoid);
        writer.Send();
    }
}
