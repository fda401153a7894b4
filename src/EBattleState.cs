/// <summary>
/// The phases of a battle.
/// </summary>
public enum EBattleState
{
    NONE = 0,
    INIT = 1,
    FORMATIONS = 2,
    PREPARING = 3,
    FIGHTING = 4,
    END = 5,
}
