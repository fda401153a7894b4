/// <summary>
/// Reply handlers of the charge group: the order for the platform's SDK, the first-recharge gift and the packs'
/// first-purchase bonus. The charge check's own reply carries nothing the client reads: what it credits comes in
/// the pushes after it.
/// </summary>
public class ChargeGCMessage : GCMessage
{
    public override void GetObservers()
    {
        Register(NetMessageType.GC_Charge_Direct, reader => RechargeManager.GetInstance().OnChargeDirect(new GC_Charge_Direct_Msg(reader)));
        Register(NetMessageType.GC_Check_Charge_Status, null);
        Register(NetMessageType.GC_Charge_First, reader => ChargeDataCenter.OnFirstRechargeInfo(new GC_Charge_First_Msg(reader)));
        Register(NetMessageType.GC_Charge_First_Double, reader => ChargeDataCenter.OnFirstRechargeDoubleInfo(new GC_Charge_First_Double_Msg(reader)));
        Register(NetMessageType.GC_Update_Charge_First_Double, reader => ChargeDataCenter.OnFirstRechargeDoubleInfo(new GC_Charge_First_Double_Msg(reader)));
    }
}
