/*
 * Holds a custom room's state for message 8/6: error code, room and dungeon ids, password, minimum
 * grade, match type, two flags and a list of room slots. PutUnzipBuf and ReadUnzipBuf walk the
 * fields in one fixed order, and GetBufSize mirrors that order to size the buffer, so all three
 * must change together. Each slot is written behind a 4-byte length prefix taken from its own
 * GetBufSize. The reader uses that prefix to jump to the next slot by offset rather than relying
 * on the slot decoder to stop exactly at its end. makeFullPackage adds the order bytes 8 and 6 in
 * front, and makePackage emits the body alone.
 */
using UnityEngine;

using PelneVia;
using System.Collections.Generic;

using Common;

namespace ZALSALIO.p008_CustomGameOpt
{
    public class ZALSALIO_008_006_RetQueryCustomTeamInfo : PelneVia._IALProtocolStructure
    {
        private int errorCode;
        private long roomId;
        private long dungeonId;
        private string password;
        private int minGrade;
        private int matchType;
        private bool isCanOb;
        /// <summary>
        /// Starts empty, and ReadUnzipBuf and addSlotList only append to it. getSlotList hands out
        /// this same list, so edits made through it change what is serialized next.
        /// </summary>
        private List<Common.ZALSALIO_CustomRoomSlot> slotList;
        private bool isEquite;
    
        public ZALSALIO_008_006_RetQueryCustomTeamInfo()
        {
            this.errorCode = 0;
            this.roomId = 0;
            this.dungeonId = 0;
            this.password = string.Empty;
            this.minGrade = 0;
            this.matchType = 0;
            this.isCanOb = false;
            this.slotList = new List<Common.ZALSALIO_CustomRoomSlot>();
            this.isEquite = false;
        }
    
        public byte getMainOrder()
        {
            return 8;
        }
    
        public byte getSubOrder()
        {
            return 6;
        }
    
        // Getter and Setter
        public int getErrorCode()
        {
            return this.errorCode;
        }
    
        public void setErrorCode(int _errorCode)
        {
            this.errorCode = _errorCode;
        }
    
        public long getRoomId()
        {
            return this.roomId;
        }
    
        public void setRoomId(long _roomId)
        {
            this.roomId = _roomId;
        }
    
        public long getDungeonId()
        {
            return this.dungeonId;
        }
    
        public void setDungeonId(long _dungeonId)
        {
            this.dungeonId = _dungeonId;
        }
    
        public string getPassword()
        {
            return this.password;
        }
    
        public void setPassword(string _password)
        {
            this.password = _password;
        }
    
        public int getMinGrade()
        {
            return this.minGrade;
        }
    
        public void setMinGrade(int _minGrade)
        {
            this.minGrade = _minGrade;
        }
    
        public int getMatchType()
        {
            return this.matchType;
        }
    
        public void setMatchType(int _matchType)
        {
            this.matchType = _matchType;
        }
    
        public bool getIsCanOb()
        {
            return this.isCanOb;
        }
    
        public void setIsCanOb(bool _isCanOb)
        {
            this.isCanOb = _isCanOb;
        }
    
        public List<Common.ZALSALIO_CustomRoomSlot> getSlotList()
        {
            return this.slotList;
        }
    
        public void addSlotList(Common.ZALSALIO_CustomRoomSlot _slotList)
        {
            this.slotList.Add(_slotList);
        }
    
        public bool getIsEquite()
        {
            return this.isEquite;
        }
    
        public void setIsEquite(bool _isEquite)
        {
            this.isEquite = _isEquite;
        }
    
        /// <summary>
        /// Sums the fixed field widths, the password's encoded size and, for each slot, its 4-byte
        /// prefix plus its body. Example: with two slots whose GetBufSize is 10 each, the fixed
        /// fields give 32 and the slots give 2 × (4 + 10) = 28, so the result is 60 plus the
        /// password's size.
        /// </summary>
        public int GetBufSize()
        {
            int pack_size = 0;
            pack_size += 4;    // this.errorCode
            pack_size += 8;    // this.roomId
            pack_size += 8;    // this.dungeonId
            pack_size += ALProtocolCommon.GetStringBufSize(this.password);    // this.password
            pack_size += 4;    // this.minGrade
            pack_size += 4;    // this.matchType
            pack_size += 1;    // this.isCanOb
            pack_size += 2;        // slotList size
            for (int slotListCnt = 0; slotListCnt < this.slotList.Count; ++slotListCnt)
            {
                pack_size += 4;    // slotList[ slotListCnt ] 
                pack_size += this.slotList[slotListCnt].GetBufSize();
            }
            pack_size += 1;    // this.isEquite
            return pack_size;
        }
    
