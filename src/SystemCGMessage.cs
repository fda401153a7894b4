/// <summary>
/// Requests of the system group.
/// </summary>
public static class SystemCGMessage
{
    public static void CG_Sys_GetTime(bool showLoading)
    {
        new MsgWriter(NetMessageType.CG_Sys_GetTime, showLoading).Send();
    }

    public static void CG_Key(bool showLoading)
    {
        new MsgWriter(NetMessageType.CG_Key, showLoading).Send();
    }
}
