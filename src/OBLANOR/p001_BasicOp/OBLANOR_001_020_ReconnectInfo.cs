/*
 * Serializes the request for main order 1, sub order 20, whose body is the single 4-byte int
 * curRecMesCount. PutUnzipBuf and ReadUnzipBuf each handle just that int. makeFullPackage prefixes
 * the bytes 1 and 20, giving a 6-byte package.
 */
using System;
using PelneVia;

namespace OBLANOR.p001_BasicOp
{
    /*Socket重连成功后向本服请求当前收到的消息包的总数量*/
    public class OBLANOR_001_020_ReconnectInfo : _IALProtocolStructure
    {
        /*Socket重连成功后向本服请求当前收到的消息包的总数量*/
        private int curRecMesCount;

        public OBLANOR_001_020_ReconnectInfo()
        {
            // The count defaults to 0, so an unset request still sends a 4-byte body.
            curRecMesCount = 0;
		
        }

        public Byte getMainOrder()
        {   //请求基本信息
            return 1;
        }
        public Byte getSubOrder()
        {   //Socket重连成功后向本服请求当前收到的消息包的总数量
            return 20;
        }

        public int getCurRecMesCount()
        {
            return curRecMesCount;
        }
        public void setCurRecMesCount(int _curRecMesCount)
        {
            curRecMesCount = _curRecMesCount;
        }

        // 取得字节数
        public int GetBufSize()
        {
            int byteCount = 0;

            byteCount += sizeof(Int32);

            return byteCount;
        }
        public int GetFullPackBufSize()
        {
            int byteCount = sizeof(Int16);

            // The total is 2 header bytes + 4 = 6, always GetBufSize() + 2.
            byteCount += sizeof(Int32);

            return byteCount;
        }
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			curRecMesCount = _buf.getInt();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(curRecMesCount);

        }

        public byte[] makeFullPackage()
        {
            int byteCount = GetBufSize() + sizeof(Int16);
            ALProtocolBuf buf = ALProtocolBuf.allocate(byteCount);

            // The header bytes 1 and 20 are written as literals, so they must be kept in step with
            // getMainOrder and getSubOrder.
            buf.put((Byte)1); buf.put((Byte)20);

            PutUnzipBuf(buf);

            return buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer returns without writing. Otherwise the 6 bytes are appended to the
            // caller's buffer.
            if (_recBuf == null) { return; }

            _recBuf.put((Byte)1); _recBuf.put((Byte)20);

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
            // No header is skipped here, so the array must begin with the 4 count bytes.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);

            ReadUnzipBuf(buf);
        }
        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
        

    }
} // namespace OBLANOR.p001_BasicOp
