/*
 * Carries a client notice that the player has started or stopped editing the room, as a one-byte
 * flag after the header 8, 23. Set the flag with setIsEditing; makeFullPackage then yields three
 * bytes or appends them to a caller's buffer, while makePackage yields the single body byte.
 * readPackage turns a body byte back into the flag, reading any nonzero value as true.
 */
using PelneVia;

namespace OBLANOR.p008_CustomGameOpt
{
    // req 玩家客户端 -> 游戏服务器 玩家通知编辑房间状态
    public class OBLANOR_008_023_ReqNotifyEditStateOnCustom : _IALProtocolStructure
    {
        private bool isEditing;		// 是否正在编辑

        public OBLANOR_008_023_ReqNotifyEditStateOnCustom()
        {
            // Defaults to false, so a notice sent without setIsEditing reports not editing.
            isEditing = false;
        }

        public byte getMainOrder()
        {
            return 8;
        }

        public byte getSubOrder()
        {
            return 23;
        }

        public bool getIsEditing()
        {
            return isEditing;
        }

        public void setIsEditing(bool _isEditing)
        {
            isEditing = _isEditing;
        }

        public int GetBufSize()
        {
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
            isEditing = (_buf.get() != (byte) 0);
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.put(isEditing ? (byte) 1 : (byte) 0);
        }

        public byte[] makeFullPackage()
        {
            // 2 header bytes + 1 flag byte = 3.
            int sumLength = 2 + GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(sumLength);
            buf.put((byte)8);
            buf.put((byte)23);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (_recBuf == null)
                return;
            _recBuf.put((byte)8);
            _recBuf.put((byte)23);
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
            // ReadUnzipBuf expects the flag first, so the array given here must hold the body
            // without the header bytes 8 and 23.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }
}
