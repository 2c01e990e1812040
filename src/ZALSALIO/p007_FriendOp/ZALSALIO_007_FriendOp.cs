/*
 * Serializes and parses the messages of one friend-operation protocol group. Each class holds the
 * fields of one message, writes them into an ALProtocolBuf and can fill them back from one. The
 * top-level messages use main order 7 with sub orders 1 to 9. The Inner item classes return 0 for
 * both orders and travel nested inside the list messages. In every class, GetBufSize adds up the
 * body size, PutUnzipBuf writes the fields in a fixed order, and ReadUnzipBuf must read them back
 * in that same order. Lists and nested Common_FriendBaseInfo values carry a 4-byte length prefix,
 * and readers jump to the declared end after each one.
 */
using System;
using System.Collections.Generic;
using PelneVia;
using Common;

namespace ZALSALIO.p007_FriendOp {
    // 好友基本信息
    public class ZALSALIO_007_001_Inner_FriendListItem : _IALProtocolStructure {
        // custom fields
        private Common_FriendBaseInfo info;
        /// <summary>
        /// Sent as one byte, 1 for true and 0 for false. On read, any nonzero byte counts as
        /// online.
        /// </summary>
        private bool isOnline;
        /// <summary>
        /// This int and the two below take 4 bytes each on the wire. They are written after the
        /// online flag in declaration order.
        /// </summary>
        private int lastLogoutTime;
        private int state;
        private int unreadchatNum;

        //////////////////////////////////////////////////////////////////////////////////////////////
        public ZALSALIO_007_001_Inner_FriendListItem() {
            // info starts as an empty object rather than null because GetBufSize, PutUnzipBuf and
            // ReadUnzipBuf all call into it with no null check, so setInfo(null) would make those
            // calls throw.
            info = new Common_FriendBaseInfo();
            isOnline = false;
            lastLogoutTime = 0;
            state = 0;
            unreadchatNum = 0;
        }
        /// <summary>
        /// Zero orders mark this as a nested item. They only matter if makeFullPackage is called on
        /// it, which then writes two zero header bytes.
        /// </summary>
        public byte getMainOrder() { return 0; }
        public byte getSubOrder() { return 0; }

        /// <summary>
        /// Returns the held object itself, so changes made through it show up in the next
        /// serialization.
        /// </summary>
        public Common_FriendBaseInfo getInfo() { return this.info; }
        /// <summary>
        /// The new object replaces the old one. Its GetBufSize and PutUnzipBuf must agree with each
        /// other for the length prefix to stay correct.
        /// </summary>
        public void setInfo(Common_FriendBaseInfo _info) { this.info = _info; }

        public bool getIsOnline() { return this.isOnline; }
        public void setIsOnline(bool _isOnline) { this.isOnline = _isOnline; }

        public int getLastLogoutTime() { return this.lastLogoutTime; }
        public void setLastLogoutTime(int _lastLogoutTime) { this.lastLogoutTime = _lastLogoutTime; }

            // 玩家状态
        public int getState() { return this.state; }
        public void setState(int _state) { this.state = _state; }

        public int getUnreadchatNum() { return this.unreadchatNum; }
        public void setUnreadchatNum(int _unreadchatNum) { this.unreadchatNum = _unreadchatNum; }

        /// <summary>
        /// Gives the body size without the order header. The 13 fixed bytes are the online flag (1)
        /// plus lastLogoutTime, state and unreadchatNum (4 each). The 4 added with info is info's
        /// length prefix. With info.GetBufSize() of 20, the result is 13 + 4 + 20 = 37.
        /// </summary>
        public int GetBufSize() {
            int bufSize = 13;
            
            bufSize += 4 + info.GetBufSize();
            return bufSize;
        }

        /// <summary>
        /// Equals GetBufSize plus the 2 order bytes, so the constant is 15 instead of 13. That
        /// gives 39 in the example above.
        /// </summary>
        public int GetFullPackBufSize() {
            int bufSize = 15;
            
            bufSize += 4 + info.GetBufSize();
            return bufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf) {
            // The prefix states how many bytes info occupies, which may differ from what
            // info.ReadUnzipBuf actually consumes.
            int infoBufLen = _buf.getInt();    // info 的包长度
            int infoPosTag = _buf.getCurPos(); // 开始读取info的位置
            info.ReadUnzipBuf(_buf);
            // Jumping to the recorded start plus the declared length puts the cursor on the first
            // byte after info, whatever info read. This keeps the flag and ints below lined up
            // with what PutUnzipBuf wrote.
            _buf.setPosition(infoPosTag + infoBufLen);

            // From here the fields must follow the order PutUnzipBuf uses: flag, logout time,
            // state, unread count.
            this.isOnline = (_buf.get() == 0) ? false : true;
            this.lastLogoutTime = _buf.getInt();
            this.state = _buf.getInt();
            this.unreadchatNum = _buf.getInt();
        }
                
        public void PutUnzipBuf(ALProtocolBuf _buf) {
            // The prefix comes from info.GetBufSize(), so that method must match the bytes
            // info.PutUnzipBuf emits. Otherwise ReadUnzipBuf skips to the wrong offset.
            _buf.putInt(info.GetBufSize());    // info 的包长度
            info.PutUnzipBuf(_buf);

            _buf.put(isOnline ? (byte)1 : (byte)0);
            _buf.putInt(lastLogoutTime);
            _buf.putInt(state);
            _buf.putInt(unreadchatNum);
        }

