/*
 * Encodes a client request to swap positions with the occupant of another slot, sending the target
 * slot as a four-byte integer behind the header 8, 12. The layout and call order match the other
 * single-integer requests of this group: set the slot, then call makeFullPackage for the framed
 * six bytes or makePackage for the bare body. Reading goes the other way through readPackage and
 * ReadUnzipBuf and takes only body bytes, with the header already removed.
 */
using PelneVia;

namespace OBLANOR.p008_CustomGameOpt
{
    // req 玩家客户端 -> 游戏服务器 玩家请求交换位置
    public class OBLANOR_008_012_ReqExchangeWithSlot : _IALProtocolStructure
    {
        private int slotId;		// 欲交换的对象 -1代表交换盘外位置

        public OBLANOR_008_012_ReqExchangeWithSlot()
        {
            slotId = 0;
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 12;
        }

        public int getSlotId()
        {
            return slotId;
        }

        public void setSlotId(int _slotId)
        {
            slotId = _slotId;
        }

        public int GetBufSize()
        {
            int length = 4; /*int */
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
            slotId = _buf.getInt();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(slotId);
        }

        public byte[] makeFullPackage()
        {
            int sumLength = 2 + GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(sumLength);
            buf.put((byte)8);
            buf.put((byte)12);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        /// <summary>
        /// With a caller-owned buffer the header and slot are written at its current position, and
        /// a null buffer makes the call return without writing anything.
        /// </summary>
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
                return;
            _recBuf.put((byte)8);
            _recBuf.put((byte)12);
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
