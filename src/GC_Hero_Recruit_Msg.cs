using System.Collections.Generic;

/// <summary>
/// A draw's answer: result 0 and what was drawn, in order (a HeroData for a new hero, a HeroDebrisData for the
/// fragments of one the role has), or result 1 when the role cannot pay.
/// </summary>
public class GC_Hero_Recruit_Msg
{
    public const int RESULT_CANNOT_PAY = 1;

    public int result;
    public List<object> resultList = new List<object>();

    public GC_Hero_Recruit_Msg(MsgReader reader)
    {
        result = reader.readInt();
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            if (reader.readInt() == 1)
            {
                resultList.Add(new HeroData(reader));
            }
            else
            {
                resultList.Add(new HeroDebrisData(reader));
            }
        }
    }
}