        public byte[] makeFullPackage() {
            // Allocates exactly the body plus the two order bytes, the same figure
            // GetFullPackBufSize returns.
            int bufSize = GetBufSize() + 2;
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            // The header comes first, main order then sub order, and the body follows directly.
            writeBuffer.put((byte)getMainOrder());
            writeBuffer.put((byte)getSubOrder());
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        /// <summary>
        /// Writes header and body at the caller buffer's current position, so several messages can
        /// share one buffer. A null buffer writes nothing and raises no error.
        /// </summary>
        public void makeFullPackage(ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }

            _recBuf.put((byte)getMainOrder());
            _recBuf.put((byte)getSubOrder());
            
            PutUnzipBuf(_recBuf);
        }
        
        /// <summary>
        /// Produces the body only, with no order bytes. This is the form readPackage expects, since
        /// ReadUnzipBuf starts directly at the first field.
        /// </summary>
        public byte[] makePackage() {
            int bufSize = GetBufSize();
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        /// <summary>
        /// Wraps the array and parses from its start, so the array must hold the body without the
        /// two order bytes.
        /// </summary>
        public void readPackage(byte[] _buf) {
            ALProtocolBuf protocolBuf = new ALProtocolBuf(_buf);
            
            ReadUnzipBuf(protocolBuf);
            
        }
        
        /// <summary>
        /// Parses from the buffer's current position, which must already be past any order header.
        /// </summary>
        public void readPackage(ALProtocolBuf _buf) {
            ReadUnzipBuf(_buf);            
        }
    }

    ///* 好友列表 *///
    public class ZALSALIO_007_001_RetFriendList : _IALProtocolStructure {
        // custom fields
        private List<ZALSALIO_007_001_Inner_FriendListItem> friendList;

        //////////////////////////////////////////////////////////////////////////////////////////////
        public ZALSALIO_007_001_RetFriendList() {
            // The list starts empty. ReadUnzipBuf appends to it, so reading into an instance that
            // already holds items keeps the old ones and adds the new ones after them.
            friendList = new List<ZALSALIO_007_001_Inner_FriendListItem>();
        }
        /// <summary>
        /// 7 and 1 are the two header bytes makeFullPackage writes ahead of the list.
        /// </summary>
        public byte getMainOrder() { return 7; }
        public byte getSubOrder() { return 1; }

        /// <summary>
        /// Returns the live list, so items added or removed through it change what PutUnzipBuf
        /// sends.
        /// </summary>
        public List<ZALSALIO_007_001_Inner_FriendListItem> getFriendList() { return this.friendList; }
        /// <summary>
        /// Appends without any duplicate check. The same item added twice is serialized twice.
        /// </summary>
        public void addFriendList(ZALSALIO_007_001_Inner_FriendListItem _friendList) {
            this.friendList.Add(_friendList);
        }

        /// <summary>
        /// Counts 2 bytes for the short count, then for each item a 4-byte length prefix plus the
        /// item's own body size. Two items of 37 bytes give 2 + 41 + 41 = 84. An empty list gives
        /// 2.
        /// </summary>
        public int GetBufSize() {
            int bufSize = 0;
            
            bufSize += 2;
            for(int i = 0; i < friendList.Count; ++i) {
                bufSize += 4 + friendList[i].GetBufSize();
            }
            return bufSize;
        }

        /// <summary>
        /// Equals GetBufSize plus the 2 header bytes, so 86 for the two-item example.
        /// </summary>
        public int GetFullPackBufSize() {
            int bufSize = 2;
            
            bufSize += 2;
            for(int i = 0; i < friendList.Count; ++i) {
                bufSize += 4 + friendList[i].GetBufSize();
            }
            return bufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf) {
            // A count of zero or below makes the loop run no times and leaves the list unchanged.
            short friendListSize = _buf.getShort();
            for(short i = 0; i < friendListSize; ++i) {
                // A fresh item is made per entry, so each entry gets its own
                // Common_FriendBaseInfo.
                ZALSALIO_007_001_Inner_FriendListItem iMember = new ZALSALIO_007_001_Inner_FriendListItem();
                int friendListBufLen = _buf.getInt();    // friendList 的包长度
                int friendListPosTag = _buf.getCurPos(); // 开始读取friendList的位置
                iMember.ReadUnzipBuf(_buf);
                // Moving to the recorded start plus the declared length lands on the next item's
                // prefix, even if the item consumed fewer bytes than declared.
                _buf.setPosition(friendListPosTag + friendListBufLen);

                friendList.Add(iMember);
            }
        }
                
        public void PutUnzipBuf(ALProtocolBuf _buf) {
            // The count is cast to a 16-bit short, matching the getShort the reader uses.
            _buf.putShort((short)friendList.Count);
            for(int i = 0; i < friendList.Count; ++i) {
                // Each item's prefix equals its GetBufSize, which already counts the item's inner
                // info prefix. The outer and inner prefixes therefore nest: [outer len][info
                // len][info][flag and ints].
                _buf.putInt(friendList[i].GetBufSize());    // friendList 的包长度
                friendList[i].PutUnzipBuf(_buf);
            }
        }

