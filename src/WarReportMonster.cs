using System.Collections.Generic;

/// <summary>
/// A kind of monster's (or summon's) part of a battle report: how many came, their counts, and the total, longest
/// and shortest lifetimes (tenths of a second).
/// </summary>
public class WarReportMonster
{
    public int monsterID;
    public int monsterCount;
    public short ta;
    public short tl;
    public short ts = short.MaxValue;
    public WarReportActor reportActor = new WarReportActor();
    public List<WarReportSkill> skills = new List<WarReportSkill>();
}
