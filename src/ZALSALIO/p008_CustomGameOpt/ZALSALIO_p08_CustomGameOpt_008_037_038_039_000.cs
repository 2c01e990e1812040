/*
 * Each class below is one message identified by main order 8 and its own sub order (37, 38 or 39),
 * holding a few fields that callers fill through setters and read through getters. PutUnzipBuf
 * writes the fields into a PelneVia.ALProtocolBuf in declaration order, and ReadUnzipBuf reads
 * them back in that same order, so the two must change together. makeFullPackage puts the two
 * order bytes ahead of the body, while makePackage writes the body alone. GetBufSize and
 * GetFullPackBufSize give the byte counts used to size those buffers. The classes share no state;
 * each instance holds its own field values.
 */
namespace ZALSALIO.p008_CustomGameOpt {

    /// <summary>
    /// Message 8/37 carries two longs, a name string, another long and an int, serialized in
    /// exactly that order; the string is the only field whose encoded size varies.
    /// </summary>
    public class ZALSALIO_008_037_OnCustomGameInvited : PelneVia._IALProtocolStructure {
        private long inviteSerialize;
        private long roomId;
        private string inviterName;
        private long dungeonId;
        private int maxPlayerNum;
    
        public ZALSALIO_008_037_OnCustomGameInvited() {
            // Zero and empty-string defaults give a new instance a full set of values, so it can
            // be sized and written before any setter is called.
            inviteSerialize = 0;
            roomId = 0;
            inviterName = string.Empty;
            dungeonId = 0;
            maxPlayerNum = 0;
        }
    
        /// <summary>
        /// The main and sub order pair identifies this message; makeFullPackage writes these same
        /// two values as literal bytes, so a change here must be made there as well.
        /// </summary>
        public byte getMainOrder() { 
            return 8;
        }
    
        public byte getSubOrder() { 
            return 37;
        }
    
        public long getInviteSerialize() {
            return this.inviteSerialize;
        }
    
        public void setInviteSerialize(long _inviteSerialize) {
            this.inviteSerialize = _inviteSerialize;
        }
    
        public long getRoomId() {
            return this.roomId;
        }
    
        public void setRoomId(long _roomId) {
            this.roomId = _roomId;
        }
    
        public string getInviterName() {
            return this.inviterName;
        }
    
        public void setInviterName(string _inviterName) {
            this.inviterName = _inviterName;
        }
    
        public long getDungeonId() {
            return this.dungeonId;
        }
    
        public void setDungeonId(long _dungeonId) {
            this.dungeonId = _dungeonId;
        }
    
        public int getMaxPlayerNum() {
            return this.maxPlayerNum;
        }
    
        public void setMaxPlayerNum(int _maxPlayerNum) {
            this.maxPlayerNum = _maxPlayerNum;
        }
    
        /// <summary>
        /// This is the body size without the header: the constant 28 matches three 8-byte longs
        /// plus a 4-byte int, and the name's encoded size is added on top, so the result grows with
        /// inviterName.
        /// </summary>
        public int GetBufSize() {
            int size = 28;
            size = size + PelneVia.ALProtocolCommon.GetStringBufSize(this.inviterName);
            return size;
        }
    
        /// <summary>
        /// This is GetBufSize plus 2 for the main and sub order bytes; a body of 28 plus the name's
        /// size becomes 30 plus that size.
        /// </summary>
        public int GetFullPackBufSize() {
            int size = 30;
            size = size + PelneVia.ALProtocolCommon.GetStringBufSize(this.inviterName);
            return size;
        }
    
