/// <summary>
/// Requests of the war group.
/// </summary>
public static class WarCGMessage
{
    /// <summary>
    /// The report of a battle: the level and wave, the end point's life left (or the NPC's hit points), the
    /// battle's time in game and in real milliseconds, then the heroes, the monsters and the summons with their
    /// counts and skills.
    /// </summary>
    public static void CG_War_Report(WaveRecord record)
    {
        MsgWriter w = new MsgWriter(NetMessageType.CG_War_Report, true);
        w.writeInt(record.levelID);
        w.writeInt(record.waveID);
        w.writeInt((int)record.heart);
        w.writeInt((int)(record.battleTime * 1000));
        w.writeInt((int)(record.unscaledTime * 1000));
        w.writeShort((short)record.heroes.Count);
        foreach (WarReportHero hero in record.heroes)
        {
            w.writeLong(hero.playerKey);
            w.writeInt(hero.heroID);
            hero.reportActor.Write(w);
            WriteSkills(w, hero.skills);
        }
        foreach (System.Collections.Generic.List<WarReportMonster> list in new[] { record.monsters, record.summons })
        {
            w.writeShort((short)list.Count);
            foreach (WarReportMonster monster in list)
            {
                w.writeInt(monster.monsterID);
                w.writeInt(monster.monsterCount);
                w.writeShort(monster.ta);
                w.writeShort(monster.tl);
                w.writeShort(monster.ts);
                monster.reportActor.Write(w);
                WriteSkills(w, monster.skills);
            }
        }
        w.Send();
    }

    private static void WriteSkills(MsgWriter w, System.Collections.Generic.List<WarReportSkill> skills)
    {
        w.writeShort((short)skills.Count);
        foreach (WarReportSkill skill in skills)
        {
            w.writeInt(skill.skillId);
            w.writeInt(skill.castCount);
            w.writeShort((short)skill.effects.Count);
            foreach (WarReportSkillEffect effect in skill.effects)
            {
                w.writeInt(effect.effectId);
                w.writeShort(effect.type);
                w.writeInt(effect.effectCount);
                w.writeInt(effect.hitCount);
                w.writeInt(effect.hitCritCount);
                w.writeInt(effect.totalValue);
            }
        }
    }

    /// <summary>
    /// Enters the PvP check of a wave (BattlePvPCheckTemplateVO.ID).
    /// </summary>
    public static void CG_Pvp_CheckInfo(int waveID)
    {
        MsgWriter writer = new MsgWriter(NetMessageType.CG_Pvp_CheckInfo);
        writer.writeInt(waveID);
        writer.Send();
    }
}
