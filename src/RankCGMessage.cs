/// <summary>
/// Requests of the rank group; type is an ERankingType value.
/// </summary>
public static class RankCGMessage
{
    public static void CG_Show_Rank(int type, bool showLoading)
    {
        MsgWriter writer = new MsgWriter(NetMessageType.CG_Show_Rank, showLoading);
        writer.writeInt(type);
        writer.Send();
    }

    public static void CG_Self_Rank(int type, bool showLoading)
    {
        MsgWriter writer = new MsgWriter(NetMessageType.CG_Self_Rank, showLoading);
        writer.writeInt(type);
        writer.Send();
    }
}
