/// <summary>
/// What the battle screens keep between a request and its battle.
/// </summary>
public static class BattleFieldDataCenter
{
    /// <summary>
    /// The wave of the PvP check the player last entered.
    /// </summary>
    public static int CurPVPCheckWaveID;
}
