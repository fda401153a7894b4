using System.Collections.Generic;

/// <summary>
/// The recruit offers, then the free item and diamond draws left.
/// </summary>
public class GC_Show_Recruit_Msg
{
    public List<RecruitInfo> recruitList = new List<RecruitInfo>();
    public int pubGeneralCount;
    public int pubSpecialCount;

    public GC_Show_Recruit_Msg(MsgReader reader)
    {
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            recruitList.Add(new RecruitInfo(reader));
        }
        pubGeneralCount = reader.readInt();
        pubSpecialCount = reader.readInt();
    }
}
