/*
 * Builds a big-endian byte buffer in a growable MemoryStream through a BinaryWriter. Integers go
 * through Converter.GetBigEndian before they are written. Strings are written as a 32-bit byte
 * count followed by UTF-8 bytes, which is the layout BytesReader.readUTF reads back. Callers take
 * the finished bytes from the public ms.
 */
using System;
using System.IO;
using System.Text;

public class BytesWriter
{
    public MemoryStream ms;
    private BinaryWriter writer;

    public BytesWriter()
    {
        ms = new MemoryStream();
        writer = new BinaryWriter(ms);
    }

    public void ClearStream()
    {
        // SetLength(0) also pulls the position back to zero, so the next write starts a fresh
        // message in the same writer.
        ms.SetLength(0);
    }

    public void Write(MemoryStream msSrc)
    {
        // Appends the whole of msSrc at this stream's current position, whatever msSrc's own
        // position is.
        msSrc.WriteTo(ms);
    }

    public void writeBytes(byte[] data)
    {
        writer.Write(data);
    }

    public void writeByte(byte value)
    {
        writer.Write(value);
    }

    public void writeShort(short value)
    {
        //数据流中是大端
        writer.Write(Converter.GetBigEndian(value));
    }

    public void writeUShort(ushort value)
    {
        //数据流中是大端
        writer.Write(Converter.GetBigEndian(value));
    }
    
    
	public void writeInt(int value)
	{
        //数据流中是大端
        writer.Write(Converter.GetBigEndian(value));
	}
	
	public void writeLong(long value)
	{
        //数据流中是大端
        writer.Write(Converter.GetBigEndian(value));
	}

    public void writeUTF(String value)
    {
        //数据流中是大端
        byte[] data = System.Text.Encoding.UTF8.GetBytes(value);
        // The prefix counts UTF-8 bytes, not characters, so "é" writes a length of 2.
        writer.Write(Converter.GetBigEndian(data.Length));
        writer.Write(data);
    }
}
