/*
 * Holds one elite battle record and converts it to and from the ALProtocolBuf byte layout. The
 * layout is five numeric fields, then two camps each written as a 4-byte length followed by the
 * camp's own bytes, then a flag, an Int64, two Int32 values and a second flag. GetBufSize predicts
 * the encoded length so makePackage and makeFullPackage can allocate an exact buffer before
 * PutUnzipBuf writes into it. ReadUnzipBuf consumes the same fields in the same order and advances
 * the buffer's position as it goes.
 */
using System;
using PelneVia;

namespace ZALSALIO.p003_NormalOp 
{
    using Int8 = System.SByte;
    using UInt8 = System.Byte;
    using Int16 = System.Int16;
    using UInt16 =System.UInt16;
    using Int32 = System.Int32;
    using UInt32 = System.UInt32;
    using Int64 = System.Int64;
    using UInt64 = System.UInt64;


    public class ZALSALIO_EliteBattleRecordInfo : _IALProtocolStructure
    {
        private Int64    recordId ;
        private Int32    viewCount ;
        private Int64    endTimeSec ;
        private Int32    battleTimeMs ;
        private Int64    dungeonId ;
        /// <summary>
        /// Both camps are created in the constructor, so sizing and reading can call into them
        /// directly; the setters replace the held instance outright.
        /// </summary>
        private ZALSALIO_EliteBattleRecordCamp    campA;
        private ZALSALIO_EliteBattleRecordCamp    campB;
        private bool    isViewed ;
        private Int64    battleResVersion ;
        private Int32    roomType ;
        private Int32    voteNum ;
        private bool    isVoted ;

        /// <summary>
        /// Starts every scalar at zero or false and allocates empty camps, the state that
        /// ReadUnzipBuf then fills field by field.
        /// </summary>
        public ZALSALIO_EliteBattleRecordInfo()
        {
            recordId = 0L;
            viewCount = 0;
            endTimeSec = 0L;
            battleTimeMs = 0;
            dungeonId = 0L;
            campA = new ZALSALIO_EliteBattleRecordCamp();
            campB = new ZALSALIO_EliteBattleRecordCamp();
            isViewed = false;
            battleResVersion = 0L;
            roomType = 0;
            voteNum = 0;
            isVoted = false;
        }
        /// <summary>
        /// Both order bytes are 0 here; they only appear as the two leading bytes that
        /// makeFullPackage writes before the body.
        /// </summary>
        public byte getMainOrder()
        { return 0; }
        public byte getSubOrder()
        { return 0; }
        
        public Int64 getRecordId()
        { return recordId; }
        public void setRecordId( Int64 _recordId )
        { recordId = _recordId; }

        public Int32 getViewCount()
        { return viewCount; }
        public void setViewCount( Int32 _viewCount )
        { viewCount = _viewCount; }

        public Int64 getEndTimeSec()
        { return endTimeSec; }
        public void setEndTimeSec( Int64 _endTimeSec )
        { endTimeSec = _endTimeSec; }

        public Int32 getBattleTimeMs()
        { return battleTimeMs; }
        public void setBattleTimeMs( Int32 _battleTimeMs )
        { battleTimeMs = _battleTimeMs; }

        public Int64 getDungeonId()
        { return dungeonId; }
        public void setDungeonId( Int64 _dungeonId )
        { dungeonId = _dungeonId; }

        public ZALSALIO_EliteBattleRecordCamp getCampA()
        { return campA; }
        public void setCampA ( ZALSALIO_EliteBattleRecordCamp _campA )
        { campA = _campA; }

        public ZALSALIO_EliteBattleRecordCamp getCampB()
        { return campB; }
        public void setCampB ( ZALSALIO_EliteBattleRecordCamp _campB )
        { campB = _campB; }

        public bool getIsViewed()
        { return isViewed; }
        public void setIsViewed( bool _isViewed )
        { isViewed = _isViewed; }

        public Int64 getBattleResVersion()
        { return battleResVersion; }
        public void setBattleResVersion( Int64 _battleResVersion )
        { battleResVersion = _battleResVersion; }

        public Int32 getRoomType()
        { return roomType; }
        public void setRoomType( Int32 _roomType )
        { roomType = _roomType; }

        public Int32 getVoteNum()
        { return voteNum; }
        public void setVoteNum( Int32 _voteNum )
        { voteNum = _voteNum; }

        public bool getIsVoted()
        { return isVoted; }
        public void setIsVoted( bool _isVoted )
        { isVoted = _isVoted; }

