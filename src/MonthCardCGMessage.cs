/// <summary>
/// Requests of the month-card group.
/// </summary>
public static class MonthCardCGMessage
{
    /// <summary>
    /// Claims today's diamonds of the month card of this charge template.
    /// </summary>
    public static void CG_Get_MonthCard(int chargeTemplateID)
    {
        MsgWriter writer = new MsgWriter(NetMessageType.CG_Get_MonthCard);
        writer.writeInt(chargeTemplateID);
        writer.Send();
    }
}
