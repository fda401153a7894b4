/// <summary>
/// Reply handlers of the month-card group: the role's month cards.
/// </summary>
public class MonthCardGCMessage : GCMessage
{
    public override void GetObservers()
    {
        Register(NetMessageType.GC_Show_MonthCard_Info, reader => ChargeDataCenter.OnMonthCardInfo(new GC_Show_MonthCard_Info_Msg(reader)));
        Register(NetMessageType.GC_Update_MonthCard_Info, reader => ChargeDataCenter.OnMonthCardInfo(new GC_Show_MonthCard_Info_Msg(reader)));
    }
}
