/*
 * Three more main-order-8 messages, with sub orders 44, 45 and 46, follow the same get/set,
 * PutUnzipBuf/ReadUnzipBuf and package-building pattern. Sub order 44 nests another structure: it
 * writes a uid, then the nested Common_VoiceSetting's size as an int, then the nested body, and on
 * reading it uses that length to move past the nested data. Sub order 45 places a string between
 * fixed fields and ends with two flag bytes. Sub order 46 is a fixed 9-byte uid-plus-flag body.
 * The order bytes written by makeFullPackage must agree with getMainOrder and getSubOrder.
 */
namespace ZALSALIO.p008_CustomGameOpt {

    /// <summary>
    /// Message 8/44 carries a uid and a nested voice setting; setVoiceSetting stores the caller's
    /// object itself, so a later ReadUnzipBuf fills that same object in place.
    /// </summary>
    public class ZALSALIO_008_044_OnVoiceSettingChgedCustoming : PelneVia._IALProtocolStructure {
        private long uid;
        private Common.Common_VoiceSetting voiceSetting;
    
        public ZALSALIO_008_044_OnVoiceSettingChgedCustoming() {
            uid = 0;
            // A nested object is created up front so ReadUnzipBuf has something to decode into;
            // reading fills this field in place rather than replacing it.
            voiceSetting = new Common.Common_VoiceSetting();
        }
    
        public byte getMainOrder() { 
            return 8;
        }
    
        public byte getSubOrder() { 
            return 44;
        }
    
        public long getUid() {
            return this.uid;
        }
    
        public void setUid(long _uid) {
            this.uid = _uid;
        }
    
        public Common.Common_VoiceSetting getVoiceSetting() {
            return this.voiceSetting;
        }
    
        public void setVoiceSetting(Common.Common_VoiceSetting _voiceSetting) {
            this.voiceSetting = _voiceSetting;
        }
    
        public int GetBufSize() {
            int size = 14;
            return size;
        }
    
        public int GetFullPackBufSize() {
            int size = 16;
            return size;
        }
    
