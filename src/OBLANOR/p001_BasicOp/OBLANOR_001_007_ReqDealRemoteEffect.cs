/*
 * Serializes the request for main order 1, sub order 7 as a fixed 16-byte body: clientSerialize,
 * then effectId, each as an 8-byte long. PutUnzipBuf and ReadUnzipBuf use that same order.
 * makeFullPackage prefixes the bytes 1 and 7, giving an 18-byte package.
 */
using System;
using PelneVia;

namespace OBLANOR.p001_BasicOp
{
    /*处理客户端的特效消息*/
    public class OBLANOR_001_007_ReqDealRemoteEffect : _IALProtocolStructure
    {
        /*处理客户端的特效消息*/
        private long clientSerialize;
        /// <summary>
        /// Both longs default to 0, so an unset request still serializes to the full 16-byte body.
        /// </summary>
        private long effectId;

        public OBLANOR_001_007_ReqDealRemoteEffect()
        {
            clientSerialize = 0;
            effectId = 0;

        }

        public Byte getMainOrder()
        {   //请求基本信息
            return 1;
        }
        public Byte getSubOrder()
        {   //处理客户端的特效消息
            return 7;
        }

        public long getClientSerialize()
        {
            return clientSerialize;
        }
        public void setClientSerialize(long _clientSerialize)
        {
            clientSerialize = _clientSerialize;
        }
        public long getEffectId()
        {
            return effectId;
        }
        public void setEffectId(long _effectId)
        {
            effectId = _effectId;
        }

        // 取得字节数
        public int GetBufSize()
        {
            int byteCount = 0;

            byteCount += sizeof(Int64);
            // The total is 8 + 8 = 16 bytes, and it is fixed because neither field has a variable
            // length.
            byteCount += sizeof(Int64);

            return byteCount;
        }
        public int GetFullPackBufSize()
        {
            int byteCount = sizeof(Int16);

            byteCount += sizeof(Int64);
            byteCount += sizeof(Int64);

            return byteCount;
        }
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            // Both fields are longs, so a swapped order would not change the byte count but would
            // exchange the two values.
            clientSerialize = _buf.getLong();
            effectId = _buf.getLong();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putLong(clientSerialize);
            _buf.putLong(effectId);

        }

        public byte[] makeFullPackage()
        {
            int byteCount = GetBufSize() + sizeof(Int16);
            ALProtocolBuf buf = ALProtocolBuf.allocate(byteCount);

            // The header bytes 1 and 7 are written as literals, so they must be kept in step with
            // getMainOrder and getSubOrder.
            buf.put((Byte)1); buf.put((Byte)7);

            PutUnzipBuf(buf);

            return buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (_recBuf == null) { return; }

            _recBuf.put((Byte)1); _recBuf.put((Byte)7);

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
            // No header is skipped here, so the array must begin with the clientSerialize bytes.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);

            ReadUnzipBuf(buf);
        }
        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }


    }
} // namespace OBLANOR.p001_BasicOp
