using System.Collections.Generic;

/// <summary>
/// The treasure lotteries as the server last sent them.
/// </summary>
public class TreasureServerData
{
    public List<LotteryInfo> lotteryList = new List<LotteryInfo>();
}
