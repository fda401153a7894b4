/// <summary>
/// When a passive skill fires: triggerCondition in the skill table.
/// </summary>
public enum SkillTriggerConditions
{
    None = 0,
    Always = 1,
    OnAttack = 2,
    OnHit = 3,
    OnKill = 4,
    OnDie = 5,
    OnDodge = 6,
    BeDodge = 7,
    OnParry = 8,
    BeParry = 9,
    BeCrit = 10,
    BeAttack = 11,
    BeSkillAttack = 12,
    OnHppercent = 13,
    BeHpPercent = 14,
    OnSomeOneHpNotEnough = 15,
    OnCastSkill = 16,
    BeforeSkill = 17,
    OnPathPercent = 18,
}
