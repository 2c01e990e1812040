/*
 * Encodes a client lookup of a custom room by its number, sent as one eight-byte long after the
 * header 8, 20. After setRoomid, makeFullPackage returns the ten-byte frame or appends it to a
 * caller's buffer, and makePackage returns just the eight body bytes. readPackage fills roomid
 * from body bytes only, so the receiver must strip the header first.
 */
using PelneVia;

namespace OBLANOR.p008_CustomGameOpt
{
    // req 玩家客户端 -> 游戏服务器 玩家搜索自定义房间
    public class OBLANOR_008_020_ReqSearchCustomRoom : _IALProtocolStructure
    {
        private long roomid;		// 自定义房间编号

        public OBLANOR_008_020_ReqSearchCustomRoom()
        {
            // 0 until setRoomid is called; nothing here rejects it, so an unset request sends 0.
            roomid = 0;
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 20;
        }

        public long getRoomid()
        {
            return roomid;
        }

        public void setRoomid(long _roomid)
        {
            roomid = _roomid;
        }

        public int GetBufSize()
        {
            // Fixed at 8 whatever the id, so a full package is always 2 + 8 = 10 bytes.
            int length = 8; /*long */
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
            roomid = _buf.getLong();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putLong(roomid);
        }

        public byte[] makeFullPackage()
        {
            int sumLength = 2 + GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(sumLength);
            buf.put((byte)8);
            buf.put((byte)20);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null target buffer ends the call with nothing written.
            if (_recBuf == null)
                return;
            _recBuf.put((byte)8);
            _recBuf.put((byte)20);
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
