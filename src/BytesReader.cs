/*
 * Reads big-endian values from a fixed byte array. A MemoryStream wraps the array and a
 * BinaryReader reads from it. Every multi-byte integer goes through Converter.GetBigEndian, and a
 * string is read as a 32-bit length followed by that many UTF-8 bytes.
 */
using System;
using System.IO;
using System.Text;

public class BytesReader
{
    public MemoryStream ms;
    public BinaryReader reader;

    public BytesReader(byte[] byteArray)
    {
        ms = new MemoryStream(byteArray);
        reader = new BinaryReader(ms);
    }

    public void ClearStream()
    {
        // After the stream is truncated to zero there is nothing left to read, so a later readByte
        // throws at end of stream and readBytes returns an empty array.
        ms.SetLength(0);
    }

    public byte[] readBytes(short len)
    {
        // ReadBytes returns fewer than len bytes when the stream runs out, and a negative len
        // throws.
        return reader.ReadBytes(len);
    }

    public byte readByte()
    {
        return reader.ReadByte();
    }

    public short readShort()
    {
        //数据流中是大端、转换为本机小端存储数据
        return Converter.GetBigEndian(reader.ReadInt16());
    }

	public int readInt()
	{
        //数据流中是大端、转换为本机小端存储数据
        return Converter.GetBigEndian(reader.ReadInt32());
	}

	public Int64 readLong()
	{
        //数据流中是大端、转换为本机小端存储数据
        return Converter.GetBigEndian(reader.ReadInt64());
	}

    public String readUTF()
    {
        //数据流中是大端、转换为本机小端存储数据
        int len = Converter.GetBigEndian(reader.ReadInt32());
        // If fewer than len bytes remain, data is shorter, and decoding uses its actual length.
        byte[] data = reader.ReadBytes(len);
        return System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
    }
}
