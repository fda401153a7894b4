using System.Collections.Generic;

/// <summary>
/// The world boss as the game server last sent it: the damage ranking.
/// </summary>
public static class BossDataCenter
{
    public static List<BossRole> bossRankList = new List<BossRole>();
}
