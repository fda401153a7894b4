using System.Collections.Generic;

/// <summary>
/// A hero's part of a battle report: its counts and its skills.
/// </summary>
public class WarReportHero
{
    public long playerKey;
    public int heroID;
    public WarReportActor reportActor = new WarReportActor();
    public List<WarReportSkill> skills = new List<WarReportSkill>();
}
