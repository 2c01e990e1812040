using System;
using System.IO;
using SharpCompress.Compressors.LZMA;
using Xunit;

/// <summary>
/// What the jobs rest on in the outside libraries' place: the LZMA decoding of the battle data the
/// game server sends zipped (SevenZipTransition).
/// </summary>
public class OutsideCodeTests
{
    // Zips as the LZMA SDK does: 5 property bytes, the unzipped size (8 bytes, little-endian), the
    // coded bytes.
    static byte[] _zip(byte[] _data)
    {
        MemoryStream coded = new MemoryStream();
        byte[] properties;
        using (LzmaStream lzma = new LzmaStream(new LzmaEncoderProperties(), false, coded))
        {
            properties = lzma.Properties;
            lzma.Write(_data, 0, _data.Length);
        }
        MemoryStream zipped = new MemoryStream();
        zipped.Write(properties, 0, properties.Length);
        zipped.Write(BitConverter.GetBytes((long)_data.Length), 0, 8);
        byte[] codedBytes = coded.ToArray();
        zipped.Write(codedBytes, 0, codedBytes.Length);
        return zipped.ToArray();
    }

    [Fact]
    public void ZippedBattleDataIsUnpacked()
    {
        byte[] battleData = new byte[5000];
        for (int i = 0; i < battleData.Length; i++)
        {
            battleData[i] = (byte)(i % 7 * 31 + i / 100);
        }

        Assert.Equal(battleData, WCGSingleton<SevenZipTransition>.instance.Decoder(_zip(battleData)));
    }
}
