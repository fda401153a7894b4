/// <summary>
/// Requests of the war group.
/// </summary>
public static class WarCGMessage
{
    /// <summary>
    /// Enters the PvP check of a wave (BattlePvPCheckTemplateVO.ID).
    /// </summary>
    public static void CG_Pvp_CheckInfo(int waveID)
    {
        MsgWriter writer = new MsgWriter(NetMessageType.CG_Pvp_CheckInfo);
        writer.writeInt(waveID);
        writer.Send();
    }
}
