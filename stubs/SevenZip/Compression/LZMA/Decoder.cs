// Stand-in for the LZMA SDK's decoder (SevenZip.Compression.LZMA.Decoder): hands on to the
// SharpCompress package's LZMA decoder.
using System.IO;

namespace SevenZip.Compression.LZMA
{
    public class Decoder
    {
        private readonly SharpCompress.Compressors.LZMA.Decoder _m_dDecoder = new SharpCompress.Compressors.LZMA.Decoder();

        // The 5 property bytes of an LZMA stream: lc/lp/pb, then the dictionary size.
        public void SetDecoderProperties(byte[] properties)
        {
            _m_dDecoder.SetDecoderProperties(properties);
        }

        // Decodes inSize bytes of inStream into outSize bytes written to outStream; an outSize of
        // -1 decodes up to the stream's end marker.
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize)
        {
            _m_dDecoder.Code(inStream, outStream, inSize, outSize, null);
        }
    }
}
