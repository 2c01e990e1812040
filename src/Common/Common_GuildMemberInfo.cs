/*
 * Holds one guild member's profile, online flag, state and post, and converts it to and from
 * ALProtocolBuf bytes. It also travels inside Common_GuildDonateInfo and
 * Common_GuildReqDonateInfo. Those classes write its GetBufSize as a length prefix before its
 * body, so GetBufSize must count exactly the bytes PutUnzipBuf writes. The bool is the only
 * single-byte field in this layout.
 */
using PelneVia;

namespace Common
{
	/// <summary>
	/// One guild member.
	/// </summary>
	public class Common_GuildMemberInfo : _IALProtocolStructure
	{
		//玩家uid
		private long uid;
		//等级
		private int playerLevel;
		//名字
		private string playerName;
		//头像id
		private long playerIcon;
		//段位
		private long grades;
		//星耀
		private int starhoner;
		//传奇积分
		private long legendscore;
		//头像框id
		private long playerIconBgk;
		//是否在线
		private bool isOnline;
		//玩家状态(EWCGUserState)
		private int state;
		//职位(EWCGGuildPost)
		private int guildPost;

		/// <summary>
		/// playerName starts empty rather than null, and the numeric fields and isOnline start at
		/// their zero values.
		/// </summary>
		public Common_GuildMemberInfo()
		{
			uid = 0;
			playerLevel = 0;
			playerName = string.Empty;
			playerIcon = 0;
			grades = 0;
			starhoner = 0;
			legendscore = 0;
			playerIconBgk = 0;
			isOnline = false;
			state = 0;
			guildPost = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 0;
		}

		//副序号
		public byte getSubOrder()
		{
			return 0;
		}

		//玩家uid
		public long getUid()
		{
			return uid;
		}
		public void setUid(long _uid)
		{
			uid = _uid;
		}

		//等级
		public int getPlayerLevel()
		{
			return playerLevel;
		}
		public void setPlayerLevel(int _playerLevel)
		{
			playerLevel = _playerLevel;
		}

		//名字
		public string getPlayerName()
		{
			return playerName;
		}
		public void setPlayerName(string _playerName)
		{
			playerName = _playerName;
		}

		//头像id
		public long getPlayerIcon()
		{
			return playerIcon;
		}
		public void setPlayerIcon(long _playerIcon)
		{
			playerIcon = _playerIcon;
		}

		//段位
		public long getGrades()
		{
			return grades;
		}
		public void setGrades(long _grades)
		{
			grades = _grades;
		}

		//星耀
		public int getStarhoner()
		{
			return starhoner;
		}
		public void setStarhoner(int _starhoner)
		{
			starhoner = _starhoner;
		}

		//传奇积分
		public long getLegendscore()
		{
			return legendscore;
		}
		public void setLegendscore(long _legendscore)
		{
			legendscore = _legendscore;
		}

		//头像框id
		public long getPlayerIconBgk()
		{
			return playerIconBgk;
		}
		public void setPlayerIconBgk(long _playerIconBgk)
		{
			playerIconBgk = _playerIconBgk;
		}

		//是否在线
		public bool getIsOnline()
		{
			return isOnline;
		}
		public void setIsOnline(bool _isOnline)
		{
			isOnline = _isOnline;
		}

		//玩家状态(EWCGUserState)
		public int getState()
		{
			return state;
		}
		public void setState(int _state)
		{
			state = _state;
		}

		//职位(EWCGGuildPost)
		public int getGuildPost()
		{
			return guildPost;
		}
		public void setGuildPost(int _guildPost)
		{
			guildPost = _guildPost;
		}

		//包体字节数
		public int GetBufSize()
		{
			// Counts 8 per long, 4 per int and 1 for the bool, giving 57 fixed bytes, plus the
			// name's length from ALProtocolCommon.GetStringBufSize. A name measuring 14 gives 71,
			// and the enclosing structures then add 4 for the prefix.
			int size = 0;
			size += 8;	//uid
			size += 4;	//playerLevel
			size += ALProtocolCommon.GetStringBufSize(playerName);	//playerName
			size += 8;	//playerIcon
			size += 8;	//grades
			size += 4;	//starhoner
			size += 8;	//legendscore
			size += 8;	//playerIconBgk
			size += 1;	//isOnline
			size += 4;	//state
			size += 4;	//guildPost
			return size;
		}

		//整包字节数(2字节序号 + 包体)
		public int GetFullPackBufSize()
		{
			// Two order bytes plus the body, so 73 for the 71-byte example.
			return 2 + GetBufSize();
		}

		//读包体
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			uid = _buf.getLong();
			playerLevel = _buf.getInt();
			playerName = _buf.getString();
			playerIcon = _buf.getLong();
			grades = _buf.getLong();
			starhoner = _buf.getInt();
			legendscore = _buf.getLong();
			playerIconBgk = _buf.getLong();
			// Any nonzero byte reads as true, while PutUnzipBuf writes only 1 or 0.
			isOnline = (_buf.get() != (byte)0);
			state = _buf.getInt();
			guildPost = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(uid);
			_buf.putInt(playerLevel);
			_buf.putString(playerName);
			_buf.putLong(playerIcon);
			_buf.putLong(grades);
			_buf.putInt(starhoner);
			_buf.putLong(legendscore);
			_buf.putLong(playerIconBgk);
			// The bool takes one byte, matching the 1 counted in GetBufSize.
			_buf.put(isOnline ? (byte)1 : (byte)0);
			_buf.putInt(state);
			_buf.putInt(guildPost);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// The buffer is allocated from GetBufSize, so any field added to PutUnzipBuf must be
			// counted there as well.
			int size = GetBufSize() + 2;
			ALProtocolBuf buf = ALProtocolBuf.allocate(size);
			buf.put(getMainOrder());
			buf.put(getSubOrder());
			PutUnzipBuf(buf);
			return buf.getBuf();
		}

		//将完整协议包写入指定缓存
		public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			// A null buffer is skipped silently.
			if (_recBuf == null)
			{
				return;
			}
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}

		//生成包体
		public byte[] makePackage()
		{
			int size = GetBufSize();
			ALProtocolBuf buf = ALProtocolBuf.allocate(size);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}

		//解析包体
		public void readPackage(byte[] _buf)
		{
			// Reads body bytes only. The order bytes of a full package are not skipped here.
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
