/// <summary>
/// When a speech bubble may open.
/// </summary>
public enum EmBubbleDlgOpenEvent
{
    StartBattle = 1,
}
