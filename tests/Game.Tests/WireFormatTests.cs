/*
 * Writes one value of each field kind with BytesWriter and checks the exact big-endian bytes. It
 * then reads them back with BytesReader in the same order.
 */
using System.IO;
using Xunit;

public class WireFormatTests
{
    [Fact]
    public void MessageFieldsGoOutBigEndianAndComeBackTheSame()
    {
        BytesWriter writer = new BytesWriter();
        writer.writeShort(-2);
        writer.writeUShort(0xABCD);
        writer.writeInt(0x01020304);
        writer.writeLong(0x0102030405060708L);
        // Strings carry a four-byte length that counts UTF-8 bytes, not characters. For "hé" the
        // length is 3, because é takes C3 A9.
        writer.writeUTF("hé");

        byte[] wire = writer.ms.ToArray();
        Assert.Equal(new byte[] {
            0xFF, 0xFE,
            0xAB, 0xCD,
            1, 2, 3, 4,
            1, 2, 3, 4, 5, 6, 7, 8,
            0, 0, 0, 3, (byte)'h', 0xC3, 0xA9 }, wire);

        BytesReader reader = new BytesReader(wire);
        Assert.Equal(-2, reader.readShort());
        Assert.Equal(0xABCD, (ushort)reader.readShort());
        Assert.Equal(0x01020304, reader.readInt());
        Assert.Equal(0x0102030405060708L, reader.readLong());
        Assert.Equal("hé", reader.readUTF());
        Assert.Throws<EndOfStreamException>(() => reader.readInt());
    }
}
