/// <summary>
/// Handles the War group: sends a battle's report, and takes its result: it is kept for the result panel, which
/// opens after the wave's win dialogue, or at once when there is none.
/// </summary>
public static class WarGCHandler
{
    public static void CG_War_Report(WaveRecord record)
    {
        WarCGMessage.CG_War_Report(record);
    }

    public static void GC_War_End(GC_War_End_Msg msg)
    {
        TDDebug.LogNet("war end: wave " + msg.waveID + (msg.isWin ? " won, " + msg.star + " stars" : " lost"));
        BattleFieldDataCenter.battleJieSuanMsg = msg;
        if (LevelManagerBattle.instance != null && msg.isWin
            && LevelManagerBattle.instance.TryOpenDialog(msg.waveID, EmDialogueType.battleWinDlg, 0))
        {
            return;
        }
        UIPanelManagerBattle.GetInstance().ClearPanel(false);
        UIPanelManagerBattle.GetInstance().OpenPanel("FbJieSuanUIpanel", BattleFieldDataCenter.battleJieSuanMsg);
        BattleFieldDataCenter.battleJieSuanMsg = null;
    }

    /// <summary>
    /// The server lets the PvP check's wave be played: it starts as any wave.
    /// </summary>
    public static void GC_War_Start(int waveID)
    {
        Main.StartBattleScene(waveID);
    }
}
