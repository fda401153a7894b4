/// <summary>
/// Handles the system group: the key check after the game-server login, and the server time.
/// </summary>
public static class SystemGCHandler
{
    /// <summary>
    /// Asks the game server whether this account may enter; the reply decides.
    /// </summary>
    public static void RequestKey()
    {
        SystemCGMessage.CG_Key(true);
    }

    public static void GC_Key(int result)
    {
        if (result == 0)
        {
            LoginManager.GetInstance().LoginAuthenSucc();
        }
        else
        {
            MUtils.ShowNotice(StormLocalization.Get("Key_Refused"));
        }
    }

    public static void GC_System_Time(long serverTime)
    {
        SystemDataCenter.SetServerTime(serverTime);
    }
}