        public byte[] makeFullPackage() {
            // Uses the same allocation rule as GetFullPackBufSize: body size plus two header
            // bytes.
            int bufSize = GetBufSize() + 2;
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            writeBuffer.put((byte)getMainOrder());
            writeBuffer.put((byte)getSubOrder());
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        /// <summary>
        /// Appends header, count and items to the caller's buffer. When the buffer is null, nothing
        /// is written.
        /// </summary>
        public void makeFullPackage(ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }

            _recBuf.put((byte)getMainOrder());
            _recBuf.put((byte)getSubOrder());
            
            PutUnzipBuf(_recBuf);
        }
        
        /// <summary>
        /// Writes the count and items with no header. Its output is the input readPackage(byte[])
        /// expects.
        /// </summary>
        public byte[] makePackage() {
            int bufSize = GetBufSize();
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        /// <summary>
        /// Parsed entries are appended to friendList rather than replacing it.
        /// </summary>
        public void readPackage(byte[] _buf) {
            ALProtocolBuf protocolBuf = new ALProtocolBuf(_buf);
            
            ReadUnzipBuf(protocolBuf);
            
        }
        
        public void readPackage(ALProtocolBuf _buf) {
            ReadUnzipBuf(_buf);            
        }
    }

	// 申请信息（包含基本信息）
    public class ZALSALIO_007_002_Inner_FriendAppItem : _IALProtocolStructure {
        // custom fields
        private Common_FriendBaseInfo info;

        //////////////////////////////////////////////////////////////////////////////////////////////
        public ZALSALIO_007_002_Inner_FriendAppItem() {
            // Holds a non-null default so the size and write methods can call info directly.
            info = new Common_FriendBaseInfo();
        }
        /// <summary>
        /// As a nested item it keeps both orders at 0. They reach the wire only through
        /// makeFullPackage.
        /// </summary>
        public byte getMainOrder() { return 0; }
        public byte getSubOrder() { return 0; }

        public Common_FriendBaseInfo getInfo() { return this.info; }
        public void setInfo(Common_FriendBaseInfo _info) { this.info = _info; }

        /// <summary>
        /// Counts only the info length prefix (4) plus info's size. An info of 20 bytes gives 24.
        /// </summary>
        public int GetBufSize() {
            int bufSize = 0;
            
            bufSize += 4 + info.GetBufSize();
            return bufSize;
        }

        /// <summary>
        /// Adds two bytes to GetBufSize for the order header.
        /// </summary>
        public int GetFullPackBufSize() {
            int bufSize = 2;
            
            bufSize += 4 + info.GetBufSize();
            return bufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf) {
            int infoBufLen = _buf.getInt();    // info 的包长度
            int infoPosTag = _buf.getCurPos(); // 开始读取info的位置
            info.ReadUnzipBuf(_buf);
            // Resuming at the start plus the declared length keeps the enclosing list aligned,
            // even if info reads a different number of bytes.
            _buf.setPosition(infoPosTag + infoBufLen);

        }
                
        public void PutUnzipBuf(ALProtocolBuf _buf) {
            // The prefix is taken from info.GetBufSize(), which has to equal what info.PutUnzipBuf
            // writes.
            _buf.putInt(info.GetBufSize());    // info 的包长度
            info.PutUnzipBuf(_buf);

        }

        public byte[] makeFullPackage() {
            // Allocates 2 header bytes, 4 prefix bytes and the size of info.
            int bufSize = GetBufSize() + 2;
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            writeBuffer.put((byte)getMainOrder());
            writeBuffer.put((byte)getSubOrder());
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        /// <summary>
        /// Writes into the caller's buffer at its current position. A null buffer leaves the method
        /// with nothing written.
        /// </summary>
        public void makeFullPackage(ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }

            _recBuf.put((byte)getMainOrder());
            _recBuf.put((byte)getSubOrder());
            
            PutUnzipBuf(_recBuf);
        }
        
        /// <summary>
        /// Produces the body only: info's prefix followed by info.
        /// </summary>
        public byte[] makePackage() {
            int bufSize = GetBufSize();
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        /// <summary>
        /// The array must start at info's length prefix, with no order bytes before it.
        /// </summary>
        public void readPackage(byte[] _buf) {
            ALProtocolBuf protocolBuf = new ALProtocolBuf(_buf);
            
            ReadUnzipBuf(protocolBuf);
            
        }
        
        public void readPackage(ALProtocolBuf _buf) {
            ReadUnzipBuf(_buf);            
        }
    }

    ///* 收到的好友申请列表 *///
    public class ZALSALIO_007_002_RetFriendAppList : _IALProtocolStructure {
        // custom fields
        private List<ZALSALIO_007_002_Inner_FriendAppItem> friendApps;

        //////////////////////////////////////////////////////////////////////////////////////////////
        public ZALSALIO_007_002_RetFriendAppList() {
            // Empty at construction. ReadUnzipBuf adds to it without clearing.
            friendApps = new List<ZALSALIO_007_002_Inner_FriendAppItem>();
        }
        /// <summary>
        /// Header bytes 7 and 2 identify this message in makeFullPackage output.
        /// </summary>
        public byte getMainOrder() { return 7; }
        public byte getSubOrder() { return 2; }

