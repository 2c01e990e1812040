using System;
using System.IO;
using SevenZip.Compression.LZMA;

/// <summary>
/// 7ZIP(LZMA)解压: 服务器压缩后发来的数据(战斗信息, 战斗录像)
/// The zipped data is an LZMA stream as the LZMA SDK writes it: 5 property bytes, the unzipped size
/// as 8 bytes little-endian (-1 when the stream ends with an end marker), then the coded bytes.
/// </summary>
public class SevenZipTransition
{
    public byte[] Decoder(byte[] _zippedData)
    {
        MemoryStream inStream = new MemoryStream(_zippedData, false);
        byte[] properties = new byte[5];
        if (inStream.Read(properties, 0, 5) != 5)
        {
            throw new InvalidDataException("LZMA data too short");
        }
        long outSize = 0;
        for (int i = 0; i < 8; i++)
        {
            int v = inStream.ReadByte();
            if (v < 0)
            {
                throw new InvalidDataException("LZMA data too short");
            }
            outSize |= ((long)(byte)v) << (8 * i);
        }

        Decoder decoder = new Decoder();
        decoder.SetDecoderProperties(properties);
        MemoryStream outStream = new MemoryStream(outSize > 0 ? (int)outSize : 0);
        decoder.Code(inStream, outStream, inStream.Length - inStream.Position, outSize);
        return outStream.ToArray();
    }
}
