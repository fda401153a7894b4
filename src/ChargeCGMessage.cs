/// <summary>
/// Requests of the charge group.
/// </summary>
public static class ChargeCGMessage
{
    /// <summary>
    /// Claims the first-recharge gift.
    /// </summary>
    public static void CG_Charge_First_Draw()
    {
        new MsgWriter(NetMessageType.CG_Charge_First_Draw).Send();
    }

    /// <summary>
    /// Asks for an order for a charge template; the reply's bill number goes to the platform's SDK.
    /// </summary>
    public static void CG_Charge_Direct(int chargeId)
    {
        MsgWriter writer = new MsgWriter(NetMessageType.CG_Charge_Direct);
        writer.writeInt(chargeId);
        writer.Send();
    }

    /// <summary>
    /// Asks the server to credit the role's orders that the payment check has confirmed.
    /// </summary>
    public static void CG_Check_Charge_Status()
    {
        new MsgWriter(NetMessageType.CG_Check_Charge_Status).Send();
    }
}
