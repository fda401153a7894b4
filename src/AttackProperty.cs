/// <summary>
/// The kind of damage; the attribute of a skill effect in the tables.
/// </summary>
public enum AttackProperty
{
    Physical = 1,
    Magic = 2,
    Real = 3,
}
