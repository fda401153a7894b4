/// <summary>
/// The state of one match of the competition.
/// </summary>
public enum EmFightStatus
{
    Waiting,
    Fighting,
    End,
}
