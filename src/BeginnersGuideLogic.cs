/// <summary>
/// The beginners' guide: the game tells it what happens (entering a wave, the fight starting, panels closing),
/// and it gives the result of the tutorial wave, which is won without asking the server.
/// </summary>
public static class BeginnersGuideLogic
{
    public const int NEWBIE_WAVE = 100000;

    public static bool isFirstPurpleHeroGuideEnable = false;

    public static void ProcessEvent(EmGuideEvent guideEvent, int argument)
    {
        TDDebug.LogUI("guide event " + guideEvent + " " + argument);
    }

    /// <summary>
    /// The tutorial wave's result: won with full stars and the wave's own rewards.
    /// </summary>
    public static GC_War_End_Msg GetNewbeWaveRewards()
    {
        BattleNormalSetVO wave = StaticDataCenter.GetBattleNormalTemplate(NEWBIE_WAVE);
        GC_War_End_Msg msg = new GC_War_End_Msg();
        msg.waveID = NEWBIE_WAVE;
        msg.isWin = true;
        msg.star = 3;
        msg.exp = wave != null ? wave.exp : 0;
        msg.money = wave != null ? wave.money : 0;
        return msg;
    }
}
