/// <summary>
/// The result of a battle from the server: the wave, won or not, the stars, and the experience and money won.
/// </summary>
public class GC_War_End_Msg
{
    public int waveID;
    public bool isWin;
    public int star;
    public int exp;
    public int money;

    public GC_War_End_Msg()
    {
    }

    public GC_War_End_Msg(MsgReader reader)
    {
        waveID = reader.readInt();
        isWin = reader.readByte() == 1;
        star = reader.readByte();
        exp = reader.readInt();
        money = reader.readInt();
    }
}
