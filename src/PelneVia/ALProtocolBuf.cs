using System;
using System.Text;

namespace PelneVia
{
    /// <summary>
    /// Fixed-size byte buffer with one read/write position, in which every protocol message is
    /// packed and unpacked. Numbers are big-endian (network order): a short takes 2 bytes, an int
    /// 4, a long 8, a float 4 (its IEEE bits as an int), a byte or bool 1. A string is a 4-byte
    /// length followed by that many UTF-8 bytes (null is written as length 0 and read back as an
    /// empty string); a byte array is a 4-byte length followed by the bytes (null is written as
    /// length 0 and read back as an empty array). ALProtocolCommon.GetStringBufSize gives the
    /// size a string takes here. Reading or writing past the end throws.
    /// </summary>
    public class ALProtocolBuf
    {
        private byte[] _m_arrBuf;
        private int _m_iPosition;

        /// <summary>
        /// Wraps _buf without copying; reading starts at position 0.
        /// </summary>
        public ALProtocolBuf(byte[] _buf)
        {
            _m_arrBuf = _buf;
            _m_iPosition = 0;
        }

        public static ALProtocolBuf allocate(int _size)
        {
            return new ALProtocolBuf(new byte[_size]);
        }

        /// <summary>
        /// The whole backing array, whatever the position.
        /// </summary>
        public byte[] getBuf()
        {
            return _m_arrBuf;
        }

        public int getCurPos()
        {
            return _m_iPosition;
        }

        public void setPosition(int _pos)
        {
            if (_pos < 0 || _pos > _m_arrBuf.Length)
                throw new ArgumentOutOfRangeException("_pos", "position " + _pos + " outside buffer of " + _m_arrBuf.Length);

            _m_iPosition = _pos;
        }

        public void put(byte _value)
        {
            _checkSpace(1);
            _m_arrBuf[_m_iPosition++] = _value;
        }

        public byte get()
        {
            _checkSpace(1);
            return _m_arrBuf[_m_iPosition++];
        }

        public void putShort(short _value)
        {
            _checkSpace(2);
            _m_arrBuf[_m_iPosition++] = (byte)(_value >> 8);
            _m_arrBuf[_m_iPosition++] = (byte)_value;
        }

        public short getShort()
        {
            _checkSpace(2);
            short _value = (short)((_m_arrBuf[_m_iPosition] << 8) | _m_arrBuf[_m_iPosition + 1]);
            _m_iPosition += 2;
            return _value;
        }

        public void putInt(int _value)
        {
            _checkSpace(4);
            _m_arrBuf[_m_iPosition++] = (byte)(_value >> 24);
            _m_arrBuf[_m_iPosition++] = (byte)(_value >> 16);
            _m_arrBuf[_m_iPosition++] = (byte)(_value >> 8);
            _m_arrBuf[_m_iPosition++] = (byte)_value;
        }

        public int getInt()
        {
            _checkSpace(4);
            return ALProtocolCommon.getInt(_m_arrBuf, ref _m_iPosition);
        }

        public void putLong(long _value)
        {
            _checkSpace(8);
            for (int i = 56; i >= 0; i -= 8)
            {
                _m_arrBuf[_m_iPosition++] = (byte)(_value >> i);
            }
        }

        public long getLong()
        {
            _checkSpace(8);
            long _value = 0;
            for (int i = 0; i < 8; i++)
            {
                _value = (_value << 8) | _m_arrBuf[_m_iPosition++];
            }
            return _value;
        }

        public void putFloat(float _value)
        {
            putInt(BitConverter.SingleToInt32Bits(_value));
        }

        public float getFloat()
        {
            return BitConverter.Int32BitsToSingle(getInt());
        }

        public void putString(string _value)
        {
            if (string.IsNullOrEmpty(_value))
            {
                putInt(0);
                return;
            }

            putByteBuffer(Encoding.UTF8.GetBytes(_value));
        }

        public string getString()
        {
            int _len = _getLength();
            string _value = Encoding.UTF8.GetString(_m_arrBuf, _m_iPosition, _len);
            _m_iPosition += _len;
            return _value;
        }

        public void putByteBuffer(byte[] _value)
        {
            int _len = (null == _value) ? 0 : _value.Length;
            _checkSpace(4 + _len);
            putInt(_len);
            if (_len > 0)
            {
                Buffer.BlockCopy(_value, 0, _m_arrBuf, _m_iPosition, _len);
                _m_iPosition += _len;
            }
        }

        public byte[] getByteBuffer()
        {
            int _len = _getLength();
            byte[] _value = new byte[_len];
            Buffer.BlockCopy(_m_arrBuf, _m_iPosition, _value, 0, _len);
            _m_iPosition += _len;
            return _value;
        }

        /// <summary>
        /// Reads a length prefix and checks that that many bytes follow.
        /// </summary>
        private int _getLength()
        {
            int _len = getInt();
            if (_len < 0)
                throw new FormatException("negative length " + _len + " at " + (_m_iPosition - 4));

            _checkSpace(_len);
            return _len;
        }

        private void _checkSpace(int _size)
        {
            if (_m_iPosition + _size > _m_arrBuf.Length)
                throw new IndexOutOfRangeException("need " + _size + " bytes at " + _m_iPosition + " of buffer " + _m_arrBuf.Length);
        }
    }
}
