/*
 * Holds one normal battle record and serializes it through ALProtocolBuf. The layout is seven
 * fixed-width fields, a counted list of ZALSALIO_NormalBattleRecordCamp blocks each behind a
 * 4-byte length, an Int64 and a one-byte flag. Each camp carries its own player list, so sizing
 * and writing recurse through camps into players and their lineups. GetBufSize drives the
 * allocation in the make methods, PutUnzipBuf writes, and ReadUnzipBuf reads the same sequence
 * back while moving the buffer position forward.
 */
using System;
using System.Collections.Generic;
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


    public class ZALSALIO_NormalBattleRecordInfo : _IALProtocolStructure
    {
        private Int64    recordId ;
        private Int32    roomType ;
        /// <summary>
        /// Carried as given; nothing here derives it from the players inside camps.
        /// </summary>
        private Int32    playerNum ;
        private Int64    endTimeSec ;
        private Int32    battleTimeMs ;
        private Int64    dungeonId ;
        /// <summary>
        /// A plain Int32 that nothing here checks against camps.Count.
        /// </summary>
        private Int32    winCampIndex ;
        /// <summary>
        /// Appended to by addCamps and by ReadUnzipBuf, never cleared, and kept in wire order.
        /// </summary>
        private System.Collections.Generic.List<ZALSALIO_NormalBattleRecordCamp>    camps;
        private Int64    battleResVersion ;
        private bool    isOb ;

        public ZALSALIO_NormalBattleRecordInfo()
        {
            recordId = 0L;
            roomType = 0;
            playerNum = 0;
            endTimeSec = 0L;
            battleTimeMs = 0;
            dungeonId = 0L;
            winCampIndex = 0;
            camps = new System.Collections.Generic.List<ZALSALIO_NormalBattleRecordCamp>();
            battleResVersion = 0L;
            isOb = false;
        }
        public byte getMainOrder()
        { return 0; }
        public byte getSubOrder()
        { return 0; }
        
        public Int64 getRecordId()
        { return recordId; }
        public void setRecordId( Int64 _recordId )
        { recordId = _recordId; }

        public Int32 getRoomType()
        { return roomType; }
        public void setRoomType( Int32 _roomType )
        { roomType = _roomType; }

        public Int32 getPlayerNum()
        { return playerNum; }
        public void setPlayerNum( Int32 _playerNum )
        { playerNum = _playerNum; }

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

        public Int32 getWinCampIndex()
        { return winCampIndex; }
        public void setWinCampIndex( Int32 _winCampIndex )
        { winCampIndex = _winCampIndex; }

        public System.Collections.Generic.List<ZALSALIO_NormalBattleRecordCamp> getCamps()
        { return camps; }
        public void addCamps( ZALSALIO_NormalBattleRecordCamp _camps )
        { camps.Add(_camps); }

        public Int64 getBattleResVersion()
        { return battleResVersion; }
        public void setBattleResVersion( Int64 _battleResVersion )
        { battleResVersion = _battleResVersion; }

        public bool getIsOb()
        { return isOb; }
        public void setIsOb( bool _isOb )
        { isOb = _isOb; }

        public int GetBufSize()
        {
            // 49 is the fixed-width fields: four Int64 (32), four Int32 (16) and the isOb byte
            // (1). The count adds 2 and each camp 4 plus its size, so one 234-byte camp gives 49 +
            // 2 + 238 = 289.
            Int32 allsize = 49;
            allsize += sizeof(Int16); //vector2
            for (int j = 0; j < camps.Count; j++)
            { allsize += (4 + camps[j].GetBufSize()); }//camps
            return allsize;
        }
        public int GetFullPackBufSize()
        {
            // 51 is the 49 fixed bytes plus the two order bytes.
            Int32 allsize = 51;
            allsize += sizeof(Int16); //vector2
            for (int j = 0; j < camps.Count; j++)
            { allsize += (4 + camps[j].GetBufSize()); }//camps
            return allsize;
        }
        //注意，buf读出，buf的位置会变化
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            // The order must mirror PutUnzipBuf. The camp list sits between winCampIndex and
            // battleResVersion, so the two trailing fields are found only after every camp block
            // has been skipped.
            recordId = _buf.getLong();
            roomType = _buf.getInt();
            playerNum = _buf.getInt();
            endTimeSec = _buf.getLong();
            battleTimeMs = _buf.getInt();
            dungeonId = _buf.getLong();
            winCampIndex = _buf.getInt();
            // A count of zero or below leaves camps untouched and goes straight to
            // battleResVersion; decoded camps are appended after any already in the list.
            Int16 num8 = _buf.getShort();
            for (int j = 0; j < num8; j++)
            {
                ZALSALIO_NormalBattleRecordCamp temp_struct = new ZALSALIO_NormalBattleRecordCamp();
                int subbuflen14 = (int)_buf.getInt();
                int curpos14 = _buf.getCurPos();
                temp_struct.ReadUnzipBuf(_buf); //camp
                // Landing at the declared end of each camp keeps the next prefix, or
                // battleResVersion after the last camp, aligned.
                _buf.setPosition(curpos14 + subbuflen14);
                camps.Add(temp_struct);
            }
            battleResVersion = _buf.getLong();
            // One byte: 0 is false, anything else true.
            isOb = (_buf.get()==0) ? false : true;
        }
        
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putLong(recordId);
            _buf.putInt(roomType);
            _buf.putInt(playerNum);
            _buf.putLong(endTimeSec);
            _buf.putInt(battleTimeMs);
            _buf.putLong(dungeonId);
            _buf.putInt(winCampIndex);
            //camps
            _buf.putShort((Int16)(camps.Count));
            for (int j = 0; j < camps.Count; j++)
            {
                // The camp's GetBufSize becomes its prefix, so it must equal what the camp's
                // PutUnzipBuf writes.
                _buf.putInt(camps[j].GetBufSize());
                camps[j].PutUnzipBuf(_buf); //camp
            }
            _buf.putLong(battleResVersion);
            _buf.put((byte)(isOb ? 1:0));
        }
        #region ALProtocol 共同接口定义
        public byte[] makeFullPackage()
        {
            // Allocates GetBufSize() + 2 and writes the two order bytes before the body.
            int allSize = GetBufSize()+2;
            ALProtocolBuf protBuf = ALProtocolBuf.allocate(allSize);
            protBuf.put(getMainOrder());//MsgMainOrder
            protBuf.put(getSubOrder());//MsgSubOrder
            PutUnzipBuf(protBuf);
            return protBuf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer returns without writing.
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
