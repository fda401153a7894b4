/// <summary>
/// Conditions that raise or lower a skill's damage: positive and negative in the skill table.
/// </summary>
public enum SkillAddEffectPoint
{
    None = 0,
    MyBuff = 1,
    MyHpPercent = 2,
    TargetBuff = 3,
    TargetHpPercent = 4,
}
