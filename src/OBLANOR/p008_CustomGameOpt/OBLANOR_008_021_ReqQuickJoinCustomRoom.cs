/*
 * Represents a client request to join a custom room without naming one; it has no fields, so the
 * packet is just the header bytes 8 and 21. GetBufSize returns 0, which gives makePackage an empty
 * array and makeFullPackage two bytes, and the empty ReadUnzipBuf and PutUnzipBuf make readPackage
 * a no-op. By contrast, the join request with sub order 22 carries a room id and a password.
 */
using PelneVia;

namespace OBLANOR.p008_CustomGameOpt
{
    // req 玩家客户端 -> 游戏服务器 玩家快速加入自定义房间
    public class OBLANOR_008_021_ReqQuickJoinCustomRoom : _IALProtocolStructure
    {
        public OBLANOR_008_021_ReqQuickJoinCustomRoom()
        {
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 21;
        }

        public int GetBufSize()
        {
            int length = 0;
            return length;
        }

        public int GetFullPackBufSize()
        {
            int length = 2;
            length += GetBufSize();
            return length;
        }

        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
        }

        public byte[] makeFullPackage()
        {
            int sumLength = 2 + GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(sumLength);
            buf.put((byte)8);
            buf.put((byte)21);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
                return;
            // Only the header goes into the caller's buffer; a null buffer returns early.
            _recBuf.put((byte)8);
            _recBuf.put((byte)21);
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int sumLength = GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(sumLength);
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
}
