/// <summary>
/// Whom a skill effect takes: targetType in the table.
/// </summary>
public enum SkillTargetType
{
    NoTarget = 0,
    Mine = 1,
    Target = 2,
    SpecificEnemy = 3,
    SpecificHero = 4,
    AllEnemy = 5,
    AllHero = 6,
}