        /// <summary>
        /// Returns the live list that PutUnzipBuf iterates.
        /// </summary>
        public List<ZALSALIO_007_002_Inner_FriendAppItem> getFriendApps() { return this.friendApps; }
        public void addFriendApps(ZALSALIO_007_002_Inner_FriendAppItem _friendApps) {
            this.friendApps.Add(_friendApps);
        }

        /// <summary>
        /// Counts a 2-byte count plus, per entry, 4 for the outer prefix and the entry size, which
        /// is itself 4 plus info's size. Three entries with 20-byte info give 2 + 3 × (4 + 24) =
        /// 86.
        /// </summary>
        public int GetBufSize() {
            int bufSize = 0;
            
            bufSize += 2;
            for(int i = 0; i < friendApps.Count; ++i) {
                bufSize += 4 + friendApps[i].GetBufSize();
            }
            return bufSize;
        }

        /// <summary>
        /// Gives 88 for the same three entries, adding the two order bytes.
        /// </summary>
        public int GetFullPackBufSize() {
            int bufSize = 2;
            
            bufSize += 2;
            for(int i = 0; i < friendApps.Count; ++i) {
                bufSize += 4 + friendApps[i].GetBufSize();
            }
            return bufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf) {
            // The count is read as a 16-bit value, as PutUnzipBuf writes it. Zero or a negative
            // value yields no entries.
            short friendAppsSize = _buf.getShort();
            for(short i = 0; i < friendAppsSize; ++i) {
                ZALSALIO_007_002_Inner_FriendAppItem iMember = new ZALSALIO_007_002_Inner_FriendAppItem();
                int friendAppsBufLen = _buf.getInt();    // friendApps 的包长度
                int friendAppsPosTag = _buf.getCurPos(); // 开始读取friendApps的位置
                iMember.ReadUnzipBuf(_buf);
                // Skips to the declared end of the entry so the next prefix is read from the right
                // place.
                _buf.setPosition(friendAppsPosTag + friendAppsBufLen);

                friendApps.Add(iMember);
            }
        }
                
        public void PutUnzipBuf(ALProtocolBuf _buf) {
            // The count goes first so the reader knows how many prefixed entries follow.
            _buf.putShort((short)friendApps.Count);
            for(int i = 0; i < friendApps.Count; ++i) {
                // Each entry is written as its size prefix followed by its body, and readers rely
                // on that prefix to step over the entry.
                _buf.putInt(friendApps[i].GetBufSize());    // friendApps 的包长度
                friendApps[i].PutUnzipBuf(_buf);
            }
        }

        public byte[] makeFullPackage() {
            // Allocates the body plus the two order bytes.
            int bufSize = GetBufSize() + 2;
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            writeBuffer.put((byte)getMainOrder());
            writeBuffer.put((byte)getSubOrder());
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        /// <summary>
        /// Writes header and list into the caller's buffer. When the buffer is null, no header and
        /// no list are written.
        /// </summary>
        public void makeFullPackage(ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }

            _recBuf.put((byte)getMainOrder());
            _recBuf.put((byte)getSubOrder());
            
            PutUnzipBuf(_recBuf);
        }
        
        /// <summary>
        /// Produces the body only: the count and the prefixed entries.
        /// </summary>
        public byte[] makePackage() {
            int bufSize = GetBufSize();
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        /// <summary>
        /// Entries parsed from the array are appended to friendApps.
        /// </summary>
        public void readPackage(byte[] _buf) {
            ALProtocolBuf protocolBuf = new ALProtocolBuf(_buf);
            
            ReadUnzipBuf(protocolBuf);
            
        }
        
        public void readPackage(ALProtocolBuf _buf) {
            ReadUnzipBuf(_buf);            
        }
    }

    ///* 接受好友申请的返回 *///
    public class ZALSALIO_007_003_RetAcceptFriendApp : _IALProtocolStructure {
        // custom fields
        private int errCode;
        /// <summary>
        /// Defaults to the empty string rather than null, since GetBufSize and PutUnzipBuf pass the
        /// value straight on.
        /// </summary>
        private string playerName;

        //////////////////////////////////////////////////////////////////////////////////////////////
        public ZALSALIO_007_003_RetAcceptFriendApp() {
            errCode = 0;
            playerName = string.Empty;
        }
        /// <summary>
        /// Header bytes 7 and 3 for this reply.
        /// </summary>
        public byte getMainOrder() { return 7; }
        public byte getSubOrder() { return 3; }

        public int getErrCode() { return this.errCode; }
        public void setErrCode(int _errCode) { this.errCode = _errCode; }

        public string getPlayerName() { return this.playerName; }
        public void setPlayerName(string _playerName) { this.playerName = _playerName; }

        /// <summary>
        /// Counts 4 bytes for errCode plus whatever ALProtocolCommon.GetStringBufSize reports for
        /// the name. That figure must agree with putString's output, because the write buffer is
        /// allocated from it.
        /// </summary>
        public int GetBufSize() {
            int bufSize = 4;
            
            bufSize += ALProtocolCommon.GetStringBufSize(playerName);
            return bufSize;
        }

        /// <summary>
        /// Equals GetBufSize plus the two order bytes.
        /// </summary>
        public int GetFullPackBufSize() {
            int bufSize = 6;
            
            bufSize += ALProtocolCommon.GetStringBufSize(playerName);
            return bufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf) {
            // errCode is read before the name, the same order PutUnzipBuf writes them.
            this.errCode = _buf.getInt();
            // The name carries no outer length prefix here, so getString alone decides how many
            // bytes it takes.
            this.playerName = _buf.getString();
        }
                
