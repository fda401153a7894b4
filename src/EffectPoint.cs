/// <summary>
/// Points of an actor's model that effects attach to.
/// </summary>
public enum EffectPoint
{
    Tou = 0,
    Shou = 1,
    Du = 2,
    Jiao = 3,
    JiaoG = 4,
    Weapon = 5,
}
