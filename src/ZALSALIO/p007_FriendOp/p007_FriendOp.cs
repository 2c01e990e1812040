/*
 * Defines the message classes for main order 7, with sub orders 36 to 45, each implementing
 * _IALProtocolStructure. Each class keeps its fields private, reports the size of its body through
 * GetBufSize, and writes or reads those fields in one fixed order through PutUnzipBuf and
 * ReadUnzipBuf on an ALProtocolBuf. makeFullPackage writes the main and sub order bytes and then
 * the body, while makePackage emits the body alone. readPackage parses a body that has no order
 * bytes. An embedded Common structure is written after a 4-byte length, and the reader uses that
 * length to jump to the end of the structure.
 */
using UnityEngine;
using PelneVia;

namespace ZALSALIO.p007_FriendOp
{
    /// <summary>
    /// Carries a friend id and an online flag in a 9-byte body: an 8-byte long followed by one flag
    /// byte.
    /// </summary>
    public class ZALSALIO_007_036_OnFriendOnlineStateChanged : _IALProtocolStructure
    {
        private long fuid;
        private bool isOnline;

        public ZALSALIO_007_036_OnFriendOnlineStateChanged()
        {
            fuid = 0;
            isOnline = false;
        }

        public byte getMainOrder()
        {
            return 7;
        }

        public byte getSubOrder()
        {
            return 36;
        }

        public long getFuid()
        {
            return fuid;
        }

        public void setFuid(long _fuid)
        {
            fuid = _fuid;
        }

        public bool getIsOnline()
        {
            return isOnline;
        }

        public void setIsOnline(bool _isOnline)
        {
            isOnline = _isOnline;
        }

        /// <summary>
        /// Adds 8 bytes for fuid and 1 for the flag, giving 9. This count must track what
        /// PutUnzipBuf writes, because makePackage allocates exactly this many bytes.
        /// </summary>
        public int GetBufSize()
        {
            int nSize = 0;
            nSize += 8;
            nSize += 1;
            return nSize;
        }

        /// <summary>
        /// Adds the 2 order bytes that makeFullPackage writes before the body, so 2 + 9 = 11.
        /// </summary>
        public int GetFullPackBufSize()
        {
            int nSize = 0;
            nSize += 2;
            nSize += GetBufSize();
            return nSize;
        }

        /// <summary>
        /// Reads the fields in the same order PutUnzipBuf writes them. Any nonzero flag byte counts
        /// as online, so 1 and 255 both give true.
        /// </summary>
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            fuid = _buf.getLong();
            isOnline = (_buf.get() == 0 ? false : true);
        }

