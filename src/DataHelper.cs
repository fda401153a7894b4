using System;
using System.IO;
using System.IO.Compression;

/// <summary>
/// Transforms of a network packet: zlib compression, and an encoding that XORs every byte with a one-byte key
/// sent as the packet's first byte.
/// </summary>
public static class DataHelper
{
    public static byte[] compress(byte[] data, int len)
    {
        using (MemoryStream output = new MemoryStream())
        {
            using (ZLibStream zlib = new ZLibStream(output, CompressionLevel.Fastest))
            {
                zlib.Write(data, 0, len);
            }
            return output.ToArray();
        }
    }

    /// <summary>
    /// Returns null when the data is not a whole zlib stream.
    /// </summary>
    public static byte[] uncompress(byte[] data, int len)
    {
        try
        {
            using (ZLibStream zlib = new ZLibStream(new MemoryStream(data, 0, len), CompressionMode.Decompress))
            using (MemoryStream output = new MemoryStream())
            {
                zlib.CopyTo(output);
                return output.ToArray();
            }
        }
        catch (Exception)
        {
            return null;
        }
    }

    public static byte[] Encode(byte[] data, int len, byte key)
    {
        byte[] result = new byte[len + 1];
        result[0] = key;
        for (int i = 0; i < len; i++)
        {
            result[i + 1] = (byte)(data[i] ^ key);
        }
        return result;
    }

    public static byte[] Decode(byte[] data, int len)
    {
        if (len < 1)
        {
            return new byte[0];
        }
        byte key = data[0];
        byte[] result = new byte[len - 1];
        for (int i = 1; i < len; i++)
        {
            result[i - 1] = (byte)(data[i] ^ key);
        }
        return result;
    }
}
