using System;
using System.IO;

/// <summary>
/// Byte-order helpers for the network stream, which is big-endian: GetBigEndian swaps a value between the
/// machine's order and the stream's (the same call converts both ways).
/// </summary>
public static class Converter
{
    public static short GetBigEndian(short value)
    {
        return BitConverter.IsLittleEndian ? System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(value) : value;
    }

    public static ushort GetBigEndian(ushort value)
    {
        return BitConverter.IsLittleEndian ? System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(value) : value;
    }

    public static int GetBigEndian(int value)
    {
        return BitConverter.IsLittleEndian ? System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(value) : value;
    }

    public static long GetBigEndian(long value)
    {
        return BitConverter.IsLittleEndian ? System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(value) : value;
    }

    public static short ReadShort(BinaryReader reader)
    {
        return GetBigEndian(reader.ReadInt16());
    }

    public static byte ReadByte(BinaryReader reader)
    {
        return reader.ReadByte();
    }
}
