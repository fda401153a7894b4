using System.Collections.Generic;

/// <summary>
/// A skill's part of a battle report: how often it was cast, and its effects.
/// </summary>
public class WarReportSkill
{
    public int skillId;
    public int castCount;
    public List<WarReportSkillEffect> effects = new List<WarReportSkillEffect>();
}
