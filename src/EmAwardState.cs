/// <summary>
/// The state of a reward box.
/// </summary>
public enum EmAwardState
{
    NONE,
    CAN_NOT_GET,
    CAN_GET,
    ALREADY_GET,
}
