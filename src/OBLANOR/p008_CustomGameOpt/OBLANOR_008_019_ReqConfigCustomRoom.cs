/*
 * Encodes a client request that sets a custom room's options: scene number, minimum grade,
 * password, whether observers may enter, and an equal-mode flag. Unlike the fixed-size requests of
 * this group, its body length depends on the password, so GetBufSize asks ALProtocolCommon for the
 * string's encoded size, and makeFullPackage and makePackage allocate from that. Fields are
 * written as long, int, string, then two flag bytes, and read back in the same order. Because the
 * booleans sit after the variable-length string, they can only be located by decoding the string
 * first.
 */
using PelneVia;

namespace OBLANOR.p008_CustomGameOpt
{
    // req 玩家客户端 -> 游戏服务器 玩家请求设置房间
    public class OBLANOR_008_019_ReqConfigCustomRoom : _IALProtocolStructure
    {
        private long dungeonId;		// 自定义场景的编号
        private int minGrade;		// 房间最小等级限制
        private string password;		// 密码
        private bool isCanOb;		// 是否能进房间旁观
        private bool isEquite;		// 是否平等模式

        public OBLANOR_008_019_ReqConfigCustomRoom()
        {
            dungeonId = 0;
            minGrade = 0;
            // Starts as string.Empty, not null, so a request built without setPassword still has a
            // string to size and write.
            password = string.Empty;
            isCanOb = false;
            isEquite = false;
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 19;
        }

        public long getDungeonId()
        {
            return dungeonId;
        }

        public void setDungeonId(long _dungeonId)
        {
            dungeonId = _dungeonId;
        }

        public int getMinGrade()
        {
            return minGrade;
        }

        public void setMinGrade(int _minGrade)
        {
            minGrade = _minGrade;
        }

        public string getPassword()
        {
            return password;
        }

        public void setPassword(string _password)
        {
            password = _password;
        }

        public bool getIsCanOb()
        {
            return isCanOb;
        }

        public void setIsCanOb(bool _isCanOb)
        {
            isCanOb = _isCanOb;
        }

        public bool getIsEquite()
        {
            return isEquite;
        }

        public void setIsEquite(bool _isEquite)
        {
            isEquite = _isEquite;
        }

        public int GetBufSize()
        {
            // 8 for dungeonId plus 4 for minGrade; the string's share and then one byte per flag
            // are added after.
            int length = 8 + 4; /*long,int */
            length += ALProtocolCommon.GetStringBufSize(password);
            // One byte each for isCanOb and isEquite, written as 1 or 0.
            length += 1 + 1;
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
            dungeonId = _buf.getLong();
            minGrade = _buf.getInt();
            // Reads the string in the form PutUnzipBuf wrote it, which brings the read position to
            // the first flag byte.
            password = _buf.getString();
            isCanOb = (_buf.get() != (byte) 0);
            isEquite = (_buf.get() != (byte) 0);
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putLong(dungeonId);
            _buf.putInt(minGrade);
            _buf.putString(password);
            _buf.put(isCanOb ? (byte) 1 : (byte) 0);
            _buf.put(isEquite ? (byte) 1 : (byte) 0);
        }

        public byte[] makeFullPackage()
        {
            int sumLength = 2 + GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(sumLength);
            buf.put((byte)8);
            buf.put((byte)19);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
                return;
            _recBuf.put((byte)8);
            _recBuf.put((byte)19);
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
