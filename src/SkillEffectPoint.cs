/// <summary>
/// What a skill effect does: type in the skill effect table (13 summons a shadow that leaves with its summoner).
/// </summary>
public enum SkillEffectPoint
{
    Damage = 1,
    Cure = 2,
    Vampire = 3,
    Counterattack = 4,
    Summon = 5,
    GroundDamage = 6,
    GroundCure = 7,
    Buff = 8,
    Aura = 9,
    ChangeId = 10,
    Revive = 11,
    Taunt = 12,
    SummonShadow = 13,
    GroundSummon = 14,
}
