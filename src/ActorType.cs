/// <summary>
/// How an actor fights; heroType and monsterType in the tables (the tens digit when above 10).
/// </summary>
public enum ActorType
{
    MeleePhy = 1,
    MeleeMag = 2,
    RangePhy = 3,
    RangeMag = 4,
}