        /// <summary>
        /// Decoding is length-bounded: after the nested setting reads what it needs, the position
        /// is forced to the start of the nested data plus the declared length, so the buffer ends
        /// up just past the nested section whatever the nested reader consumed.
        /// </summary>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            uid = _buf.getLong();
            // This length prefix is written by PutUnzipBuf from voiceSetting.GetBufSize().
            int length_8800226 = _buf.getInt();
            // This is the position of the first nested byte; decoding a body from offset 0, it is
            // 12 (8-byte uid plus 4-byte length), so a declared length of 6 puts the final
            // position at 18.
            int tmploclimitpos_2000_8800226 = _buf.getCurPos();
            voiceSetting.ReadUnzipBuf(_buf);
            // Moving to start + length also moves back if the nested reader went further, so the
            // declared length, not the nested reader, decides where this message ends.
            _buf.setPosition(tmploclimitpos_2000_8800226 + length_8800226);
        }
    
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            _buf.putLong(uid);
            // The prefix must be the nested body's exact byte count, since the reader uses it to
            // find the end of the section.
            _buf.putInt(voiceSetting.GetBufSize());
            voiceSetting.PutUnzipBuf(_buf);
        }
    
        public byte[] makeFullPackage() {
            int bufsize = this.GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufsize);
            buf.put((byte)8);
            buf.put((byte)44);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
    
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }
            _recBuf.put((byte)8);
            _recBuf.put((byte)44);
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
    /// Message 8/45 carries a room id, a minimum grade, a password string, a dungeon id and two
    /// flag bytes, in that order.
    /// </summary>
    public class ZALSALIO_008_045_OnCustomRoomSettingUpdated : PelneVia._IALProtocolStructure {
        private long roomId;
        private int minGrade;
        private string password;
        private long dungeonId;
        private bool isCanOb;
        private bool isEquite;
    
        public ZALSALIO_008_045_OnCustomRoomSettingUpdated() {
            roomId = 0;
            minGrade = 0;
            // The password starts empty rather than unset, so a default instance can be sized and
            // written.
            password = string.Empty;
            dungeonId = 0;
            isCanOb = false;
            isEquite = false;
        }
    
        public byte getMainOrder() { 
            return 8;
        }
    
        public byte getSubOrder() { 
            return 45;
        }
    
        public long getRoomId() {
            return this.roomId;
        }
    
        public void setRoomId(long _roomId) {
            this.roomId = _roomId;
        }
    
        public int getMinGrade() {
            return this.minGrade;
        }
    
        public void setMinGrade(int _minGrade) {
            this.minGrade = _minGrade;
        }
    
        public string getPassword() {
            return this.password;
        }
    
        public void setPassword(string _password) {
            this.password = _password;
        }
    
        public long getDungeonId() {
            return this.dungeonId;
        }
    
        public void setDungeonId(long _dungeonId) {
            this.dungeonId = _dungeonId;
        }
    
        public bool getIsCanOb() {
            return this.isCanOb;
        }
    
        public void setIsCanOb(bool _isCanOb) {
            this.isCanOb = _isCanOb;
        }
    
        public bool getIsEquite() {
            return this.isEquite;
        }
    
        public void setIsEquite(bool _isEquite) {
            this.isEquite = _isEquite;
        }
    
        public int GetBufSize() {
            // 22 = 8 (roomId) + 4 (minGrade) + 8 (dungeonId) + 1 + 1 (the two flags), with the
            // password's encoded size added; the full size is 24 plus that.
            int size = 22;
            size = size + PelneVia.ALProtocolCommon.GetStringBufSize(this.password);
            return size;
        }
    
        public int GetFullPackBufSize() {
            int size = 24;
            size = size + PelneVia.ALProtocolCommon.GetStringBufSize(this.password);
            return size;
        }
    
        /// <summary>
        /// The password sits between minGrade and dungeonId, so dungeonId and both flags can be
        /// located only after getString consumes the string bytes.
        /// </summary>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            roomId = _buf.getLong();
            minGrade = _buf.getInt();
            password = _buf.getString();
            dungeonId = _buf.getLong();
            // isCanOb is the first flag byte and isEquite the second; each nonzero byte becomes
            // true.
            isCanOb = (_buf.get() != 0);
            isEquite = (_buf.get() != 0);
        }
    
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            _buf.putLong(roomId);
            _buf.putInt(minGrade);
            _buf.putString(password);
            _buf.putLong(dungeonId);
            _buf.put((byte)((isCanOb) ? (1) : (0)));
            _buf.put((byte)((isEquite) ? (1) : (0)));
        }
    
        public byte[] makeFullPackage() {
            int bufsize = this.GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufsize);
            buf.put((byte)8);
            buf.put((byte)45);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
    
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }
            _recBuf.put((byte)8);
            _recBuf.put((byte)45);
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
    /// Message 8/46 carries a uid and an editing flag, in the same 9-byte layout as 8/42 but under
    /// a distinct sub order.
    /// </summary>
    public class ZALSALIO_008_046_OnOtherCustomMemberEditStateChged : PelneVia._IALProtocolStructure {
        private long uid;
        private bool isEditing;
    
        public ZALSALIO_008_046_OnOtherCustomMemberEditStateChged() {
            uid = 0;
            isEditing = false;
        }
    
        public byte getMainOrder() { 
            return 8;
        }
    
        public byte getSubOrder() { 
            return 46;
        }
    
        public long getUid() {
            return this.uid;
        }
    
        public void setUid(long _uid) {
            this.uid = _uid;
        }
    
        public bool getIsEditing() {
            return this.isEditing;
        }
    
        public void setIsEditing(bool _isEditing) {
            this.isEditing = _isEditing;
        }
    
        public int GetBufSize() {
            int size = 9;
            return size;
        }
    
        public int GetFullPackBufSize() {
            int size = 11;
            return size;
        }
    
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            uid = _buf.getLong();
            // The flag is read last, matching PutUnzipBuf; any nonzero byte is true.
            isEditing = (_buf.get() != 0);
        }
    
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            _buf.putLong(uid);
            _buf.put((byte)((isEditing) ? (1) : (0)));
        }
    
        /// <summary>
        /// Allocates 11 bytes: order bytes 8 and 46, then the 9-byte body.
        /// </summary>
        public byte[] makeFullPackage() {
            int bufsize = this.GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufsize);
            buf.put((byte)8);
            buf.put((byte)46);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
    
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }
            _recBuf.put((byte)8);
            _recBuf.put((byte)46);
            PutUnzipBuf(_recBuf);
        }
    
        public byte[] makePackage() {
            int bufsize = this.GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufsize);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
    
        /// <summary>
        /// The array must start at the uid; a full package needs its two order bytes consumed
        /// first, for example by reading them off a buffer and calling the buffer overload.
        /// </summary>
        public void readPackage(byte[] _buf) {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }
    
        public void readPackage(PelneVia.ALProtocolBuf _buf) {
            ReadUnzipBuf(_buf);
        }
    }
}
