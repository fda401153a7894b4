/// <summary>
/// The first-recharge gift's state (EmMonthCardStatus): not bought yet, due, or claimed.
/// </summary>
public class GC_Charge_First_Msg
{
    public int chargeFirst;

    public GC_Charge_First_Msg(MsgReader reader)
    {
        chargeFirst = reader.readInt();
    }
}
