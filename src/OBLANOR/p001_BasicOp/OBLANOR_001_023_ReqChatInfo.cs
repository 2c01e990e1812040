/*
 * Builds the request for main order 1, sub order 23, which has no body fields. GetBufSize is 0 and
 * both ReadUnzipBuf and PutUnzipBuf do nothing, so a full package is only the two order bytes 1
 * and 23.
 */
using System;
using PelneVia;

namespace OBLANOR.p001_BasicOp
{
    /*获取聊天信息*/
    public class OBLANOR_001_023_ReqChatInfo : _IALProtocolStructure
    {
        /*获取聊天信息*/

        public OBLANOR_001_023_ReqChatInfo()
        {

        }

        public Byte getMainOrder()
        {   //请求基本信息
            return 1;
        }
        public Byte getSubOrder()
        {   //获取聊天信息
            return 23;
        }

        // 取得字节数
        public int GetBufSize()
        {
            int byteCount = 0;

            return byteCount;
        }
        public int GetFullPackBufSize()
        {
            // Only the 2 header bytes are counted, which matches the GetBufSize() + 2 that
            // makeFullPackage allocates.
            int byteCount = sizeof(Int16);

            return byteCount;
        }
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
        }

        public byte[] makeFullPackage()
        {
            int byteCount = GetBufSize() + sizeof(Int16);
            ALProtocolBuf buf = ALProtocolBuf.allocate(byteCount);

            buf.put((Byte)1); buf.put((Byte)23);

            PutUnzipBuf(buf);

            return buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer returns without writing. Otherwise only the two order bytes are
            // appended.
            if (_recBuf == null) { return; }

            _recBuf.put((Byte)1); _recBuf.put((Byte)23);

            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            // With no body fields, this allocates for zero bytes and writes nothing into the
            // buffer.
            int byteCount = GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(byteCount);

            PutUnzipBuf(buf);

            return buf.getBuf();
        }
        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf buf = new ALProtocolBuf(_buf);

            ReadUnzipBuf(buf);
        }
        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }


    }
} // namespace OBLANOR.p001_BasicOp
