/// <summary>
/// What the beginners' guide is told.
/// </summary>
public enum EmGuideEvent
{
    EnterInstance = 1,
    StartBattle = 2,
    NewFunctionOpened = 3,
    ClosePanelViaClickScreenBlank = 4,
}