        /// <summary>
        /// Encodes the flag as exactly 1 or 0, which the reader accepts because it tests only for
        /// zero.
        /// </summary>
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putLong(fuid);
            _buf.put((isOnline == true) ? (byte)1 : (byte)0);
        }

        /// <summary>
        /// Allocates GetBufSize() + 2 bytes, here 11, then writes 7, 36 and the body, so the buffer
        /// is filled exactly.
        /// </summary>
        public byte[] makeFullPackage()
        {
            int nSize = GetBufSize() + 2;
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            tBuf.put(7);
            tBuf.put(36);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        /// <summary>
        /// Appends the header and body at the caller's buffer position. A null buffer makes the
        /// method return without writing anything or reporting it.
        /// </summary>
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (null == _recBuf)
            {
                return;
            }

            _recBuf.put(7);
            _recBuf.put(36);
            PutUnzipBuf(_recBuf);
        }

        /// <summary>
        /// Writes only the body, without the two order bytes, which is the form readPackage parses.
        /// </summary>
        public byte[] makePackage()
        {
            int nSize = GetBufSize();
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        /// <summary>
        /// Treats the whole array as a body. An array from makeFullPackage would shift every field
        /// by the two order bytes.
        /// </summary>
        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf pBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(pBuf);
        }

        /// <summary>
        /// Reads from the buffer's current position, so a caller holding a full package must
        /// consume the two order bytes first.
        /// </summary>
        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }

    /// <summary>
    /// Carries a friend id and a 4-byte state in a body of 8 + 4 = 12 bytes, or 14 with the order
    /// bytes.
    /// </summary>
    public class ZALSALIO_007_037_OnFriendPlayerStateChanged : _IALProtocolStructure
    {
        private long fuid;
        private int newState;

        public ZALSALIO_007_037_OnFriendPlayerStateChanged()
        {
            fuid = 0;
            newState = 0;
        }

        public byte getMainOrder()
        {
            return 7;
        }

        public byte getSubOrder()
        {
            return 37;
        }

        public long getFuid()
        {
            return fuid;
        }

        public void setFuid(long _fuid)
        {
            fuid = _fuid;
        }

        public int getNewState()
        {
            return newState;
        }

        public void setNewState(int _newState)
        {
            newState = _newState;
        }

        /// <summary>
        /// Adds 8 bytes for fuid and 4 for newState, giving 12. The value must match PutUnzipBuf
        /// for the allocation in makePackage to fit.
        /// </summary>
        public int GetBufSize()
        {
            int nSize = 0;
            nSize += 8;
            nSize += 4;
            return nSize;
        }

        public int GetFullPackBufSize()
        {
            int nSize = 0;
            nSize += 2;
            nSize += GetBufSize();
            return nSize;
        }

        /// <summary>
        /// Reads newState as a raw int. No range or meaning is checked here.
        /// </summary>
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            fuid = _buf.getLong();
            newState = _buf.getInt();
        }

        /// <summary>
        /// The long comes before the int. Swapping them would make the reader take bytes across
        /// field boundaries, because the widths differ.
        /// </summary>
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putLong(fuid);
            _buf.putInt(newState);
        }

        public byte[] makeFullPackage()
        {
            int nSize = GetBufSize() + 2;
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            tBuf.put(7);
            tBuf.put(37);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        /// <summary>
        /// Returns silently on a null buffer. Otherwise it writes 7, 37 and the 12-byte body.
        /// </summary>
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (null == _recBuf)
            {
                return;
            }

            _recBuf.put(7);
            _recBuf.put(37);
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int nSize = GetBufSize();
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf pBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(pBuf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }

    /// <summary>
    /// Wraps one Common_FriendBaseInfo. The body is a 4-byte length followed by that structure's
    /// own bytes.
    /// </summary>
    public class ZALSALIO_007_038_OnFriendInfoChanged : _IALProtocolStructure
    {
        private Common.Common_FriendBaseInfo info;

        public ZALSALIO_007_038_OnFriendInfoChanged()
        {
            // Starts with an empty structure so that size and write calls work before setInfo. All
            // of them dereference info, so it must not be set to null.
            info = new Common.Common_FriendBaseInfo();
        }

        public byte getMainOrder()
        {
            return 7;
        }

        public byte getSubOrder()
        {
            return 38;
        }

        public Common.Common_FriendBaseInfo getInfo()
        {
            return info;
        }

        public void setInfo(Common.Common_FriendBaseInfo _info)
        {
            info = _info;
        }

        /// <summary>
        /// Adds the 4-byte length prefix to the size info reports. If info reports 20 bytes, the
        /// body is 24 and the full package is 26.
        /// </summary>
        public int GetBufSize()
        {
            int nSize = 0;
            nSize += 4 + info.GetBufSize();
            return nSize;
        }

        /// <summary>
        /// Recomputes the same sum as GetBufSize plus 2 instead of calling it. A field added to one
        /// method must be added to the other.
        /// </summary>
        public int GetFullPackBufSize()
        {
            int nSize = 0;
            nSize += 2;
            nSize += 4 + info.GetBufSize();
            return nSize;
        }

        /// <summary>
        /// Records the position just after the length, lets info read itself, and then moves to
        /// that position plus the stated length. If info consumes fewer bytes than announced, the
        /// rest of its block is skipped and not read as later data.
        /// </summary>
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            int _iiSize = _buf.getInt();
            int _crrPos = _buf.getCurPos();
            info.ReadUnzipBuf(_buf);
            _buf.setPosition(_crrPos + _iiSize);
        }

        /// <summary>
        /// The prefix is info.GetBufSize(), so that value must equal the byte count
        /// info.PutUnzipBuf writes, or the reader's jump lands in the wrong place.
        /// </summary>
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(info.GetBufSize());
            info.PutUnzipBuf(_buf);
        }

        public byte[] makeFullPackage()
        {
            int nSize = GetBufSize() + 2;
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            tBuf.put(7);
            tBuf.put(38);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (null == _recBuf)
            {
                return;
            }

            _recBuf.put(7);
            _recBuf.put(38);
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int nSize = GetBufSize();
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf pBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(pBuf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }

    /// <summary>
    /// Uses the same length-prefixed layout as sub order 38, but around a Common_FriendChatInfo.
    /// </summary>
    public class ZALSALIO_007_040_OnFriendChatNotify : _IALProtocolStructure
    {
        private Common.Common_FriendChatInfo chatInfo;

        public ZALSALIO_007_040_OnFriendChatNotify()
        {
            // chatInfo is dereferenced by the size and write methods, so it must stay non-null.
            chatInfo = new Common.Common_FriendChatInfo();
        }

        public byte getMainOrder()
        {
            return 7;
        }

        public byte getSubOrder()
        {
            return 40;
        }

        public Common.Common_FriendChatInfo getChatInfo()
        {
            return chatInfo;
        }

        public void setChatInfo(Common.Common_FriendChatInfo _chatInfo)
        {
            chatInfo = _chatInfo;
        }

        /// <summary>
        /// The body is 4 plus chatInfo's reported size. A chat structure of 30 bytes gives 34, and
        /// 36 with the order bytes.
        /// </summary>
        public int GetBufSize()
        {
            int nSize = 0;
            nSize += 4 + chatInfo.GetBufSize();
            return nSize;
        }

        public int GetFullPackBufSize()
        {
            int nSize = 0;
            nSize += 2;
            nSize += 4 + chatInfo.GetBufSize();
            return nSize;
        }

        /// <summary>
        /// Jumps to the start of the chat block plus its declared length after reading, so the
        /// buffer position depends on the prefix and not on what chatInfo consumed.
        /// </summary>
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            int _iiSize = _buf.getInt();
            int _crrPos = _buf.getCurPos();
            chatInfo.ReadUnzipBuf(_buf);
            _buf.setPosition(_crrPos + _iiSize);
        }

        /// <summary>
        /// The length written here is taken from chatInfo.GetBufSize() before the structure writes
        /// itself.
        /// </summary>
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(chatInfo.GetBufSize());
            chatInfo.PutUnzipBuf(_buf);
        }

        public byte[] makeFullPackage()
        {
            int nSize = GetBufSize() + 2;
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            tBuf.put(7);
            tBuf.put(40);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (null == _recBuf)
            {
                return;
            }

            _recBuf.put(7);
            _recBuf.put(40);
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int nSize = GetBufSize();
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf pBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(pBuf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }

    /// <summary>
    /// Uses the same 9-byte layout as sub order 36: an id, then one flag byte, for an 11-byte full
    /// package. Only the sub order 41 differs.
    /// </summary>
    public class ZALSALIO_007_041_OnRecentGameOnlineStateChanged : _IALProtocolStructure
    {
        private long fuid;
        private bool isOnline;

        public ZALSALIO_007_041_OnRecentGameOnlineStateChanged()
        {
            fuid = 0;
            isOnline = false;
        }

        public byte getMainOrder()
        {
            return 7;
        }

        public byte getSubOrder()
        {
            return 41;
        }

        public long getFuid()
        {
            return fuid;
        }

        public void setFuid(long _fuid)
        {
            fuid = _fuid;
        }

        public bool getIsOnline()
        {
            return isOnline;
        }

        public void setIsOnline(bool _isOnline)
        {
            isOnline = _isOnline;
        }

        public int GetBufSize()
        {
            int nSize = 0;
            nSize += 8;
            nSize += 1;
            return nSize;
        }

        public int GetFullPackBufSize()
        {
            int nSize = 0;
            nSize += 2;
            nSize += GetBufSize();
            return nSize;
        }

        /// <summary>
        /// A flag byte of 0 gives false and any other value gives true.
        /// </summary>
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            fuid = _buf.getLong();
            isOnline = (_buf.get() == 0 ? false : true);
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putLong(fuid);
            _buf.put((isOnline == true) ? (byte)1 : (byte)0);
        }

        public byte[] makeFullPackage()
        {
            int nSize = GetBufSize() + 2;
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            tBuf.put(7);
            tBuf.put(41);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        /// <summary>
        /// Returns silently on a null buffer. Otherwise it writes 7, 41 and the body.
        /// </summary>
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (null == _recBuf)
            {
                return;
            }

            _recBuf.put(7);
            _recBuf.put(41);
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int nSize = GetBufSize();
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf pBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(pBuf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }

    /// <summary>
    /// Uses the same 12-byte layout as sub order 37, an 8-byte id then a 4-byte state, under sub
    /// order 42.
    /// </summary>
    public class ZALSALIO_007_042_OnRecentGameStateChanged : _IALProtocolStructure
    {
        private long fuid;
        private int newState;

        public ZALSALIO_007_042_OnRecentGameStateChanged()
        {
            fuid = 0;
            newState = 0;
        }

        public byte getMainOrder()
        {
            return 7;
        }

        public byte getSubOrder()
        {
            return 42;
        }

        public long getFuid()
        {
            return fuid;
        }

        public void setFuid(long _fuid)
        {
            fuid = _fuid;
        }

        public int getNewState()
        {
            return newState;
        }

        public void setNewState(int _newState)
        {
            newState = _newState;
        }

        public int GetBufSize()
        {
            int nSize = 0;
            nSize += 8;
            nSize += 4;
            return nSize;
        }

        public int GetFullPackBufSize()
        {
            int nSize = 0;
            nSize += 2;
            nSize += GetBufSize();
            return nSize;
        }

        /// <summary>
        /// Reads in the same order PutUnzipBuf writes: the long, then the int.
        /// </summary>
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            fuid = _buf.getLong();
            newState = _buf.getInt();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putLong(fuid);
            _buf.putInt(newState);
        }

        public byte[] makeFullPackage()
        {
            int nSize = GetBufSize() + 2;
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            tBuf.put(7);
            tBuf.put(42);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (null == _recBuf)
            {
                return;
            }

            _recBuf.put(7);
            _recBuf.put(42);
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int nSize = GetBufSize();
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf pBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(pBuf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }

    /// <summary>
    /// Uses the same length-prefixed Common_FriendBaseInfo layout as sub order 38, under sub order
    /// 43.
    /// </summary>
    public class ZALSALIO_007_043_OnRecentGameInfoChanged : _IALProtocolStructure
    {
        private Common.Common_FriendBaseInfo info;

        public ZALSALIO_007_043_OnRecentGameInfoChanged()
        {
            info = new Common.Common_FriendBaseInfo();
        }

        public byte getMainOrder()
        {
            return 7;
        }

        public byte getSubOrder()
        {
            return 43;
        }

        public Common.Common_FriendBaseInfo getInfo()
        {
            return info;
        }

        public void setInfo(Common.Common_FriendBaseInfo _info)
        {
            info = _info;
        }

        public int GetBufSize()
        {
            int nSize = 0;
            nSize += 4 + info.GetBufSize();
            return nSize;
        }

        public int GetFullPackBufSize()
        {
            int nSize = 0;
            nSize += 2;
            nSize += 4 + info.GetBufSize();
            return nSize;
        }

        /// <summary>
        /// After info reads itself, the position is set to the start of its block plus the declared
        /// length, so any extra trailing bytes in that block are passed over.
        /// </summary>
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            int _iiSize = _buf.getInt();
            int _crrPos = _buf.getCurPos();
            info.ReadUnzipBuf(_buf);
            _buf.setPosition(_crrPos + _iiSize);
        }

        /// <summary>
        /// The length prefix must match the bytes info writes next for the reader's jump to land
        /// correctly.
        /// </summary>
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(info.GetBufSize());
            info.PutUnzipBuf(_buf);
        }

        public byte[] makeFullPackage()
        {
            int nSize = GetBufSize() + 2;
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            tBuf.put(7);
            tBuf.put(43);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (null == _recBuf)
            {
                return;
            }

            _recBuf.put(7);
            _recBuf.put(43);
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int nSize = GetBufSize();
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf pBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(pBuf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }

    /// <summary>
    /// The body is a single 8-byte uid, so the full package is 10 bytes.
    /// </summary>
    public class ZALSALIO_007_044_OnRemoveOneRecentGame : _IALProtocolStructure
    {
        private long uid;

        public ZALSALIO_007_044_OnRemoveOneRecentGame()
        {
            uid = 0;
        }

        public byte getMainOrder()
        {
            return 7;
        }

        public byte getSubOrder()
        {
            return 44;
        }

        public long getUid()
        {
            return uid;
        }

        public void setUid(long _uid)
        {
            uid = _uid;
        }

        public int GetBufSize()
        {
            int nSize = 0;
            nSize += 8;
            return nSize;
        }

        public int GetFullPackBufSize()
        {
            int nSize = 0;
            nSize += 2;
            nSize += GetBufSize();
            return nSize;
        }

        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            uid = _buf.getLong();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putLong(uid);
        }

        /// <summary>
        /// Allocates 8 + 2 bytes and fills them with 7, 44 and the uid.
        /// </summary>
        public byte[] makeFullPackage()
        {
            int nSize = GetBufSize() + 2;
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            tBuf.put(7);
            tBuf.put(44);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (null == _recBuf)
            {
                return;
            }

            _recBuf.put(7);
            _recBuf.put(44);
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int nSize = GetBufSize();
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf pBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(pBuf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }

    /// <summary>
    /// The body is a length-prefixed Common_FriendBaseInfo, followed by a flag byte, a 4-byte
    /// lastLogoutTime and a 4-byte state.
    /// </summary>
    public class ZALSALIO_007_045_OnAddNewRecentGame : _IALProtocolStructure
    {
        private Common.Common_FriendBaseInfo info;
        private bool isOnline;
        private int lastLogoutTime;
        private int state;

        public ZALSALIO_007_045_OnAddNewRecentGame()
        {
            info = new Common.Common_FriendBaseInfo();
            isOnline = false;
            lastLogoutTime = 0;
            state = 0;
        }

        public byte getMainOrder()
        {
            return 7;
        }

        public byte getSubOrder()
        {
            return 45;
        }

        public Common.Common_FriendBaseInfo getInfo()
        {
            return info;
        }

        public void setInfo(Common.Common_FriendBaseInfo _info)
        {
            info = _info;
        }

        public bool getIsOnline()
        {
            return isOnline;
        }

        public void setIsOnline(bool _isOnline)
        {
            isOnline = _isOnline;
        }

        public int getLastLogoutTime()
        {
            return lastLogoutTime;
        }

        public void setLastLogoutTime(int _lastLogoutTime)
        {
            lastLogoutTime = _lastLogoutTime;
        }

        public int getState()
        {
            return state;
        }

        public void setState(int _state)
        {
            state = _state;
        }

        /// <summary>
        /// Adds the length prefix, info's size and 1 + 4 + 4 for the trailing fields. With info
        /// reporting 20 bytes this is 4 + 20 + 1 + 4 + 4 = 33.
        /// </summary>
        public int GetBufSize()
        {
            int nSize = 0;
            nSize += 4 + info.GetBufSize();
            nSize += 1;
            nSize += 4;
            nSize += 4;
            return nSize;
        }

        /// <summary>
        /// Repeats the GetBufSize sum with 2 added for the order bytes, giving 35 in the same
        /// example. Both sums must be kept in step.
        /// </summary>
        public int GetFullPackBufSize()
        {
            int nSize = 0;
            nSize += 2;
            nSize += 4 + info.GetBufSize();
            nSize += 1;
            nSize += 4;
            nSize += 4;
            return nSize;
        }

        /// <summary>
        /// The jump past info must happen before the trailing fields are read. They are then taken
        /// from the declared end of the info block even if info read fewer bytes.
        /// </summary>
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            int _iiSize = _buf.getInt();
            int _crrPos = _buf.getCurPos();
            info.ReadUnzipBuf(_buf);
            _buf.setPosition(_crrPos + _iiSize);
            isOnline = (_buf.get() == 0 ? false : true);
            lastLogoutTime = _buf.getInt();
            state = _buf.getInt();
        }

        /// <summary>
        /// The order here must mirror ReadUnzipBuf exactly: length, info, flag, lastLogoutTime,
        /// then state.
        /// </summary>
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(info.GetBufSize());
            info.PutUnzipBuf(_buf);
            _buf.put((isOnline == true) ? (byte)1 : (byte)0);
            _buf.putInt(lastLogoutTime);
            _buf.putInt(state);
        }

        public byte[] makeFullPackage()
        {
            int nSize = GetBufSize() + 2;
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            tBuf.put(7);
            tBuf.put(45);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (null == _recBuf)
            {
                return;
            }

            _recBuf.put(7);
            _recBuf.put(45);
            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int nSize = GetBufSize();
            ALProtocolBuf tBuf = ALProtocolBuf.allocate(nSize);
            PutUnzipBuf(tBuf);
            return tBuf.getBuf();
        }

        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf pBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(pBuf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }
}
