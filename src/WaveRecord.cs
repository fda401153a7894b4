using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The report of the battle being fought: the wave, how long it took, the end point's life left (or the NPC's
/// hit points), and the counts of each hero, monster, summon and skill. WarGCHandler sends it to the server.
/// </summary>
public class WaveRecord
{
    public static WaveRecord instance;

    public int levelID;
    public int waveID;
    public float battleTime;
    public float unscaledTime;
    public float heart;
    public List<WarReportHero> heroes = new List<WarReportHero>();
    public List<WarReportMonster> monsters = new List<WarReportMonster>();
    public List<WarReportMonster> summons = new List<WarReportMonster>();

    /// <summary>
    /// Skills of actors that have no report of their own are counted here.
    /// </summary>
    private List<WarReportSkill> otherSkills = new List<WarReportSkill>();

    public static void Init(int levelID, int waveID)
    {
        instance = new WaveRecord();
        instance.levelID = levelID;
        instance.waveID = waveID;
    }

    public static void BattleEnd(float battleTime, float unscaledTime, float heart)
    {
        instance.battleTime = battleTime;
        instance.unscaledTime = unscaledTime;
        instance.heart = heart;
    }

    public static WarReportHero GetHero(long playerKey, int heroID)
    {
        foreach (WarReportHero hero in instance.heroes)
        {
            if (hero.playerKey == playerKey && hero.heroID == heroID)
            {
                return hero;
            }
        }
        WarReportHero report = new WarReportHero();
        report.playerKey = playerKey;
        report.heroID = heroID;
        instance.heroes.Add(report);
        return report;
    }

    public static WarReportMonster GetMonster(int monsterID)
    {
        return GetMonster(instance.monsters, monsterID);
    }

    public static WarReportMonster GetSummon(int monsterID)
    {
        return GetMonster(instance.summons, monsterID);
    }

    private static WarReportMonster GetMonster(List<WarReportMonster> list, int monsterID)
    {
        foreach (WarReportMonster monster in list)
        {
            if (monster.monsterID == monsterID)
            {
                return monster;
            }
        }
        WarReportMonster report = new WarReportMonster();
        report.monsterID = monsterID;
        list.Add(report);
        return report;
    }

    /// <summary>
    /// The report of a skill of the actor whose counts are given (null for an actor without a report).
    /// </summary>
    public static WarReportSkill GetSkill(WarReportActor actor, int skillId)
    {
        List<WarReportSkill> skills = instance.otherSkills;
        foreach (WarReportHero hero in instance.heroes)
        {
            if (hero.reportActor == actor)
            {
                skills = hero.skills;
            }
        }
        foreach (WarReportMonster monster in instance.monsters)
        {
            if (monster.reportActor == actor)
            {
                skills = monster.skills;
            }
        }
        foreach (WarReportMonster monster in instance.summons)
        {
            if (monster.reportActor == actor)
            {
                skills = monster.skills;
            }
        }
        foreach (WarReportSkill skill in skills)
        {
            if (skill.skillId == skillId)
            {
                return skill;
            }
        }
        WarReportSkill report = new WarReportSkill();
        report.skillId = skillId;
        skills.Add(report);
        return report;
    }

    public static WarReportSkillEffect GetSkillEffect(WarReportSkill skill, int effectId)
    {
        foreach (WarReportSkillEffect effect in skill.effects)
        {
            if (effect.effectId == effectId)
            {
                return effect;
            }
        }
        WarReportSkillEffect report = new WarReportSkillEffect();
        report.effectId = effectId;
        skill.effects.Add(report);
        return report;
    }

    /// <summary>
    /// Seconds as tenths of a second, held to a short.
    /// </summary>
    public static short GetShortTime(float seconds)
    {
        return (short)Mathf.Clamp(Mathf.RoundToInt(seconds * 10), 0, short.MaxValue);
    }
}