        /// <summary>
        /// Fields are read in the exact sequence PutUnzipBuf writes them; each read starts where
        /// the previous one stopped, so reordering would misread every later field.
        /// </summary>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            inviteSerialize = _buf.getLong();
            roomId = _buf.getLong();
            inviterName = _buf.getString();
            dungeonId = _buf.getLong();
            maxPlayerNum = _buf.getInt();
        }
    
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            _buf.putLong(inviteSerialize);
            _buf.putLong(roomId);
            _buf.putString(inviterName);
            _buf.putLong(dungeonId);
            _buf.putInt(maxPlayerNum);
        }
    
        /// <summary>
        /// Builds a standalone array of two header bytes followed by the body. The allocation is
        /// GetBufSize() + 2, the same value as GetFullPackBufSize, so the size methods must stay in
        /// step with PutUnzipBuf.
        /// </summary>
        public byte[] makeFullPackage() {
            int bufsize = this.GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufsize);
            buf.put((byte)8);
            buf.put((byte)37);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
    
        /// <summary>
        /// Appends header and body to a caller-owned buffer instead of allocating; a null buffer
        /// makes this a silent no-op.
        /// </summary>
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }
            _recBuf.put((byte)8);
            _recBuf.put((byte)37);
            PutUnzipBuf(_recBuf);
        }
    
        /// <summary>
        /// Writes the body only, with no order bytes, sized by GetBufSize alone.
        /// </summary>
        public byte[] makePackage() {
            int bufsize = this.GetBufSize();
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufsize);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
    
        /// <summary>
        /// Wraps the array and decodes straight into the fields without skipping any header, so the
        /// array must hold the body only; passing the output of makeFullPackage would read its two
        /// order bytes as part of the first field.
        /// </summary>
        public void readPackage(byte[] _buf) {
            PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }
    
        /// <summary>
        /// Decodes from the buffer's current position, which lets a caller read the order bytes
        /// first and then hand over the same buffer.
        /// </summary>
        public void readPackage(PelneVia.ALProtocolBuf _buf) {
            ReadUnzipBuf(_buf);
        }
    }

    /// <summary>
    /// Message 8/38 carries two int slot values and has a fixed size: 8 bytes of body, and 10 with
    /// the header.
    /// </summary>
    public class ZALSALIO_008_038_OnSlotMemberExchanged : PelneVia._IALProtocolStructure {
        private int slotId1;
        private int slotId2;
    
        public ZALSALIO_008_038_OnSlotMemberExchanged() {
            slotId1 = 0;
            slotId2 = 0;
        }
    
        public byte getMainOrder() { 
            return 8;
        }
    
        public byte getSubOrder() { 
            return 38;
        }
    
        public int getSlotId1() {
            return this.slotId1;
        }
    
        public void setSlotId1(int _slotId1) {
            this.slotId1 = _slotId1;
        }
    
        public int getSlotId2() {
            return this.slotId2;
        }
    
        public void setSlotId2(int _slotId2) {
            this.slotId2 = _slotId2;
        }
    
        public int GetBufSize() {
            int size = 8;
            return size;
        }
    
        public int GetFullPackBufSize() {
            int size = 10;
            return size;
        }
    
        /// <summary>
        /// slotId1 is read before slotId2, matching PutUnzipBuf; the two ints look alike in the
        /// stream, so swapping the reads would silently swap the values.
        /// </summary>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            slotId1 = _buf.getInt();
            slotId2 = _buf.getInt();
        }
    
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            _buf.putInt(slotId1);
            _buf.putInt(slotId2);
        }
    
        public byte[] makeFullPackage() {
            int bufsize = this.GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufsize);
            buf.put((byte)8);
            buf.put((byte)38);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
    
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }
            _recBuf.put((byte)8);
            _recBuf.put((byte)38);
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
    /// Message 8/39 carries an int followed by two longs, all fixed-width.
    /// </summary>
    public class ZALSALIO_008_039_OnExchangeSessionBegin : PelneVia._IALProtocolStructure {
        private int timeOutSec;
        private long srcUid;
        private long targetUid;
    
        public ZALSALIO_008_039_OnExchangeSessionBegin() {
            timeOutSec = 0;
            srcUid = 0;
            targetUid = 0;
        }
    
        public byte getMainOrder() { 
            return 8;
        }
    
        public byte getSubOrder() { 
            return 39;
        }
    
        public int getTimeOutSec() {
            return this.timeOutSec;
        }
    
        public void setTimeOutSec(int _timeOutSec) {
            this.timeOutSec = _timeOutSec;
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
            // 20 is one 4-byte int plus two 8-byte longs; with no strings, the size never varies.
            int size = 20;
            return size;
        }
    
        public int GetFullPackBufSize() {
            int size = 22;
            return size;
        }
    
        /// <summary>
        /// timeOutSec comes first as an int, then srcUid and targetUid as longs; PutUnzipBuf uses
        /// the same int/long/long order.
        /// </summary>
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            timeOutSec = _buf.getInt();
            srcUid = _buf.getLong();
            targetUid = _buf.getLong();
        }
    
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
            _buf.putInt(timeOutSec);
            _buf.putLong(srcUid);
            _buf.putLong(targetUid);
        }
    
        public byte[] makeFullPackage() {
            int bufsize = this.GetBufSize() + 2;
            PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufsize);
            buf.put((byte)8);
            buf.put((byte)39);
            PutUnzipBuf(buf);
            return buf.getBuf();
        }
    
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf) {
            if (_recBuf == null) {
                return;
            }
            _recBuf.put((byte)8);
            _recBuf.put((byte)39);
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
}