        /// <summary>
        /// Same sum as GetBufSize plus 2 for the order bytes. The two bodies must stay identical,
        /// or this value and the size makeFullPackage allocates disagree.
        /// </summary>
        public int GetFullPackBufSize()
        {
            int pack_size = 0;
            pack_size += 2; // 包头( -2 字节) + 包尾 (+ 2 字节)
            pack_size += 4;    // this.errorCode
            pack_size += 8;    // this.roomId
            pack_size += 8;    // this.dungeonId
            pack_size += ALProtocolCommon.GetStringBufSize(this.password);    // this.password
            pack_size += 4;    // this.minGrade
            pack_size += 4;    // this.matchType
            pack_size += 1;    // this.isCanOb
            pack_size += 2;        // slotList size
            for (int slotListCnt = 0; slotListCnt < this.slotList.Count; ++slotListCnt)
            {
                pack_size += 4;    // slotList[ slotListCnt ] 
                pack_size += this.slotList[slotListCnt].GetBufSize();
            }
            pack_size += 1;    // this.isEquite
            return pack_size;
        }
    
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            this.errorCode = _buf.getInt();
            this.roomId = _buf.getLong();
            this.dungeonId = _buf.getLong();
            this.password = _buf.getString();
            this.minGrade = _buf.getInt();
            this.matchType = _buf.getInt();
            // Any nonzero byte decodes as true.
            this.isCanOb = (_buf.get() != 0);
            // The count is a signed 16-bit value, so a negative count makes the loop run zero
            // times and leaves the list unchanged.
            System.Int16 buf_slotListSize = _buf.getShort();
            for (int slotListCnt = 0; slotListCnt < buf_slotListSize; ++slotListCnt)
            {
                ZALSALIO_CustomRoomSlot temp_slotList = new ZALSALIO_CustomRoomSlot();
                {
                    // Reads the slot's byte length, remembers where its body starts, and after
                    // decoding jumps to start + length. Bytes the slot decoder leaves unread are
                    // therefore skipped, and the next slot begins at the right offset. For
                    // example, a prefix of 10 with the body starting at 44 leaves the cursor at
                    // 54, whatever the slot consumed.
                    int tempPosLimit = _buf.getInt();
                    int tempPos = _buf.getCurPos();
                    temp_slotList.ReadUnzipBuf(_buf);
                    _buf.setPosition(tempPos + tempPosLimit);
                }
                // Decoded slots are appended after any entries already in the list.
                this.slotList.Add(temp_slotList);
            }
            this.isEquite = (_buf.get() != 0);
        }
    
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(this.errorCode);
            _buf.putLong(this.roomId);
            _buf.putLong(this.dungeonId);
            _buf.putString(this.password);
            _buf.putInt(this.minGrade);
            _buf.putInt(this.matchType);
            // Flags go out as one byte, 1 or 0.
            _buf.put(this.isCanOb ? (System.Byte)1 : (System.Byte)0);
            // The count is cast to Int16, so the list must hold no more than 32767 slots to
            // round-trip.
            _buf.putShort((System.Int16)this.slotList.Count);
            for (int slotListCnt = 0; slotListCnt < this.slotList.Count; ++slotListCnt)
            {
                // The prefix comes from the slot's GetBufSize and must equal what its PutUnzipBuf
                // writes, because the reader relies on it to find the next slot.
                _buf.putInt(this.slotList[slotListCnt].GetBufSize());
                this.slotList[slotListCnt].PutUnzipBuf(_buf);
            }
            _buf.put(this.isEquite ? (System.Byte)1 : (System.Byte)0);
        }
    
        public byte[] makeFullPackage()
        {
            // Reserves room for the two order bytes, 8 and 6, on top of the body size.
            int pack_size = this.GetBufSize() + 2;
            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_size);
            _buf.put((System.Byte)8);
            _buf.put((System.Byte)6);
            this.PutUnzipBuf(_buf);
            return _buf.getBuf();
        }
    
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer is ignored silently.
            if (_recBuf == null)
            {
                return;
            }
            _recBuf.put((System.Byte)8);
            _recBuf.put((System.Byte)6);
            this.PutUnzipBuf(_recBuf);
        }
        public byte[] makePackage()
        {
            int pack_size = this.GetBufSize();
            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_size);
            this.PutUnzipBuf(_buf);
            return _buf.getBuf();
        }
    
        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf _recBuf = new ALProtocolBuf(_buf);
            this.ReadUnzipBuf(_recBuf);
        }
    
        public void readPackage(ALProtocolBuf _buf)
        {
            this.ReadUnzipBuf(_buf);
        }
    };
}
