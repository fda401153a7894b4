using System.Collections.Generic;

/// <summary>
/// The server's confirmation of request serial IDs (13001): an int count, then each ID as a short.
/// </summary>
public class GC_Aync_Request_Msg
{
    public List<short> requestIdList = new List<short>();

    public GC_Aync_Request_Msg(MsgReader reader)
    {
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            requestIdList.Add(reader.readShort());
        }
    }
}