        public void PutUnzipBuf(ALProtocolBuf _buf) {
            _buf.putInt(errCode);
            // The string goes last, so its variable size does not shift the fixed errCode field.
            _buf.putString(playerName);
        }

        public byte[] makeFullPackage() {
            // Sizes the allocation from the string's computed size plus 6 fixed bytes.
            int bufSize = GetBufSize() + 2;
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            writeBuffer.put((byte)getMainOrder());
            writeBuffer.put((byte)getSubOrder());
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        /// <summary>
        /// With a null buffer the method returns before touching anything.
        /// </summary>
        public void makeFullPackage(ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }

            _recBuf.put((byte)getMainOrder());
            _recBuf.put((byte)getSubOrder());
            
            PutUnzipBuf(_recBuf);
        }
        
        /// <summary>
        /// Writes errCode and the name with no header.
        /// </summary>
        public byte[] makePackage() {
            int bufSize = GetBufSize();
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        /// <summary>
        /// Expects the body as makePackage produces it.
        /// </summary>
        public void readPackage(byte[] _buf) {
            ALProtocolBuf protocolBuf = new ALProtocolBuf(_buf);
            
            ReadUnzipBuf(protocolBuf);
            
        }
        
        public void readPackage(ALProtocolBuf _buf) {
            ReadUnzipBuf(_buf);            
        }
    }

	// 推荐列表关联玩家信息
    public class ZALSALIO_007_004_Inner_RetReCommandItem : _IALProtocolStructure {
        // custom fields
        private Common_FriendBaseInfo info;

        //////////////////////////////////////////////////////////////////////////////////////////////
        public ZALSALIO_007_004_Inner_RetReCommandItem() {
            // Non-null so GetBufSize and PutUnzipBuf can call info without a check.
            info = new Common_FriendBaseInfo();
        }
        /// <summary>
        /// Nested item with both orders 0, used inside the recommendation list.
        /// </summary>
        public byte getMainOrder() { return 0; }
        public byte getSubOrder() { return 0; }

        /// <summary>
        /// Returns the held object, so edits through it change later output.
        /// </summary>
        public Common_FriendBaseInfo getInfo() { return this.info; }
        public void setInfo(Common_FriendBaseInfo _info) { this.info = _info; }

        /// <summary>
        /// Has the same layout as the application item: a 4-byte prefix plus info's size.
        /// </summary>
        public int GetBufSize() {
            int bufSize = 0;
            
            bufSize += 4 + info.GetBufSize();
            return bufSize;
        }

        /// <summary>
        /// Two more than GetBufSize for the header.
        /// </summary>
        public int GetFullPackBufSize() {
            int bufSize = 2;
            
            bufSize += 4 + info.GetBufSize();
            return bufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf) {
            int infoBufLen = _buf.getInt();    // info 的包长度
            int infoPosTag = _buf.getCurPos(); // 开始读取info的位置
            info.ReadUnzipBuf(_buf);
            // Returning to the start plus the declared length keeps the cursor aligned for
            // whatever follows in the parent list.
            _buf.setPosition(infoPosTag + infoBufLen);

        }
                
        public void PutUnzipBuf(ALProtocolBuf _buf) {
            // The prefix is computed from info.GetBufSize() and must match what info.PutUnzipBuf
            // writes.
            _buf.putInt(info.GetBufSize());    // info 的包长度
            info.PutUnzipBuf(_buf);

        }

        public byte[] makeFullPackage() {
            // Allocates two header bytes plus the prefixed info.
            int bufSize = GetBufSize() + 2;
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            writeBuffer.put((byte)getMainOrder());
            writeBuffer.put((byte)getSubOrder());
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        /// <summary>
        /// Writes into the caller's buffer. A null buffer makes this a no-op.
        /// </summary>
        public void makeFullPackage(ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }

            _recBuf.put((byte)getMainOrder());
            _recBuf.put((byte)getSubOrder());
            
            PutUnzipBuf(_recBuf);
        }
        
        /// <summary>
        /// Produces only info's prefix and info, without a header.
        /// </summary>
        public byte[] makePackage() {
            int bufSize = GetBufSize();
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        /// <summary>
        /// The array must begin at info's prefix.
        /// </summary>
        public void readPackage(byte[] _buf) {
            ALProtocolBuf protocolBuf = new ALProtocolBuf(_buf);
            
            ReadUnzipBuf(protocolBuf);
            
        }
        
        public void readPackage(ALProtocolBuf _buf) {
            ReadUnzipBuf(_buf);            
        }
    }

    ///* 推荐玩家列表 *///
    public class ZALSALIO_007_004_RetReCommandList : _IALProtocolStructure {
        // custom fields
        private List<ZALSALIO_007_004_Inner_RetReCommandItem> recommendList;

        //////////////////////////////////////////////////////////////////////////////////////////////
        public ZALSALIO_007_004_RetReCommandList() {
            // Starts empty, and each ReadUnzipBuf call appends to it.
            recommendList = new List<ZALSALIO_007_004_Inner_RetReCommandItem>();
        }
        /// <summary>
        /// Header bytes 7 and 4.
        /// </summary>
        public byte getMainOrder() { return 7; }
        public byte getSubOrder() { return 4; }

