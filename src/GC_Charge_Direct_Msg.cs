/// <summary>
/// The game server's order for a charge template: the bill number the platform's SDK is asked to pay, empty when
/// the server refused the order.
/// </summary>
public class GC_Charge_Direct_Msg
{
    public int chargeId;
    public string billNo;

    public GC_Charge_Direct_Msg(MsgReader reader)
    {
        chargeId = reader.readInt();
        billNo = reader.readUTF();
    }
}