        /// <summary>
        /// 50 is the fixed-width fields: four Int64 (32), four Int32 (16) and two one-byte flags
        /// (2). Each camp adds its 4-byte length prefix plus its own size, so camps of 10 and 20
        /// bytes give 50 + 14 + 24 = 88.
        /// </summary>
        public int GetBufSize()
        {
            Int32 allsize = 50;
            allsize += (4 + campA.GetBufSize());//campA
            allsize += (4 + campB.GetBufSize());//campB
            return allsize;
        }
        /// <summary>
        /// GetBufSize plus the two order bytes, which is the size makeFullPackage allocates.
        /// </summary>
        public int GetFullPackBufSize()
        {
            Int32 allsize = 52;
            allsize += (4 + campA.GetBufSize());//campA
            allsize += (4 + campB.GetBufSize());//campB
            return allsize;
        }
        //注意，buf读出，buf的位置会变化
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            // Fields must be read in exactly the order PutUnzipBuf writes them; swapping any two
            // would shift every later value.
            recordId = _buf.getLong();
            viewCount = _buf.getInt();
            endTimeSec = _buf.getLong();
            battleTimeMs = _buf.getInt();
            dungeonId = _buf.getLong();
            int subbuflen3 = (int)_buf.getInt();
            // The position right after the length prefix marks where the camp starts; jumping to
            // start plus length afterwards leaves the cursor at the end of the declared block even
            // if the camp's reader consumed fewer bytes.
            int curpos3 = _buf.getCurPos();
            campA.ReadUnzipBuf(_buf);
            _buf.setPosition(curpos3 + subbuflen3);
            int subbuflen4 = (int)_buf.getInt();
            int curpos4 = _buf.getCurPos();
            campB.ReadUnzipBuf(_buf);
            _buf.setPosition(curpos4 + subbuflen4);
            // A flag is one byte: 0 reads as false, any other value as true.
            isViewed = (_buf.get()==0) ? false : true;
            battleResVersion = _buf.getLong();
            roomType = _buf.getInt();
            voteNum = _buf.getInt();
            isVoted = (_buf.get()==0) ? false : true;
        }
        
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putLong(recordId);
            _buf.putInt(viewCount);
            _buf.putLong(endTimeSec);
            _buf.putInt(battleTimeMs);
            _buf.putLong(dungeonId);
            // The prefix comes from GetBufSize, so it has to equal the bytes the camp's
            // PutUnzipBuf actually writes, or the reader's setPosition jump lands off the field
            // boundary.
            _buf.putInt(campA.GetBufSize());
            campA.PutUnzipBuf(_buf);
            _buf.putInt(campB.GetBufSize());
            campB.PutUnzipBuf(_buf);
            _buf.put((byte)(isViewed ? 1:0));
            _buf.putLong(battleResVersion);
            _buf.putInt(roomType);
            _buf.putInt(voteNum);
            _buf.put((byte)(isVoted ? 1:0));
        }
        #region ALProtocol 共同接口定义
        /// <summary>
        /// Allocates GetBufSize() + 2 bytes, writes the main and sub order bytes, then the body,
        /// and returns the array from getBuf.
        /// </summary>
        public byte[] makeFullPackage()
        {
            int allSize = GetBufSize()+2;
            ALProtocolBuf protBuf = ALProtocolBuf.allocate(allSize);
            protBuf.put(getMainOrder());//MsgMainOrder
            protBuf.put(getSubOrder());//MsgSubOrder
            PutUnzipBuf(protBuf);
            return protBuf.getBuf();
        }
        /// <summary>
        /// Writes into a caller-supplied buffer instead of allocating; a null buffer makes it
        /// return without writing anything.
        /// </summary>
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (_recBuf==null) {return;}
            _recBuf.put(getMainOrder());//MsgMainOrder
            _recBuf.put(getSubOrder());//MsgSubOrder
            PutUnzipBuf(_recBuf);            
        }
        public byte[] makePackage()
        {
            int allSize = GetBufSize();
            ALProtocolBuf protBuf = ALProtocolBuf.allocate(allSize);
            PutUnzipBuf(protBuf);
            return protBuf.getBuf();
        }
        /// <summary>
        /// Wraps the array in a new ALProtocolBuf and decodes it, overwriting the scalars and
        /// reading into the camp objects already held.
        /// </summary>
        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf buf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }
        public void readPackage(ALProtocolBuf _buf)
        { ReadUnzipBuf(_buf); }
        #endregion
    }
}
