using System.Collections.Generic;

/// <summary>
/// The role's month cards (GC_Show_MonthCard_Info and GC_Update_MonthCard_Info carry the whole list).
/// </summary>
public class GC_Show_MonthCard_Info_Msg
{
    public List<MonthCardInfo> monthCardList = new List<MonthCardInfo>();

    public GC_Show_MonthCard_Info_Msg(MsgReader reader)
    {
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            monthCardList.Add(new MonthCardInfo(reader));
        }
    }
}