        /// <summary>
        /// Returns the live list, so edits through it change the next PutUnzipBuf.
        /// </summary>
        public List<ZALSALIO_007_004_Inner_RetReCommandItem> getRecommendList() { return this.recommendList; }
        public void addRecommendList(ZALSALIO_007_004_Inner_RetReCommandItem _recommendList) {
            this.recommendList.Add(_recommendList);
        }

        /// <summary>
        /// Counts a 2-byte count plus 4 + entry size per entry. One entry with a 20-byte info is 2
        /// + 4 + 24 = 30.
        /// </summary>
        public int GetBufSize() {
            int bufSize = 0;
            
            bufSize += 2;
            for(int i = 0; i < recommendList.Count; ++i) {
                bufSize += 4 + recommendList[i].GetBufSize();
            }
            return bufSize;
        }

        /// <summary>
        /// Gives 32 for that one-entry case, with the header included.
        /// </summary>
        public int GetFullPackBufSize() {
            int bufSize = 2;
            
            bufSize += 2;
            for(int i = 0; i < recommendList.Count; ++i) {
                bufSize += 4 + recommendList[i].GetBufSize();
            }
            return bufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf) {
            // The count is read as a short. Zero or less leaves the list untouched.
            short recommendListSize = _buf.getShort();
            for(short i = 0; i < recommendListSize; ++i) {
                ZALSALIO_007_004_Inner_RetReCommandItem iMember = new ZALSALIO_007_004_Inner_RetReCommandItem();
                int recommendListBufLen = _buf.getInt();    // recommendList 的包长度
                int recommendListPosTag = _buf.getCurPos(); // 开始读取recommendList的位置
                iMember.ReadUnzipBuf(_buf);
                // Lands on the next entry's prefix regardless of how much the entry itself read.
                _buf.setPosition(recommendListPosTag + recommendListBufLen);

                recommendList.Add(iMember);
            }
        }
                
        public void PutUnzipBuf(ALProtocolBuf _buf) {
            // The count is cast to short to match the reader's getShort.
            _buf.putShort((short)recommendList.Count);
            for(int i = 0; i < recommendList.Count; ++i) {
                // The outer prefix equals the entry's GetBufSize, which already includes info's
                // own prefix.
                _buf.putInt(recommendList[i].GetBufSize());    // recommendList 的包长度
                recommendList[i].PutUnzipBuf(_buf);
            }
        }

        public byte[] makeFullPackage() {
            // Allocates the list body plus the two order bytes.
            int bufSize = GetBufSize() + 2;
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            writeBuffer.put((byte)getMainOrder());
            writeBuffer.put((byte)getSubOrder());
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        /// <summary>
        /// Writes to the caller's buffer at its current position. A null buffer writes nothing.
        /// </summary>
        public void makeFullPackage(ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }

            _recBuf.put((byte)getMainOrder());
            _recBuf.put((byte)getSubOrder());
            
            PutUnzipBuf(_recBuf);
        }
        
        /// <summary>
        /// Produces the count and entries without a header.
        /// </summary>
        public byte[] makePackage() {
            int bufSize = GetBufSize();
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        /// <summary>
        /// Parsed entries are appended to recommendList.
        /// </summary>
        public void readPackage(byte[] _buf) {
            ALProtocolBuf protocolBuf = new ALProtocolBuf(_buf);
            
            ReadUnzipBuf(protocolBuf);
            
        }
        
        public void readPackage(ALProtocolBuf _buf) {
            ReadUnzipBuf(_buf);            
        }
    }

    ///* 发送好友申请返回 *///
    public class ZALSALIO_007_005_RetApplyForAdd : _IALProtocolStructure {
        // custom fields
        private int errCode;
        /// <summary>
        /// An 8-byte id, written after errCode.
        /// </summary>
        private long targetUid;

        //////////////////////////////////////////////////////////////////////////////////////////////
        public ZALSALIO_007_005_RetApplyForAdd() {
            errCode = 0;
            targetUid = 0;
        }
        /// <summary>
        /// Header bytes 7 and 5.
        /// </summary>
        public byte getMainOrder() { return 7; }
        public byte getSubOrder() { return 5; }

        public int getErrCode() { return this.errCode; }
        public void setErrCode(int _errCode) { this.errCode = _errCode; }

        public long getTargetUid() { return this.targetUid; }
        public void setTargetUid(long _targetUid) { this.targetUid = _targetUid; }

        /// <summary>
        /// Fixed size: 4 for errCode and 8 for targetUid, with no variable part.
        /// </summary>
        public int GetBufSize() {
            int bufSize = 12;
            
            return bufSize;
        }

        /// <summary>
        /// 14 is the fixed body of 12 plus the 2 header bytes.
        /// </summary>
        public int GetFullPackBufSize() {
            int bufSize = 14;
            
            return bufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf) {
            this.errCode = _buf.getInt();
            // getLong pairs with putLong for the 8-byte id and must come after the errCode int.
            this.targetUid = _buf.getLong();
        }
                
        public void PutUnzipBuf(ALProtocolBuf _buf) {
            _buf.putInt(errCode);
            _buf.putLong(targetUid);
        }

