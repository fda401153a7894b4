/// <summary>
/// The states of an actor's state machine.
/// </summary>
public enum ActorStatus
{
    /// <summary>
    /// None is 0, so a status field that was never assigned reads as None.
    /// </summary>
    None = 0,
    Born = 1,
    Idle = 2,
    Move = 3,
    MovePos = 4,
    Assault = 5,
    AssaultBack = 6,
    Attack = 7,
    AttackIdle = 8,
    Die = 9,
    Grave = 10,
    Disappear = 11,
    Reborn = 12,
    CastSkill = 13,
    Dizziness = 14,
    Win = 15,
    WinIdle = 16,
    Lose = 17,
    LoseIdle = 18,
    ReachEnd = 19,
    BeHurt = 20,
    TriggerReady = 21,
    TriggerCast = 22,
    TriggerCD = 23,
}
