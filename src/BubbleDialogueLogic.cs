/// <summary>
/// The speech bubbles of a wave (BubbleDialogueTemplateVO): a bubble whose wave and open event come up is written
/// to the log.
/// </summary>
public static class BubbleDialogueLogic
{
    public static void TryOpenDialogue(EmBubbleDlgOpenEvent openEvent, int waveID)
    {
        foreach (BubbleDialogueTemplateVO vo in TemplateVODataCenter<BubbleDialogueTemplateVO>.instance.array)
        {
            if (vo.wave == waveID && vo.openEvent == (int)openEvent)
            {
                TDDebug.LogUI(vo.speaker + ": " + StormLocalization.Get(vo.textID));
            }
        }
    }

    public static void StopAll()
    {
    }
}
