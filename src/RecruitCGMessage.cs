/// <summary>
/// Requests of the recruit group.
/// </summary>
public static class RecruitCGMessage
{
    public static void CG_Show_Recruit(bool showLoading)
    {
        // No fields: the frame holds only the serial ID, length and message ID.
        new MsgWriter(NetMessageType.CG_Show_Recruit, showLoading).Send();
    }

    public static void CG_Hero_Recruit(int recruitId, bool showLoading)
    {
        MsgWriter writer = new MsgWriter(NetMessageType.CG_Hero_Recruit, showLoading);
        // The recruit id is the only field after the header.
        writer.writeInt(recruitId);
        writer.Send();
    }
}