        public byte[] makeFullPackage() {
            // Always allocates 14 bytes: the header, errCode and targetUid.
            int bufSize = GetBufSize() + 2;
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            writeBuffer.put((byte)getMainOrder());
            writeBuffer.put((byte)getSubOrder());
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        /// <summary>
        /// A null buffer returns at once with nothing written.
        /// </summary>
        public void makeFullPackage(ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }

            _recBuf.put((byte)getMainOrder());
            _recBuf.put((byte)getSubOrder());
            
            PutUnzipBuf(_recBuf);
        }
        
        /// <summary>
        /// Produces a fixed 12-byte body.
        /// </summary>
        public byte[] makePackage() {
            int bufSize = GetBufSize();
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        /// <summary>
        /// The array must hold at least the 12 body bytes, starting at errCode.
        /// </summary>
        public void readPackage(byte[] _buf) {
            ALProtocolBuf protocolBuf = new ALProtocolBuf(_buf);
            
            ReadUnzipBuf(protocolBuf);
            
        }
        
        public void readPackage(ALProtocolBuf _buf) {
            ReadUnzipBuf(_buf);            
        }
    }

    ///* 拒绝好友申请返回 *///
    public class ZALSALIO_007_006_RetRejectFriendApp : _IALProtocolStructure {
        // custom fields
        private int errCode;

        //////////////////////////////////////////////////////////////////////////////////////////////
        public ZALSALIO_007_006_RetRejectFriendApp() {
            // Zero until set or read.
            errCode = 0;
        }
        /// <summary>
        /// Header bytes 7 and 6.
        /// </summary>
        public byte getMainOrder() { return 7; }
        public byte getSubOrder() { return 6; }

        public int getErrCode() { return this.errCode; }
        public void setErrCode(int _errCode) { this.errCode = _errCode; }

        /// <summary>
        /// The body is only the 4-byte errCode.
        /// </summary>
        public int GetBufSize() {
            int bufSize = 4;
            
            return bufSize;
        }

        /// <summary>
        /// 6 with the header included.
        /// </summary>
        public int GetFullPackBufSize() {
            int bufSize = 6;
            
            return bufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf) {
            this.errCode = _buf.getInt();
        }
                
        public void PutUnzipBuf(ALProtocolBuf _buf) {
            _buf.putInt(errCode);
        }

        public byte[] makeFullPackage() {
            // Allocates 6 bytes: the two order bytes and errCode.
            int bufSize = GetBufSize() + 2;
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            writeBuffer.put((byte)getMainOrder());
            writeBuffer.put((byte)getSubOrder());
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        /// <summary>
        /// A null buffer writes nothing.
        /// </summary>
        public void makeFullPackage(ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }

            _recBuf.put((byte)getMainOrder());
            _recBuf.put((byte)getSubOrder());
            
            PutUnzipBuf(_recBuf);
        }
        
        /// <summary>
        /// Produces a 4-byte body holding only errCode.
        /// </summary>
        public byte[] makePackage() {
            int bufSize = GetBufSize();
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        public void readPackage(byte[] _buf) {
            ALProtocolBuf protocolBuf = new ALProtocolBuf(_buf);
            
            ReadUnzipBuf(protocolBuf);
            
        }
        
        public void readPackage(ALProtocolBuf _buf) {
            ReadUnzipBuf(_buf);            
        }
    }

    ///* 删除推荐玩家返回 *///
    public class ZALSALIO_007_007_RetDeleteRecommend : _IALProtocolStructure {
        // custom fields
        private int errCode;

        //////////////////////////////////////////////////////////////////////////////////////////////
        public ZALSALIO_007_007_RetDeleteRecommend() {
            // Zero until set or read from a buffer.
            errCode = 0;
        }
        /// <summary>
        /// Main order 7 with sub order 7.
        /// </summary>
        public byte getMainOrder() { return 7; }
        public byte getSubOrder() { return 7; }

        public int getErrCode() { return this.errCode; }
        public void setErrCode(int _errCode) { this.errCode = _errCode; }

        /// <summary>
        /// Fixed body of a single 4-byte errCode.
        /// </summary>
        public int GetBufSize() {
            int bufSize = 4;
            
            return bufSize;
        }

        /// <summary>
        /// The 4-byte body plus two header bytes.
        /// </summary>
        public int GetFullPackBufSize() {
            int bufSize = 6;
            
            return bufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf) {
            this.errCode = _buf.getInt();
        }
                
        public void PutUnzipBuf(ALProtocolBuf _buf) {
            _buf.putInt(errCode);
        }

        public byte[] makeFullPackage() {
            // Allocates 6 bytes in total.
            int bufSize = GetBufSize() + 2;
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            writeBuffer.put((byte)getMainOrder());
            writeBuffer.put((byte)getSubOrder());
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        public void makeFullPackage(ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }

            _recBuf.put((byte)getMainOrder());
            _recBuf.put((byte)getSubOrder());
            
            PutUnzipBuf(_recBuf);
        }
        
        /// <summary>
        /// The 4-byte output holds errCode alone.
        /// </summary>
        public byte[] makePackage() {
            int bufSize = GetBufSize();
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        public void readPackage(byte[] _buf) {
            ALProtocolBuf protocolBuf = new ALProtocolBuf(_buf);
            
            ReadUnzipBuf(protocolBuf);
            
        }
        
        public void readPackage(ALProtocolBuf _buf) {
            ReadUnzipBuf(_buf);            
        }
    }

