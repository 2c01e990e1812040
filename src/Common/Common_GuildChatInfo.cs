/*
 * Holds one guild chat record (the sender's profile fields plus message type, content and time)
 * and converts it to and from ALProtocolBuf bytes. GetBufSize predicts the body length.
 * PutUnzipBuf writes the fields in one fixed order, and ReadUnzipBuf reads them back in that same
 * order. The makeFullPackage overloads put two order bytes before the body. makePackage and
 * readPackage handle the body alone, so bytes from makeFullPackage need those two bytes skipped
 * before readPackage can parse them.
 */
using PelneVia;

namespace Common
{
	/// <summary>
	/// One guild chat record with its sender's profile.
	/// </summary>
	public class Common_GuildChatInfo : _IALProtocolStructure
	{
		//记录id
		private long id;
		//发送者uid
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
		//职位(EWCGGuildPost)
		private int guildPost;
		//消息类型(EWCGChatMsgType)
		private int msgType;
		//内容
		private string content;
		//聊天时间(秒)
		private int chatTime;

		/// <summary>
		/// Strings start as string.Empty rather than null, so a fresh object has no null field to
		/// measure or write.
		/// </summary>
		public Common_GuildChatInfo()
		{
			id = 0;
			uid = 0;
			playerLevel = 0;
			playerName = string.Empty;
			playerIcon = 0;
			grades = 0;
			starhoner = 0;
			legendscore = 0;
			playerIconBgk = 0;
			guildPost = 0;
			msgType = 0;
			content = string.Empty;
			chatTime = 0;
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

		//记录id
		public long getId()
		{
			return id;
		}
		public void setId(long _id)
		{
			id = _id;
		}

		//发送者uid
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

		//职位(EWCGGuildPost)
		public int getGuildPost()
		{
			return guildPost;
		}
		public void setGuildPost(int _guildPost)
		{
			guildPost = _guildPost;
		}

		//消息类型(EWCGChatMsgType)
		public int getMsgType()
		{
			return msgType;
		}
		public void setMsgType(int _msgType)
		{
			msgType = _msgType;
		}

		//内容
		public string getContent()
		{
			return content;
		}
		public void setContent(string _content)
		{
			content = _content;
		}

		//聊天时间(秒)
		public int getChatTime()
		{
			return chatTime;
		}
		public void setChatTime(int _chatTime)
		{
			chatTime = _chatTime;
		}

		//包体字节数
		public int GetBufSize()
		{
			// Sums 8 per long and 4 per int, plus what ALProtocolCommon.GetStringBufSize reports
			// for each string. The fixed part is 68 bytes, so strings measuring 10 and 30 give a
			// body of 108. The order and widths must match PutUnzipBuf, because the packaging
			// methods allocate exactly this many bytes.
			int size = 0;
			size += 8;	//id
			size += 8;	//uid
			size += 4;	//playerLevel
			size += ALProtocolCommon.GetStringBufSize(playerName);	//playerName
			size += 8;	//playerIcon
			size += 8;	//grades
			size += 4;	//starhoner
			size += 8;	//legendscore
			size += 8;	//playerIconBgk
			size += 4;	//guildPost
			size += 4;	//msgType
			size += ALProtocolCommon.GetStringBufSize(content);	//content
			size += 4;	//chatTime
			return size;
		}

		//整包字节数(2字节序号 + 包体)
		public int GetFullPackBufSize()
		{
			// Adds the two order bytes. With the 108-byte body above, this gives 110.
			return 2 + GetBufSize();
		}

		//读包体
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// Fields are read in the order PutUnzipBuf writes them. Moving or retyping a field on
			// only one side shifts every later field.
			id = _buf.getLong();
			uid = _buf.getLong();
			playerLevel = _buf.getInt();
			playerName = _buf.getString();
			playerIcon = _buf.getLong();
			grades = _buf.getLong();
			starhoner = _buf.getInt();
			legendscore = _buf.getLong();
			playerIconBgk = _buf.getLong();
			guildPost = _buf.getInt();
			msgType = _buf.getInt();
			content = _buf.getString();
			chatTime = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			// Writes at the buffer's current position. When called from
			// makeFullPackage(ALProtocolBuf), the body lands right after the two order bytes.
			_buf.putLong(id);
			_buf.putLong(uid);
			_buf.putInt(playerLevel);
			_buf.putString(playerName);
			_buf.putLong(playerIcon);
			_buf.putLong(grades);
			_buf.putInt(starhoner);
			_buf.putLong(legendscore);
			_buf.putLong(playerIconBgk);
			_buf.putInt(guildPost);
			_buf.putInt(msgType);
			_buf.putString(content);
			_buf.putInt(chatTime);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// The buffer is sized to header plus body exactly, which relies on GetBufSize agreeing
			// with PutUnzipBuf.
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
			// A null target is ignored and nothing is written.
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
			// Body only, with no order bytes. This is the form readPackage expects.
			int size = GetBufSize();
			ALProtocolBuf buf = ALProtocolBuf.allocate(size);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}

		//解析包体
		public void readPackage(byte[] _buf)
		{
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		/// <summary>
		/// Reads from the given buffer's current position, so a caller can skip a header or read
		/// several structures from one buffer in sequence.
		/// </summary>
		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
