/*
 * Encodes a client request for one page of custom rooms of a given type, as two four-byte integers
 * (type, then page) behind the header 8, 18. Callers set both values and call makeFullPackage for
 * the ten-byte frame or makePackage for the eight-byte body. On receipt, readPackage takes body
 * bytes only and ReadUnzipBuf reads type before page, mirroring PutUnzipBuf; swapping either order
 * would silently exchange the two values.
 */
using PelneVia;

namespace OBLANOR.p008_CustomGameOpt
{
    // req 玩家客户端 -> 游戏服务器 玩家请求自定义房间列表
    public class OBLANOR_008_018_ReqCustomRoomList : _IALProtocolStructure
    {
        private int type;		// 请求自定义房间的类型
        private int page;		// 第几页

        public OBLANOR_008_018_ReqCustomRoomList()
        {
            type = 0;
            // Both values start at 0, so a request built without setters asks for type 0, page 0.
            page = 0;
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 18;
        }

        public int getType()
        {
            return type;
        }

        public void setType(int _type)
        {
            type = _type;
        }

        public int getPage()
        {
            return page;
        }

        public void setPage(int _page)
        {
            page = _page;
        }

        public int GetBufSize()
        {
            // 4 + 4 = 8 for any values, since both fields are fixed-width integers.
            int length = 4 + 4; /*int,int */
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
            type = _buf.getInt();
            page = _buf.getInt();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(type);
            _buf.putInt(page);
        }

        public byte[] makeFullPackage()
        {
            int sumLength = 2 + GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(sumLength);
            buf.put((byte)8);
            buf.put((byte)18);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
                return;
            _recBuf.put((byte)8);
            _recBuf.put((byte)18);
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
