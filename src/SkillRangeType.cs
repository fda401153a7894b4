/// <summary>
/// The shape of a skill effect's area: castRange in the table.
/// </summary>
public enum SkillRangeType
{
    Circle = 1,
    Sector = 2,
    Rectangle = 3,
}
