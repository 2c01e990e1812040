/*
 * Encodes and decodes one player of a normal battle record through ALProtocolBuf. The fields are
 * two Int64 values, a one-byte flag, the name string, two Int32 and one Int64 score, a
 * Common_Lineup behind a 4-byte length, and a final Int64. GetBufSize adds the fixed 41 bytes to
 * the name's encoded size and the lineup block, so the camp holding this player can write an exact
 * length prefix. The layout matches the elite player entry except for the isRobot byte after icon.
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


    public class ZALSALIO_NormalBattleRecordPlayerInfo : _IALProtocolStructure
    {
        private Int64    uid ;
        private Int64    icon ;
        /// <summary>
        /// Written as one byte, directly after icon and before the name.
        /// </summary>
        private bool    isRobot ;
        private string    playerName;
        private Int32    grade ;
        private Int32    starHonor ;
        private Int64    legendScore ;
        private Common.Common_Lineup    lineup;
        private Int64    iconBgk ;

        public ZALSALIO_NormalBattleRecordPlayerInfo()
        {
            uid = 0L;
            icon = 0L;
            isRobot = false;
            playerName = string.Empty;
            grade = 0;
            starHonor = 0;
            legendScore = 0L;
            lineup = new Common.Common_Lineup();
            iconBgk = 0L;
        }
        public byte getMainOrder()
        { return 0; }
        public byte getSubOrder()
        { return 0; }
        
        public Int64 getUid()
        { return uid; }
        public void setUid( Int64 _uid )
        { uid = _uid; }

        public Int64 getIcon()
        { return icon; }
        public void setIcon( Int64 _icon )
        { icon = _icon; }

        public bool getIsRobot()
        { return isRobot; }
        public void setIsRobot( bool _isRobot )
        { isRobot = _isRobot; }

        public string getPlayerName()
        { return playerName; }
        public void setPlayerName( string _playerName )
        { playerName = _playerName; }

        public Int32 getGrade()
        { return grade; }
        public void setGrade( Int32 _grade )
        { grade = _grade; }

        public Int32 getStarHonor()
        { return starHonor; }
        public void setStarHonor( Int32 _starHonor )
        { starHonor = _starHonor; }

        public Int64 getLegendScore()
        { return legendScore; }
        public void setLegendScore( Int64 _legendScore )
        { legendScore = _legendScore; }

        public Common.Common_Lineup getLineup()
        { return lineup; }
        public void setLineup ( Common.Common_Lineup _lineup )
        { lineup = _lineup; }

        public Int64 getIconBgk()
        { return iconBgk; }
        public void setIconBgk( Int64 _iconBgk )
        { iconBgk = _iconBgk; }

        public int GetBufSize()
        {
            // 41 is four Int64 (32), two Int32 (8) and the isRobot byte (1); a 12-byte name and a
            // 30-byte lineup give 41 + 12 + 34 = 87.
            Int32 allsize = 41;
            allsize += (ALProtocolCommon.GetStringBufSize(playerName)); //name
            allsize += (4 + lineup.GetBufSize());//lineup
            return allsize;
        }
        public int GetFullPackBufSize()
        {
            // Two more than GetBufSize, for the order bytes.
            Int32 allsize = 43;
            allsize += (ALProtocolCommon.GetStringBufSize(playerName)); //name
            allsize += (4 + lineup.GetBufSize());//lineup
            return allsize;
        }
        //注意，buf读出，buf的位置会变化
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            uid = _buf.getLong();
            icon = _buf.getLong();
            // Any non-zero byte reads as true; PutUnzipBuf only writes 1 or 0.
            isRobot = (_buf.get()==0) ? false : true;
            // The name's width comes from the string encoding that putString produced, not a fixed
            // count.
            playerName = _buf.getString();
            grade = _buf.getInt();
            starHonor = _buf.getInt();
            legendScore = _buf.getLong();
            int subbuflen11 = (int)_buf.getInt();
            // This is the position after the lineup's length; adding that length gives where
            // iconBgk starts, whatever the lineup reader consumed.
            int curpos11 = _buf.getCurPos();
            lineup.ReadUnzipBuf(_buf);
            _buf.setPosition(curpos11 + subbuflen11);
            iconBgk = _buf.getLong();
        }
        
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putLong(uid);
            _buf.putLong(icon);
            _buf.put((byte)(isRobot ? 1:0));
            _buf.putString(playerName);
            _buf.putInt(grade);
            _buf.putInt(starHonor);
            _buf.putLong(legendScore);
            // The prefix must equal the bytes lineup.PutUnzipBuf writes, or the reader's jump
            // misplaces iconBgk.
            _buf.putInt(lineup.GetBufSize());
            lineup.PutUnzipBuf(_buf);
            _buf.putLong(iconBgk);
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
        /// <summary>
        /// Decodes body fields with no order bytes skipped, so it pairs with makePackage output.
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
