/// <summary>
/// An arrow's two states: Down is 0 and Up is 1.
/// </summary>
public enum EmArrowStatus
{
    Down,
    Up,
}
