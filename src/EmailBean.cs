using System.Collections.Generic;

/// <summary>
/// A mail as the server sends it. Title and content are localisation keys formatted with their parameters;
/// status is an EmMailStatus; battleinfoid above 0 names a PvP battle report; createtime is in ms.
/// </summary>
public class EmailBean
{
    public long key;
    public int status;
    public string title;
    public List<string> titleParamList = new List<string>();
    public string content;
    public List<string> contentParamList = new List<string>();
    public List<RewardData> rewardDataList = new List<RewardData>();
    public long battleinfoid;
    public long createtime;

    public EmailBean(MsgReader reader)
    {
        key = reader.readLong();
        status = reader.readInt();
        title = reader.readUTF();
        ReadStrings(reader, titleParamList);
        content = reader.readUTF();
        ReadStrings(reader, contentParamList);
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            rewardDataList.Add(new RewardData(reader));
        }
        battleinfoid = reader.readLong();
        createtime = reader.readLong();
    }

    private static void ReadStrings(MsgReader reader, List<string> list)
    {
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            list.Add(reader.readUTF());
        }
    }
}
