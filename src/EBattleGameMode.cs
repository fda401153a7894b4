/// <summary>
/// The rules of a wave: gameMode in the wave table.
/// </summary>
public enum EBattleGameMode
{
    NORMAL = 0,
    STAR_TIME = 1,
    NPC = 2,
    DAILY_KILL = 3,
    DAILY_BOSS = 4,
    DAILY_NPC = 5,
}
