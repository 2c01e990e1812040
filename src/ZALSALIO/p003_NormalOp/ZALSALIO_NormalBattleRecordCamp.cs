/*
 * Encodes one camp of a normal battle record: an Int32 score followed by a list of players. The
 * list goes out as a two-byte count and then, per player, a 4-byte length and the player's own
 * bytes. GetBufSize, PutUnzipBuf and ReadUnzipBuf all walk the players in list order, so that
 * order is the wire order.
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


    public class ZALSALIO_NormalBattleRecordCamp : _IALProtocolStructure
    {
        private Int32    score ;
        /// <summary>
        /// Players are only appended here; nothing removes or reorders them.
        /// </summary>
        private System.Collections.Generic.List<ZALSALIO_NormalBattleRecordPlayerInfo>    players;

        public ZALSALIO_NormalBattleRecordCamp()
        {
            score = 0;
            players = new System.Collections.Generic.List<ZALSALIO_NormalBattleRecordPlayerInfo>();
        }
        public byte getMainOrder()
        { return 0; }
        public byte getSubOrder()
        { return 0; }
        
        public Int32 getScore()
        { return score; }
        public void setScore( Int32 _score )
        { score = _score; }

        public System.Collections.Generic.List<ZALSALIO_NormalBattleRecordPlayerInfo> getPlayers()
        { return players; }
        public void addPlayers( ZALSALIO_NormalBattleRecordPlayerInfo _players )
        { players.Add(_players); }

        public int GetBufSize()
        {
            // 4 bytes for the score, 2 for the count, then 4 plus each player's size: players of
            // 100 and 120 bytes give 4 + 2 + 104 + 124 = 234.
            Int32 allsize = 4;
            allsize += sizeof(Int16); //vector2
            for (int j = 0; j < players.Count; j++)
            { allsize += (4 + players[j].GetBufSize()); }//players
            return allsize;
        }
        public int GetFullPackBufSize()
        {
            // The 6 is the 4-byte score plus the two order bytes.
            Int32 allsize = 6;
            allsize += sizeof(Int16); //vector2
            for (int j = 0; j < players.Count; j++)
            { allsize += (4 + players[j].GetBufSize()); }//players
            return allsize;
        }
        //注意，buf读出，buf的位置会变化
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            score = _buf.getInt();
            // A count of zero or less skips the loop and leaves the list as it was.
            Int16 num1 = _buf.getShort();
            for (int j = 0; j < num1; j++)
            {
                // Each player is decoded into a fresh object and appended, so reading into a camp
                // that already holds players adds to them rather than replacing them.
                ZALSALIO_NormalBattleRecordPlayerInfo temp_struct = new ZALSALIO_NormalBattleRecordPlayerInfo();
                int subbuflen3 = (int)_buf.getInt();
                int curpos3 = _buf.getCurPos();
                temp_struct.ReadUnzipBuf(_buf);
                // Jumping to the declared end keeps the next player's prefix aligned.
                _buf.setPosition(curpos3 + subbuflen3);
                players.Add(temp_struct);
            }
        }
        
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(score);
            //players
            _buf.putShort((Int16)(players.Count));
            // Each prefix is computed by the player's GetBufSize before it writes, and
            // ReadUnzipBuf uses that same length to jump past the player.
            for (int j = 0; j < players.Count; j++)
            {
                _buf.putInt(players[j].GetBufSize());
                players[j].PutUnzipBuf(_buf);
            }
        }
        #region ALProtocol 共同接口定义
        public byte[] makeFullPackage()
        {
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
