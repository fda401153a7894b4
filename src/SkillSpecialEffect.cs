/// <summary>
/// How a skill's bullet flies: specialEffect in the table.
/// </summary>
public enum SkillSpecialEffect
{
    None = 0,
    MultiShot = 1,
    ChainLightning = 2,
    Bounce = 3,
    Penetrate = 4,
    Follow = 5,
    Ground = 6,
}
