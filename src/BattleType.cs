/// <summary>
/// Which screen a battle was entered from.
/// </summary>
public enum BattleType
{
    NORMAL_BATTLE = 0,
    CLUB_BATTLE = 1,
    WARHIGHEST_BATTLE = 2,
}
