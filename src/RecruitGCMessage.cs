/// <summary>
/// Reply handlers of the Recruit group: the offers, a draw (or its refusal) and the special-hero push go to the
/// recruit screen.
/// </summary>
public class RecruitGCMessage : GCMessage
{
    public override void GetObservers()
    {
        Register(NetMessageType.GC_Show_Recruit, reader => DynamicDataCenter.Notify(EmDataType.RECRUIT_SHOW, new GC_Show_Recruit_Msg(reader)));
        Register(NetMessageType.GC_Hero_Recruit, reader =>
        {
            GC_Hero_Recruit_Msg msg = new GC_Hero_Recruit_Msg(reader);
            if (msg.result == GC_Hero_Recruit_Msg.RESULT_CANNOT_PAY)
            {
                MUtils.ShowNotice(StormLocalization.Get("recruit_cannot_pay"));
                return;
            }
            DynamicDataCenter.Notify(EmDataType.RECRUIT_HERO, msg);
        });
        Register(NetMessageType.GC_Hero_Recruit_Specially, reader =>
            DynamicDataCenter.Notify(EmDataType.RECRUIT_SPECIALLY_HERO, new GC_Hero_Recruit_Specially_Msg(reader)));
    }
}