    ///* 删除好友返回 *///
    public class ZALSALIO_007_008_RetDeleteFriend : _IALProtocolStructure {
        // custom fields
        private int errCode;

        //////////////////////////////////////////////////////////////////////////////////////////////
        public ZALSALIO_007_008_RetDeleteFriend() {
            // Zero until set or read from a buffer.
            errCode = 0;
        }
        /// <summary>
        /// Header bytes 7 and 8.
        /// </summary>
        public byte getMainOrder() { return 7; }
        public byte getSubOrder() { return 8; }

        public int getErrCode() { return this.errCode; }
        public void setErrCode(int _errCode) { this.errCode = _errCode; }

        /// <summary>
        /// Fixed body of a single 4-byte errCode.
        /// </summary>
        public int GetBufSize() {
            int bufSize = 4;
            
            return bufSize;
        }

        /// <summary>
        /// 6 bytes once the order header is added.
        /// </summary>
        public int GetFullPackBufSize() {
            int bufSize = 6;
            
            return bufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf) {
            this.errCode = _buf.getInt();
        }
                
        public void PutUnzipBuf(ALProtocolBuf _buf) {
            _buf.putInt(errCode);
        }

        public byte[] makeFullPackage() {
            // Allocates the two order bytes plus errCode.
            int bufSize = GetBufSize() + 2;
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            writeBuffer.put((byte)getMainOrder());
            writeBuffer.put((byte)getSubOrder());
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        public void makeFullPackage(ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }

            _recBuf.put((byte)getMainOrder());
            _recBuf.put((byte)getSubOrder());
            
            PutUnzipBuf(_recBuf);
        }
        
        /// <summary>
        /// Produces just the errCode int.
        /// </summary>
        public byte[] makePackage() {
            int bufSize = GetBufSize();
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        public void readPackage(byte[] _buf) {
            ALProtocolBuf protocolBuf = new ALProtocolBuf(_buf);
            
            ReadUnzipBuf(protocolBuf);
            
        }
        
        public void readPackage(ALProtocolBuf _buf) {
            ReadUnzipBuf(_buf);            
        }
    }

    ///* 搜索并申请好友返回 *///
    public class ZALSALIO_007_009_RetSearchAndApplyForFriend : _IALProtocolStructure {
        // custom fields
        private int errCode;
        /// <summary>
        /// Empty by default so the size and write methods never receive null from the constructor.
        /// </summary>
        private string playerName;

        //////////////////////////////////////////////////////////////////////////////////////////////
        public ZALSALIO_007_009_RetSearchAndApplyForFriend() {
            errCode = 0;
            playerName = string.Empty;
        }
        /// <summary>
        /// Header bytes 7 and 9.
        /// </summary>
        public byte getMainOrder() { return 7; }
        public byte getSubOrder() { return 9; }

        public int getErrCode() { return this.errCode; }
        public void setErrCode(int _errCode) { this.errCode = _errCode; }

        public string getPlayerName() { return this.playerName; }
        public void setPlayerName(string _playerName) { this.playerName = _playerName; }

        /// <summary>
        /// Counts 4 bytes for errCode plus the size GetStringBufSize reports for the name. The
        /// allocation in the make methods depends on this matching putString.
        /// </summary>
        public int GetBufSize() {
            int bufSize = 4;
            
            bufSize += ALProtocolCommon.GetStringBufSize(playerName);
            return bufSize;
        }

        /// <summary>
        /// Equals GetBufSize plus the two order bytes.
        /// </summary>
        public int GetFullPackBufSize() {
            int bufSize = 6;
            
            bufSize += ALProtocolCommon.GetStringBufSize(playerName);
            return bufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf) {
            // errCode comes first, then the name, in the same order PutUnzipBuf writes them.
            this.errCode = _buf.getInt();
            this.playerName = _buf.getString();
        }
                
        public void PutUnzipBuf(ALProtocolBuf _buf) {
            _buf.putInt(errCode);
            // The name is written last and bounded only by putString's own encoding.
            _buf.putString(playerName);
        }

        public byte[] makeFullPackage() {
            // Allocates the header, errCode and the encoded name.
            int bufSize = GetBufSize() + 2;
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            writeBuffer.put((byte)getMainOrder());
            writeBuffer.put((byte)getSubOrder());
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        /// <summary>
        /// When the buffer is null, nothing is written.
        /// </summary>
        public void makeFullPackage(ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }

            _recBuf.put((byte)getMainOrder());
            _recBuf.put((byte)getSubOrder());
            
            PutUnzipBuf(_recBuf);
        }
        
        public byte[] makePackage() {
            int bufSize = GetBufSize();
            
            ALProtocolBuf writeBuffer = ALProtocolBuf.allocate(bufSize);
            
            PutUnzipBuf(writeBuffer);
            
            return writeBuffer.getBuf();
        }
        
        /// <summary>
        /// Expects errCode at the start of the array, with no order bytes.
        /// </summary>
        public void readPackage(byte[] _buf) {
            ALProtocolBuf protocolBuf = new ALProtocolBuf(_buf);
            
            ReadUnzipBuf(protocolBuf);
            
        }
        
        /// <summary>
        /// Reads from the buffer's current position, which must sit on errCode.
        /// </summary>
        public void readPackage(ALProtocolBuf _buf) {
            ReadUnzipBuf(_buf);            
        }
    }

}
