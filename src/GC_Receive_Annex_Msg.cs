using System.Collections.Generic;

/// <summary>
/// The attachments of a mail were given: the mail's key and the rewards.
/// </summary>
public class GC_Receive_Annex_Msg
{
    public long key;
    public List<RewardData> rewardDataList = new List<RewardData>();

    public GC_Receive_Annex_Msg(MsgReader reader)
    {
        key = reader.readLong();
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            rewardDataList.Add(new RewardData(reader));
        }
    }
}
