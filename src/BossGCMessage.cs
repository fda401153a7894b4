using System.Collections.Generic;

/// <summary>
/// Reply handlers of the Boss group: the world boss damage ranking.
/// </summary>
public class BossGCMessage : GCMessage
{
    public override void GetObservers()
    {
        Register(NetMessageType.GC_Get_BossRanking, reader =>
        {
            List<BossRole> list = new List<BossRole>();
            for (int count = reader.readInt(); count > 0; count--)
            {
                list.Add(new BossRole(reader));
            }
            BossDataCenter.bossRankList = list;
        });
    }
}
