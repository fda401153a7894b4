/// <summary>
/// One actor's counts in a battle report: hits given and taken, dodges, parries, crits, skill hits and cures.
/// </summary>
public class WarReportActor
{
    public int dieCount;
    public int hitCount;
    public int hitTotal;
    public int critCount;
    public int beParryCount;
    public int beDodgeCount;
    public int beHitCount;
    public int beHitTotal;
    public int beCritCount;
    public int dodgeCount;
    public int parryCount;
    public int beSkillCount;
    public int beSkillCritCount;
    public int beSkillTotal;
    public int beCureCount;
    public int beCureCritCount;
    public int beCureTotal;

    public void Write(BytesWriter w)
    {
        foreach (int value in new int[] { dieCount, hitCount, hitTotal, critCount, beParryCount, beDodgeCount, beHitCount,
            beHitTotal, beCritCount, dodgeCount, parryCount, beSkillCount, beSkillCritCount, beSkillTotal, beCureCount,
            beCureCritCount, beCureTotal })
        {
            w.writeInt(value);
        }
    }
}
