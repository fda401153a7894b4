/// <summary>
/// What a world boss ranking row shows.
/// </summary>
public class BossRankData
{
    public BossRole rankInfo;
}
