/*
 * Carries another player's profile as message 26/1: a result code, ids, icons, levels, guild
 * details, scores and a time value. PutUnzipBuf writes the fifteen fields in one fixed order, and
 * ReadUnzipBuf reads them back in the same order, so the two lists must change together. Two of
 * the fields are strings whose size depends on their content, so GetBufSize adds their encoded
 * sizes from ALProtocolCommon to a fixed 76 bytes. makeFullPackage puts the order bytes 26 and 1
 * before the payload, and readPackage expects the payload without them.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p026_ChatOp
{
    /// <summary>  26_1_查看玩家的信息返回 </summary>
    public class ZALSALIO_026_001_RetOtherUser : _IALProtocolStructure
    {
		/// <summary>
		/// The fields are declared in wire order: seven ints, six longs and two strings.
		/// </summary>
		int errCode;
		long gameUid;
		string name;
		long icon;
		long iconBgk;
		int grade;
		int lvl;
		long guildId;
		string guildName;
		int guildLvl;
		long guildIcon;
		int starHoners;
		long legeondScore;
		int playerFriendType;
		int reportEndTime;
        public ZALSALIO_026_001_RetOtherUser()
        {
			errCode = 0;
			gameUid = 0;
			// Both strings start empty rather than null.
			name = string.Empty;
			icon = 0;
			iconBgk = 0;
			grade = 0;
			lvl = 0;
			guildId = 0;
			guildName = string.Empty;
			guildLvl = 0;
			guildIcon = 0;
			starHoners = 0;
			legeondScore = 0;
			playerFriendType = 0;
			reportEndTime = 0;
        }

        public byte getMainOrder()
        {
            return 26;
        }

        public byte getSubOrder()
        {
            return 1;
        }
        public int getErrCode() {
			return this.errCode;
		}
		
		public void setErrCode(int  _errCode) {
			this.errCode = _errCode;
		}
		public long getGameUid() {
			return this.gameUid;
		}
		
		public void setGameUid(long  _gameUid) {
			this.gameUid = _gameUid;
		}
		public string getName() {
			return this.name;
		}
		
		public void setName(string  _name) {
			this.name = _name;
		}
		public long getIcon() {
			return this.icon;
		}
		
		public void setIcon(long  _icon) {
			this.icon = _icon;
		}
		public long getIconBgk() {
			return this.iconBgk;
		}
		
		public void setIconBgk(long  _iconBgk) {
			this.iconBgk = _iconBgk;
		}
		public int getGrade() {
			return this.grade;
		}
		
		public void setGrade(int  _grade) {
			this.grade = _grade;
		}
		public int getLvl() {
			return this.lvl;
		}
		
		public void setLvl(int  _lvl) {
			this.lvl = _lvl;
		}
		public long getGuildId() {
			return this.guildId;
		}
		
		public void setGuildId(long  _guildId) {
			this.guildId = _guildId;
		}
		public string getGuildName() {
			return this.guildName;
		}
		
		public void setGuildName(string  _guildName) {
			this.guildName = _guildName;
		}
		public int getGuildLvl() {
			return this.guildLvl;
		}
		
		public void setGuildLvl(int  _guildLvl) {
			this.guildLvl = _guildLvl;
		}
		public long getGuildIcon() {
			return this.guildIcon;
		}
		
		public void setGuildIcon(long  _guildIcon) {
			this.guildIcon = _guildIcon;
		}
		public int getStarHoners() {
			return this.starHoners;
		}
		
		public void setStarHoners(int  _starHoners) {
			this.starHoners = _starHoners;
		}
		public long getLegeondScore() {
			return this.legeondScore;
		}
		
		public void setLegeondScore(long  _legeondScore) {
			this.legeondScore = _legeondScore;
		}
		public int getPlayerFriendType() {
			return this.playerFriendType;
		}
		
		public void setPlayerFriendType(int  _playerFriendType) {
			this.playerFriendType = _playerFriendType;
		}
		public int getReportEndTime() {
			return this.reportEndTime;
		}
		
		public void setReportEndTime(int  _reportEndTime) {
			this.reportEndTime = _reportEndTime;
		}

        public int GetBufSize()
        {
            // Seven ints and six longs: 7 × 4 + 6 × 8 = 28 + 48 = 76. The two strings are added
            // below because their size varies.
            int retSize = 76;
            // The size of name as ALProtocolCommon counts it; this has to cover what putString
            // writes, or the buffer allocated by makePackage will not hold the payload.
            retSize += ALProtocolCommon.GetStringBufSize(name); //name
            retSize += ALProtocolCommon.GetStringBufSize(guildName); //guildName

            return retSize;
        }

        public int GetFullPackBufSize()
        {
			// The same 76 fixed bytes plus the 2 order bytes.
			int retSize = 78;
            retSize += ALProtocolCommon.GetStringBufSize(name); //name
            retSize += ALProtocolCommon.GetStringBufSize(guildName); //guildName

            return retSize;
        }

        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			// Must follow PutUnzipBuf field for field; a type or order change on one side shifts
			// every field that comes after it.
			errCode = _buf.getInt();
			gameUid = _buf.getLong();
			// A variable-length field, so every later field depends on this one being read in
			// full.
			name = _buf.getString(); //name
			icon = _buf.getLong();
			iconBgk = _buf.getLong();
			grade = _buf.getInt();
			lvl = _buf.getInt();
			guildId = _buf.getLong();
			// The second variable-length field, between guildId and guildLvl.
			guildName = _buf.getString(); //guildName
			guildLvl = _buf.getInt();
			guildIcon = _buf.getLong();
			starHoners = _buf.getInt();
			legeondScore = _buf.getLong();
			playerFriendType = _buf.getInt();
			reportEndTime = _buf.getInt();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
			// The same order as ReadUnzipBuf: int, long, string, then the rest.
			_buf.putInt(errCode);
			_buf.putLong(gameUid);
			_buf.putString(name); //name
			_buf.putLong(icon);
			_buf.putLong(iconBgk);
			_buf.putInt(grade);
			_buf.putInt(lvl);
			_buf.putLong(guildId);
			_buf.putString(guildName); //guildName
			_buf.putInt(guildLvl);
			_buf.putLong(guildIcon);
			_buf.putInt(starHoners);
			_buf.putLong(legeondScore);
			_buf.putInt(playerFriendType);
			_buf.putInt(reportEndTime);
        }

        //得到完整的包
        public byte[] makeFullPackage()
        {
            // Two extra bytes for the order pair 26 and 1.
            int bufSize = GetBufSize() + 2;
            ALProtocolBuf buf = ALProtocolBuf.allocate(bufSize);

            // Must match getMainOrder and getSubOrder; the literals are repeated in the overload
            // below.
            buf.put((byte)0x1A);        // 26
            buf.put((byte)0x01);        // 1
            PutUnzipBuf(buf);

            return buf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer means nothing is written.
            if (_recBuf == null)
            {
                return;
            }

            _recBuf.put((byte)0x1A);        // 26
            _recBuf.put((byte)0x01);        // 1
            PutUnzipBuf(_recBuf);
        }
        public byte[] makePackage()
        {
            int bufSize = GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(bufSize);

            PutUnzipBuf(buf);

            return buf.getBuf();
        }
        public void readPackage(byte[] _buf)
        {
            // The array must start with errCode, not with the order bytes.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }


    }
}
