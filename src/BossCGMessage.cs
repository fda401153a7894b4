/// <summary>
/// Requests of the world boss group.
/// </summary>
public static class BossCGMessage
{
    public static void CG_Get_BossRanking(bool showLoading)
    {
        new MsgWriter(NetMessageType.CG_Get_BossRanking, showLoading).Send();
    }
}
