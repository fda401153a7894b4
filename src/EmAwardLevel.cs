/// <summary>
/// Which of a chapter's star boxes a box is.
/// </summary>
public enum EmAwardLevel
{
    EASY,
    NORMAL,
    HARD,
}
