/// <summary>
/// The phase of an effect to play.
/// </summary>
public enum EffectPlayType
{
    RELEASE = 0,
    FLIGHT = 1,
    PLACEMENT = 2,
    HITDAMAGE = 3,
    HITCURE = 4,
}
