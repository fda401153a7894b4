/// <summary>
/// A charge status id whose first-purchase double bonus the role has used.
/// </summary>
public class ChargeFirstDoubleInfo
{
    public int chargeId;

    public ChargeFirstDoubleInfo(MsgReader reader)
    {
        chargeId = reader.readInt();
    }
}
