/// <summary>
/// The side an actor fights on.
/// </summary>
public enum CampType
{
    CampPlayer = 0,
    Enemy = 1,
    Red = 2,
}
