/// <summary>
/// One treasure lottery: the time in ms until its next free draw.
/// </summary>
public class LotteryInfo
{
    public long freeCdTime;
}
