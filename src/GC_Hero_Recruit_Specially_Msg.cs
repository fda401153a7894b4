/// <summary>
/// The server's word on the special hero: feedback 1000 when a draw left the goal hero still to win.
/// </summary>
public class GC_Hero_Recruit_Specially_Msg
{
    public int feedback;

    public GC_Hero_Recruit_Specially_Msg(MsgReader reader)
    {
        feedback = reader.readInt();
    }
}
