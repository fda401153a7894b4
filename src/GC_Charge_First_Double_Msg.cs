using System.Collections.Generic;

/// <summary>
/// The charge packs whose first-purchase double bonus is used (GC_Charge_First_Double and
/// GC_Update_Charge_First_Double carry the whole list).
/// </summary>
public class GC_Charge_First_Double_Msg
{
    public List<ChargeFirstDoubleInfo> doubleList = new List<ChargeFirstDoubleInfo>();

    public GC_Charge_First_Double_Msg(MsgReader reader)
    {
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            doubleList.Add(new ChargeFirstDoubleInfo(reader));
        }
    }
}
