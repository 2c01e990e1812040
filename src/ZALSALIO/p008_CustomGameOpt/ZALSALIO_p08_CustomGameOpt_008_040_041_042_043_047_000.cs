/*
 * Five more messages of main order 8, with sub orders 40, 41, 42, 43 and 47, follow the same
 * pattern: private fields with get/set pairs, a PutUnzipBuf/ReadUnzipBuf pair that writes and
 * reads them in one fixed order, and package helpers that either prefix the two order bytes or
 * emit the body alone. Booleans travel as a single byte (1 or 0). Strings are sized through
 * ALProtocolCommon.GetStringBufSize, so 8/43 is the one message here whose body length depends on
 * its contents. makeFullPackage and makePackage allocate from the GetBufSize constants, so adding
 * or retyping a field means updating the constant, both serializers and GetFullPackBufSize
 * together.
 */
namespace ZALSALIO.p008_CustomGameOpt {

    /// <summary>
    /// Message 8/40 carries an int reason and two longs, in the same int/long/long layout as 8/39;
    /// the bodies share a shape, and only the sub order byte tells them apart.
    /// </summary>
    public class ZALSALIO_008_040_OnExchangeSessionEnd : PelneVia._IALProtocolStructure {
        private int reason;
        private long srcUid;
        private long targetUid;
    
        public ZALSALIO_008_040_OnExchangeSessionEnd() {
            reason = 0;
            srcUid = 0;
            targetUid = 0;
        }
    
        /// <summary>
        /// Main order 8 is shared with its sibling classes; the sub order below is what
        /// distinguishes this message.
        /// </summary>
        public byte getMainOrder() { 
            return 8;
        }
    
        public byte getSubOrder() { 
            return 40;
        }
    
        public int getReason() {
            return this.reason;
        }
    
        public void setReason(int _reason) {
            this.reason = _reason;
        }
    
        public long getSrcUid() {
            return this.srcUid;
        }
    
        public void setSrcUid(long _srcUid) {
            this.srcUid = _srcUid;
        }
    
        public long getTargetUid() {
            return this.targetUid;
        }
    
        public void setTargetUid(long _targetUid) {
            this.targetUid = _targetUid;
        }
    
        public int GetBufSize() {
            // 20 bytes: 4 for reason plus 8 each for srcUid and targetUid.
            int size = 20;
            return size;
        }
    
        public int GetFullPackBufSize() {
            int size = 22;
            return size;
        }
    
