/*
 * Serializes the request for main order 1, sub order 8 as a fixed 12-byte body: paramIndex as a
 * 4-byte int, then paramValue as an 8-byte long. The int comes first here, and ReadUnzipBuf and
 * PutUnzipBuf both follow that order. makeFullPackage prefixes the bytes 1 and 8, giving a 14-byte
 * package.
 */
using System;
using PelneVia;

namespace OBLANOR.p001_BasicOp
{
    /*客户端请求设置玩家客户端参数*/
    public class OBLANOR_001_008_ReqSetParam : _IALProtocolStructure
    {
        /*客户端请求设置玩家客户端参数*/
        private int paramIndex;
        /// <summary>
        /// Both fields default to 0, so an unset request still serializes to the full 12-byte body.
        /// </summary>
        private long paramValue;

        public OBLANOR_001_008_ReqSetParam()
        {
            paramIndex = 0;
            paramValue = 0;

        }

        public Byte getMainOrder()
        {   //请求基本信息
            return 1;
        }
        public Byte getSubOrder()
        {   //客户端请求设置玩家客户端
            return 8;
        }

        public int getParamIndex()
        {
            return paramIndex;
        }
        public void setParamIndex(int _paramIndex)
        {
            paramIndex = _paramIndex;
        }
        public long getParamValue()
        {
            return paramValue;
        }
        public void setParamValue(long _paramValue)
        {
            paramValue = _paramValue;
        }

        // 取得字节数
        public int GetBufSize()
        {
            int byteCount = 0;

            byteCount += sizeof(Int32);
            // The total is 4 + 8 = 12 bytes, and it is fixed because neither field has a variable
            // length.
            byteCount += sizeof(Int64);

            return byteCount;
        }
        public int GetFullPackBufSize()
        {
            int byteCount = sizeof(Int16);

            byteCount += sizeof(Int32);
            byteCount += sizeof(Int64);

            return byteCount;
        }
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            // The int is read first and then the long. Reading the long first would take
            // paramIndex plus half of paramValue as one number.
            paramIndex = _buf.getInt();
            paramValue = _buf.getLong();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(paramIndex);
            _buf.putLong(paramValue);

        }

        public byte[] makeFullPackage()
        {
            int byteCount = GetBufSize() + sizeof(Int16);
            ALProtocolBuf buf = ALProtocolBuf.allocate(byteCount);

            // The header bytes 1 and 8 are written as literals, so they must be kept in step with
            // getMainOrder and getSubOrder.
            buf.put((Byte)1); buf.put((Byte)8);

            PutUnzipBuf(buf);

            return buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (_recBuf == null) { return; }

            _recBuf.put((Byte)1); _recBuf.put((Byte)8);

            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int byteCount = GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(byteCount);

            PutUnzipBuf(buf);

            return buf.getBuf();
        }
        public void readPackage(byte[] _buf)
        {
            // No header is skipped here, so the array must begin with the paramIndex bytes.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);

            ReadUnzipBuf(buf);
        }
        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }


    }
} // namespace OBLANOR.p001_BasicOp
