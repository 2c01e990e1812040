/*
 * Carries a client request to set or clear the player's ready flag in a custom team, as a one-byte
 * body behind a two-byte header of main order 8 and sub order 10. Callers set the flag with
 * setIsReady and then build bytes with makeFullPackage (header plus body) or makePackage (body
 * only). The receiving side passes body bytes to readPackage, which fills the flag through
 * ReadUnzipBuf. PutUnzipBuf and ReadUnzipBuf must stay in step, since each undoes the other byte
 * for byte.
 */
using PelneVia;

namespace OBLANOR.p008_CustomGameOpt
{
    // req 玩家客户端 -> 游戏服务器 请求准备/取消准备
    public class OBLANOR_008_010_ReqCustomTeamSetReady : _IALProtocolStructure
    {
        private bool isReady;		// 是否准备

        public OBLANOR_008_010_ReqCustomTeamSetReady()
        {
            isReady = false;
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 10;
        }

        public bool getIsReady()
        {
            return isReady;
        }

        public void setIsReady(bool _isReady)
        {
            isReady = _isReady;
        }

        public int GetBufSize()
        {
            // One byte for the flag; GetFullPackBufSize and makeFullPackage add the two header
            // bytes on top, giving 3.
            int length = 1; /*boolean */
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
            // Any nonzero byte reads as true, while PutUnzipBuf only writes 1 or 0, so a round
            // trip keeps the value.
            isReady = (_buf.get() != (byte) 0);
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.put(isReady ? (byte) 1 : (byte) 0);
        }

        public byte[] makeFullPackage()
        {
            int sumLength = 2 + GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(sumLength);
            buf.put((byte)8);
            buf.put((byte)10);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
                return;
            _recBuf.put((byte)8);
            _recBuf.put((byte)10);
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
