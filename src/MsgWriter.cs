using UnityEngine;

/// <summary>
/// One request to the game server. The stream starts with the serial ID, then the frame of the message:
/// its length (counting the 4 header bytes), its ID and its fields. Send patches the length and hands the
/// message to NetService.
/// </summary>
public class MsgWriter : BytesWriter
{
    public static short serialNumber = 0;

    public short serialID;
    public short messageID;
    public short sendTimes;
    public float sendRealtime;
    public bool sendException;
    public bool msgNeedShowLoading;
    public long sendTimeOnserverTime;

    public MsgWriter(short messageID, bool showLoading = true)
    {
        this.messageID = messageID;
        msgNeedShowLoading = showLoading;
        serialID = ++serialNumber;
        writeShort(serialID);
        writeUShort(0);
        writeShort(messageID);
    }

    public void Send()
    {
        long end = ms.Position;
        ms.Position = sizeof(short);
        writeUShort((ushort)(ms.Length - sizeof(short)));
        ms.Position = end;
        NetService.SendPackage(this);
    }

    public void Release()
    {
    }
}
