/// <summary>
/// What a common leaderboard row shows.
/// </summary>
public class RankData
{
    public RankInfo rankInfo;
}
