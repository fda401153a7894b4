/// <summary>
/// What a buff does: type in the buff table.
/// </summary>
public enum EBuffType
{
    None = 0,
    Damage = 1,
    Cure = 2,
    Dizziness = 3,
    Silence = 4,
    Invisible = 5,
    Attribute = 6,
    HurtModify = 7,
    CureModify = 8,
    CounterAttack = 9,
}
