/*
 * Carries a client request to change a computer-controlled player's setup in a slot: race, level,
 * and whether the race is picked at random. The body is a fixed 17 bytes, written in the order
 * slot, race, level, flag, and a full package prefixes it with the header 8, 16. Callers set the
 * four values, then build bytes with makeFullPackage or makePackage; the receiver passes body
 * bytes to readPackage. ReadUnzipBuf must read the fields in the same order PutUnzipBuf writes
 * them, because nothing in the bytes marks where one field ends.
 */
using PelneVia;

namespace OBLANOR.p008_CustomGameOpt
{
    // req 玩家客户端 -> 游戏服务器 玩家请求改变机器人设置
    public class OBLANOR_008_016_ReqChangeRobotSetting : _IALProtocolStructure
    {
        private int slotId;		// 机器人的slot坐标
        private long race;		// 更改为何种种族
        private int level;		// 更改为何种等级
        private bool isRandomRace;		// 是否是随机选择一个开局

        public OBLANOR_008_016_ReqChangeRobotSetting()
        {
            slotId = 0;
            race = 0;
            level = 0;
            isRandomRace = false;
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 16;
        }

        public int getSlotId()
        {
            return slotId;
        }

        public void setSlotId(int _slotId)
        {
            slotId = _slotId;
        }

        public long getRace()
        {
            return race;
        }

        public void setRace(long _race)
        {
            race = _race;
        }

        public int getLevel()
        {
            return level;
        }

        public void setLevel(int _level)
        {
            level = _level;
        }

        public bool getIsRandomRace()
        {
            return isRandomRace;
        }

        public void setIsRandomRace(bool _isRandomRace)
        {
            isRandomRace = _isRandomRace;
        }

        public int GetBufSize()
        {
            // 4 (slotId) + 8 (race) + 4 (level) + 1 (flag) = 17; adding or resizing a field means
            // updating this constant by hand, since it is not derived from the fields.
            int length = 17; /*int,long,int,boolean */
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
            race = _buf.getLong();
            level = _buf.getInt();
            // Nonzero reads as true; the writer only emits 1 or 0.
            isRandomRace = (_buf.get() != (byte) 0);
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(slotId);
            _buf.putLong(race);
            _buf.putInt(level);
            _buf.put(isRandomRace ? (byte) 1 : (byte) 0);
        }

        public byte[] makeFullPackage()
        {
            // 17 + 2 = 19 bytes for the framed request.
            int sumLength = 2 + GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(sumLength);
            buf.put((byte)8);
            buf.put((byte)16);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
                return;
            _recBuf.put((byte)8);
            _recBuf.put((byte)16);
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
