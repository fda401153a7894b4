/// <summary>
/// Where a skill or its damage comes from.
/// </summary>
public enum SkillType
{
    None = 0,
    Normal = 1,
    Active = 2,
    Passive = 3,
    Buff = 4,
}
