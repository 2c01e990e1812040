using System.Text;

namespace PelneVia
{
    /// <summary>
    /// Sizes and hand reads that follow the layout of ALProtocolBuf (big-endian numbers, strings as
    /// a 4-byte length plus UTF-8 bytes).
    /// </summary>
    public class ALProtocolCommon
    {
        /// <summary>
        /// The bytes ALProtocolBuf.putString writes for _str: 4 for the length, then the UTF-8
        /// bytes. A null or empty string takes 4.
        /// </summary>
        public static int GetStringBufSize(string _str)
        {
            if (string.IsNullOrEmpty(_str))
                return 4;

            return 4 + Encoding.UTF8.GetByteCount(_str);
        }

        /// <summary>
        /// Reads a big-endian int at _offset and moves _offset past it.
        /// </summary>
        public static int getInt(byte[] _buf, ref int _offset)
        {
            int _value = (_buf[_offset] << 24) | (_buf[_offset + 1] << 16) | (_buf[_offset + 2] << 8) | _buf[_offset + 3];
            _offset += 4;
            return _value;
        }

        /// <summary>
        /// Reads a big-endian short at _offset and moves _offset past it.
        /// </summary>
        public static short getShort(byte[] _buf, ref int _offset)
        {
            short _value = (short)((_buf[_offset] << 8) | _buf[_offset + 1]);
            _offset += 2;
            return _value;
        }
    }
}
