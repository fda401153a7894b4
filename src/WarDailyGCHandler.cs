/// <summary>
/// Ends a daily challenge with what decides it: the enemies killed and gone in a kill challenge, the boss's hit
/// points taken in a boss challenge, the NPC's hit points left in an NPC challenge. The server answers with the
/// battle's result (GC_War_End).
/// </summary>
public static class WarDailyGCHandler
{
    public static void CG_WarDaily_End_Kill()
    {
        Send(0, LevelManagerBattle.instance.enemyKilledNum, LevelManagerBattle.instance.enemyDiedNum);
    }

    public static void CG_WarDaily_End_Boss(EnemyAI bossAI)
    {
        int lost = bossAI != null ? (int)(bossAI.actorInfo.maxHp - bossAI.actorInfo.curHp) : 0;
        Send(1, lost, bossAI != null ? (int)bossAI.actorInfo.maxHp : 0);
    }

    public static void CG_WarDaily_End_NPC(NpcAI npcAI)
    {
        Send(2, npcAI != null ? (int)npcAI.actorInfo.curHp : 0, npcAI != null ? (int)npcAI.actorInfo.maxHp : 0);
    }

    private static void Send(byte kind, int value, int total)
    {
        MsgWriter w = new MsgWriter(NetMessageType.CG_WarDaily_End, true);
        w.writeInt(Main.waveID);
        w.writeByte(kind);
        w.writeInt(value);
        w.writeInt(total);
        w.Send();
    }
}
