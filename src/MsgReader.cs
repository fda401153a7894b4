/// <summary>
/// The fields of one message from the game server; a message without content reads as empty.
/// </summary>
public class MsgReader : BytesReader
{
    public MsgReader(byte[] content) : base(content ?? new byte[0])
    {
    }

    public bool readBool()
    {
        return readByte() != 0;
    }
}
