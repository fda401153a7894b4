using System;

/// <summary>
/// Plays a dialogue (the DialogueTemplateVO rows of a dialogue id): its lines are written to the log and it
/// ends when the player clicks through it (OnDialogueClicked). waveOpenDlg is a dialogue to play when the next
/// wave opens.
/// </summary>
public static class DialogueLogic
{
    public static int waveOpenDlg = -1;

    private static Action onPlayEnd;

    public static bool PlayDialog(int dialogueID, bool pause = false, Action onEnd = null)
    {
        bool found = false;
        foreach (DialogueTemplateVO vo in TemplateVODataCenter<DialogueTemplateVO>.instance.array)
        {
            if (dialogueID > 0 && vo.dialogueID == dialogueID)
            {
                found = true;
                TDDebug.LogUI(StormLocalization.Get(vo.speakerNameID) + ": " + StormLocalization.Get(vo.textID));
            }
        }
        if (found)
        {
            onPlayEnd = onEnd;
        }
        return found;
    }

    /// <summary>
    /// The player clicks the dialogue away.
    /// </summary>
    public static void OnDialogueClicked()
    {
        Action end = onPlayEnd;
        onPlayEnd = null;
        if (end != null)
        {
            end();
        }
    }
}
