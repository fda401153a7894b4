/// <summary>
/// A skill effect's part of a battle report: its kind, how often it acted, whom it hit and for how much.
/// </summary>
public class WarReportSkillEffect
{
    public int effectId;
    public short type;
    public int effectCount;
    public int hitCount;
    public int hitCritCount;
    public int totalValue;
}