        /// <summary>
        /// Any int value is accepted for reason; nothing here checks it against a known set.
        /// </summary>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            reason = _buf.getInt();
            srcUid = _buf.getLong();
            targetUid = _buf.getLong();
        }
    
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            _buf.putInt(reason);
            _buf.putLong(srcUid);
            _buf.putLong(targetUid);
        }
    
        public byte[] makeFullPackage() {
            int bufsize = this.GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufsize);
            buf.put((byte)8);
            buf.put((byte)40);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
    
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }
            _recBuf.put((byte)8);
            _recBuf.put((byte)40);
            PutUnzipBuf(_recBuf);
        }
    
        public byte[] makePackage() {
            int bufsize = this.GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufsize);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
    
        public void readPackage(byte[] _buf) {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }
    
        public void readPackage(PelneVia.ALProtocolBuf _buf) {
            ReadUnzipBuf(_buf);
        }
    }

    /// <summary>
    /// Message 8/41 carries a slot int, race as a long, a level int and a random-race flag; the
    /// flag is the last byte of the body.
    /// </summary>
    public class ZALSALIO_008_041_OnRobotSettingChanged : PelneVia._IALProtocolStructure {
        private int slotId;
        private long race;
        private int level;
        private bool isRandomRace;
    
        public ZALSALIO_008_041_OnRobotSettingChanged() {
            slotId = 0;
            race = 0;
            level = 0;
            isRandomRace = false;
        }
    
        public byte getMainOrder() { 
            return 8;
        }
    
        public byte getSubOrder() { 
            return 41;
        }
    
        public int getSlotId() {
            return this.slotId;
        }
    
        public void setSlotId(int _slotId) {
            this.slotId = _slotId;
        }
    
        public long getRace() {
            return this.race;
        }
    
        public void setRace(long _race) {
            this.race = _race;
        }
    
        public int getLevel() {
            return this.level;
        }
    
        public void setLevel(int _level) {
            this.level = _level;
        }
    
        public bool getIsRandomRace() {
            return this.isRandomRace;
        }
    
        public void setIsRandomRace(bool _isRandomRace) {
            this.isRandomRace = _isRandomRace;
        }
    
        public int GetBufSize() {
            // 17 = 4 (slotId) + 8 (race) + 4 (level) + 1 (isRandomRace as one byte); the full
            // package adds 2, giving 19.
            int size = 17;
            return size;
        }
    
        public int GetFullPackBufSize() {
            int size = 19;
            return size;
        }
    
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            slotId = _buf.getInt();
            race = _buf.getLong();
            level = _buf.getInt();
            // Any nonzero byte decodes as true, so a byte of 2 or 255 still reads as true, while
            // PutUnzipBuf itself writes only 1 or 0.
            isRandomRace = (_buf.get() != 0);
        }
    
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            _buf.putInt(slotId);
            _buf.putLong(race);
            _buf.putInt(level);
            // Exactly one byte is written, which is why the flag counts as 1 in the size constant.
            _buf.put((byte)((isRandomRace) ? (1) : (0)));
        }
    
        public byte[] makeFullPackage() {
            int bufsize = this.GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufsize);
            buf.put((byte)8);
            buf.put((byte)41);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
    
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }
            _recBuf.put((byte)8);
            _recBuf.put((byte)41);
            PutUnzipBuf(_recBuf);
        }
    
        public byte[] makePackage() {
            int bufsize = this.GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufsize);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
    
        public void readPackage(byte[] _buf) {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }
    
        public void readPackage(PelneVia.ALProtocolBuf _buf) {
            ReadUnzipBuf(_buf);
        }
    }

    /// <summary>
    /// Message 8/42 carries a uid and an online flag, making a 9-byte body.
    /// </summary>
    public class ZALSALIO_008_042_OnMemberOnlineStateChanged : PelneVia._IALProtocolStructure {
        private long uid;
        private bool isOnline;
    
        public ZALSALIO_008_042_OnMemberOnlineStateChanged() {
            uid = 0;
            isOnline = false;
        }
    
        public byte getMainOrder() { 
            return 8;
        }
    
        public byte getSubOrder() { 
            return 42;
        }
    
        public long getUid() {
            return this.uid;
        }
    
        public void setUid(long _uid) {
            this.uid = _uid;
        }
    
        public bool getIsOnline() {
            return this.isOnline;
        }
    
        public void setIsOnline(bool _isOnline) {
            this.isOnline = _isOnline;
        }
    
        public int GetBufSize() {
            // 8 for the long uid plus 1 for the flag byte.
            int size = 9;
            return size;
        }
    
        public int GetFullPackBufSize() {
            int size = 11;
            return size;
        }
    
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            uid = _buf.getLong();
            // The flag byte follows the uid directly; reading it before the uid would take the
            // uid's first byte as the flag.
            isOnline = (_buf.get() != 0);
        }
    
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            _buf.putLong(uid);
            _buf.put((byte)((isOnline) ? (1) : (0)));
        }
    
        public byte[] makeFullPackage() {
            int bufsize = this.GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufsize);
            buf.put((byte)8);
            buf.put((byte)42);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
    
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }
            _recBuf.put((byte)8);
            _recBuf.put((byte)42);
            PutUnzipBuf(_recBuf);
        }
    
        public byte[] makePackage() {
            int bufsize = this.GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufsize);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
    
        public void readPackage(byte[] _buf) {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }
    
        public void readPackage(PelneVia.ALProtocolBuf _buf) {
            ReadUnzipBuf(_buf);
        }
    }

    /// <summary>
    /// Message 8/43 carries a uid, a player name string and an int reject type; the name sits
    /// between the two fixed fields, so rejectType's offset depends on the name's encoded length.
    /// </summary>
    public class ZALSALIO_008_043_OnOtherRejectJoinTeam : PelneVia._IALProtocolStructure {
        private long uid;
        private string playerName;
        private int rejectType;
    
        public ZALSALIO_008_043_OnOtherRejectJoinTeam() {
            uid = 0;
            // Starting from an empty string lets GetBufSize and PutUnzipBuf run on a default
            // instance before a name has been set.
            playerName = string.Empty;
            rejectType = 0;
        }
    
        public byte getMainOrder() { 
            return 8;
        }
    
        public byte getSubOrder() { 
            return 43;
        }
    
        public long getUid() {
            return this.uid;
        }
    
        public void setUid(long _uid) {
            this.uid = _uid;
        }
    
        public string getPlayerName() {
            return this.playerName;
        }
    
        public void setPlayerName(string _playerName) {
            this.playerName = _playerName;
        }
    
        public int getRejectType() {
            return this.rejectType;
        }
    
        public void setRejectType(int _rejectType) {
            this.rejectType = _rejectType;
        }
    
        public int GetBufSize() {
            // 12 covers the long uid and the int rejectType, and the name's encoded size is added:
            // if GetStringBufSize returns n, the body is 12 + n and the full package 14 + n.
            int size = 12;
            size = size + PelneVia.ALProtocolCommon.GetStringBufSize(this.playerName);
            return size;
        }
    
        public int GetFullPackBufSize() {
            int size = 14;
            size = size + PelneVia.ALProtocolCommon.GetStringBufSize(this.playerName);
            return size;
        }
    
        /// <summary>
        /// The string is read in the middle, so rejectType can only be located after getString has
        /// consumed the bytes putString wrote.
        /// </summary>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            uid = _buf.getLong();
            playerName = _buf.getString();
            rejectType = _buf.getInt();
        }
    
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            _buf.putLong(uid);
            _buf.putString(playerName);
            _buf.putInt(rejectType);
        }
    
        public byte[] makeFullPackage() {
            int bufsize = this.GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufsize);
            buf.put((byte)8);
            buf.put((byte)43);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
    
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }
            _recBuf.put((byte)8);
            _recBuf.put((byte)43);
            PutUnzipBuf(_recBuf);
        }
    
        public byte[] makePackage() {
            int bufsize = this.GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufsize);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
    
        public void readPackage(byte[] _buf) {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }
    
        public void readPackage(PelneVia.ALProtocolBuf _buf) {
            ReadUnzipBuf(_buf);
        }
    }

    /// <summary>
    /// Message 8/47 carries a single long room id, making 8 bytes of body and 10 with the header.
    /// </summary>
    public class ZALSALIO_008_047_OnJoinCustomRoomNeedPassword : PelneVia._IALProtocolStructure {
        private long roomId;
    
        public ZALSALIO_008_047_OnJoinCustomRoomNeedPassword() {
            roomId = 0;
        }
    
        public byte getMainOrder() { 
            return 8;
        }
    
        public byte getSubOrder() { 
            return 47;
        }
    
        public long getRoomId() {
            return this.roomId;
        }
    
        public void setRoomId(long _roomId) {
            this.roomId = _roomId;
        }
    
        public int GetBufSize() {
            int size = 8;
            return size;
        }
    
        public int GetFullPackBufSize() {
            int size = 10;
            return size;
        }
    
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            roomId = _buf.getLong();
        }
    
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            _buf.putLong(roomId);
        }
    
        /// <summary>
        /// The header bytes 8 and 47 are written as literals here and must match getMainOrder and
        /// getSubOrder.
        /// </summary>
        public byte[] makeFullPackage() {
            int bufsize = this.GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufsize);
            buf.put((byte)8);
            buf.put((byte)47);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
    
        /// <summary>
        /// Unlike the array version, nothing is allocated; the header and body go straight into the
        /// given buffer, and a null buffer is ignored rather than reported.
        /// </summary>
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }
            _recBuf.put((byte)8);
            _recBuf.put((byte)47);
            PutUnzipBuf(_recBuf);
        }
    
        public byte[] makePackage() {
            int bufsize = this.GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufsize);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
    
        /// <summary>
        /// Expects just the 8-byte body; given a full package, the room id would be built from the
        /// two header bytes plus the first six bytes of the real id.
        /// </summary>
        public void readPackage(byte[] _buf) {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }
    
        /// <summary>
        /// Reads from wherever the buffer currently stands, which suits a caller that has already
        /// consumed the two order bytes.
        /// </summary>
        public void readPackage(PelneVia.ALProtocolBuf _buf) {
            ReadUnzipBuf(_buf);
        }
    }
}
