/// <summary>
/// What the battle screens keep between a request and its battle.
/// </summary>
public static class BattleFieldDataCenter
{
    /// <summary>
    /// The result of the last battle from the server, for the result panel.
    /// </summary>
    public static GC_War_End_Msg battleJieSuanMsg;

    /// <summary>
    /// The wave of the PvP check the player last entered.
    /// </summary>
    public static int CurPVPCheckWaveID;
}
