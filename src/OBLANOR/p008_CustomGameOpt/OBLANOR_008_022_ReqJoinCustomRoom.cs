/*
 * Encodes a client request to enter a specific custom room, carrying the room id, a password
 * string, and a flag telling whether a password was typed. The body is long, string, flag in that
 * order, so its length varies with the password; GetBufSize adds ALProtocolCommon's string size to
 * the 8 id bytes and 1 flag byte. makeFullPackage prefixes the header 8, 22, and readPackage
 * decodes body bytes only. ReadUnzipBuf has to read the string before the flag, because the flag's
 * offset depends on the string's encoded length.
 */
using PelneVia;

namespace OBLANOR.p008_CustomGameOpt
{
    // req 玩家客户端 -> 游戏服务器 玩家请求进入房间
    public class OBLANOR_008_022_ReqJoinCustomRoom : _IALProtocolStructure
    {
        private long roomId;		// 该房间的id
        private string password;		// 玩家尝试进入房间的密码
        private bool hasInputPassword;		// 是否输入过密码

        public OBLANOR_008_022_ReqJoinCustomRoom()
        {
            roomId = 0;
            // Password and flag are separate fields: nothing here sets hasInputPassword when
            // setPassword is called, so callers set both.
            password = string.Empty;
            hasInputPassword = false;
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 22;
        }

        public long getRoomId()
        {
            return roomId;
        }

        public void setRoomId(long _roomId)
        {
            roomId = _roomId;
        }

        public string getPassword()
        {
            return password;
        }

        public void setPassword(string _password)
        {
            password = _password;
        }

        public bool getHasInputPassword()
        {
            return hasInputPassword;
        }

        public void setHasInputPassword(bool _hasInputPassword)
        {
            hasInputPassword = _hasInputPassword;
        }

        public int GetBufSize()
        {
            int length = 8; /*long */
            length += ALProtocolCommon.GetStringBufSize(password);
            // One byte for hasInputPassword, written as 1 or 0 and read back as true for any
            // nonzero byte.
            length += 1;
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
            roomId = _buf.getLong();
            password = _buf.getString();
            hasInputPassword = (_buf.get() != (byte) 0);
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putLong(roomId);
            _buf.putString(password);
            _buf.put(hasInputPassword ? (byte) 1 : (byte) 0);
        }

        public byte[] makeFullPackage()
        {
            int sumLength = 2 + GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(sumLength);
            buf.put((byte)8);
            buf.put((byte)22);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
                return;
            _recBuf.put((byte)8);
            _recBuf.put((byte)22);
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
