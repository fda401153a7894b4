/// <summary>
/// One reward: its kind, the id within the kind and how many. Kind 1 is a currency whose id is a coin template id
/// (1 gold, 2 diamonds, then EItemType). A count of 0 names the reward without an amount.
/// </summary>
public class RewardData
{
    public const int KIND_COIN = 1;

    public int rewardKind;
    public int rewardId;
    public int rewardCount;

    public RewardData()
    {
    }

    public RewardData(MsgReader reader)
    {
        rewardKind = reader.readInt();
        rewardId = reader.readInt();
        rewardCount = reader.readInt();
    }
}
