/// <summary>
/// Requests of the mail group.
/// </summary>
public static class EmailCGMessage
{
    public static void CG_Get_EmailList()
    {
        new MsgWriter(NetMessageType.CG_Get_EmailList).Send();
    }

    public static void CG_Read_Email(long key)
    {
        MsgWriter writer = new MsgWriter(NetMessageType.CG_Read_Email);
        writer.writeLong(key);
        writer.Send();
    }

    public static void CG_Receive_Annex(long key)
    {
        MsgWriter writer = new MsgWriter(NetMessageType.CG_Receive_Annex);
        writer.writeLong(key);
        writer.Send();
    }

    /// <summary>
    /// Deletes every mail; the server answers with the new list (GC_UpDate_Email_List).
    /// </summary>
    public static void CG_Delete_Email()
    {
        new MsgWriter(NetMessageType.CG_Delete_Email).Send();
    }
}
