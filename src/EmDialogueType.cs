/// <summary>
/// Which dialogue of a wave plays.
/// </summary>
public enum EmDialogueType
{
    none = 0,
    enterBattleDlg = 1,
    startBattleDlg = 2,
    battlingDlg = 3,
    battleWinDlg = 4,
}
