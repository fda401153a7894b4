/// <summary>
/// A month card of the role: the charge status id it belongs to, its EmMonthCardStatus, and the days left.
/// </summary>
public class MonthCardInfo
{
    public int rechargeId;
    public int status;
    public int leftDays;

    public MonthCardInfo(MsgReader reader)
    {
        rechargeId = reader.readInt();
        status = reader.readInt();
        leftDays = reader.readInt();
    }
}
