/*
 * Holds a guild's listing data: id, name, icon, manifesto, flag id, joining rules, member count,
 * level, experience and creation time. GetBufSize, PutUnzipBuf and ReadUnzipBuf all walk the same
 * field sequence of two strings and nine fixed-width numbers, so they must change together.
 * makePackage and readPackage exchange the bare body, while the makeFullPackage overloads put two
 * zero order bytes before it.
 */
using PelneVia;

namespace Common
{
	/// <summary>
	/// Guild profile and state as listed by the server.
	/// </summary>
	public class Common_GuildInfo : _IALProtocolStructure
	{
		//公会id
		private long guildId;
		//公会名
		private string guildName;
		//公会图标id
		private long guildIcon;
		//公会宣言
		private string manifesto;
		//国旗id
		private long national;
		//加入最低段位
		private long joinGrades;
		//加入限制(EWCGGuildJoinLimit)
		private int joinLimit;
		//成员数
		private int memberCnt;
		//公会等级
		private int level;
		//公会经验
		private int exp;
		//创建时间(秒)
		private int createTime;

		/// <summary>
		/// Both strings start as string.Empty, so a new instance never holds a null name or
		/// manifesto.
		/// </summary>
		public Common_GuildInfo()
		{
			guildId = 0;
			guildName = string.Empty;
			guildIcon = 0;
			manifesto = string.Empty;
			national = 0;
			joinGrades = 0;
			joinLimit = 0;
			memberCnt = 0;
			level = 0;
			exp = 0;
			createTime = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			// The two order bytes that makeFullPackage writes ahead of the body are both 0 here.
			return 0;
		}

		//副序号
		public byte getSubOrder()
		{
			return 0;
		}

		//公会id
		public long getGuildId()
		{
			return guildId;
		}
		public void setGuildId(long _guildId)
		{
			guildId = _guildId;
		}

		//公会名
		public string getGuildName()
		{
			return guildName;
		}
		public void setGuildName(string _guildName)
		{
			guildName = _guildName;
		}

		//公会图标id
		public long getGuildIcon()
		{
			return guildIcon;
		}
		public void setGuildIcon(long _guildIcon)
		{
			guildIcon = _guildIcon;
		}

		//公会宣言
		public string getManifesto()
		{
			return manifesto;
		}
		public void setManifesto(string _manifesto)
		{
			manifesto = _manifesto;
		}

		//国旗id
		public long getNational()
		{
			return national;
		}
		public void setNational(long _national)
		{
			national = _national;
		}

		//加入最低段位
		public long getJoinGrades()
		{
			return joinGrades;
		}
		public void setJoinGrades(long _joinGrades)
		{
			joinGrades = _joinGrades;
		}

		//加入限制(EWCGGuildJoinLimit)
		public int getJoinLimit()
		{
			return joinLimit;
		}
		public void setJoinLimit(int _joinLimit)
		{
			joinLimit = _joinLimit;
		}

		//成员数
		public int getMemberCnt()
		{
			return memberCnt;
		}
		public void setMemberCnt(int _memberCnt)
		{
			memberCnt = _memberCnt;
		}

		//公会等级
		public int getLevel()
		{
			return level;
		}
		public void setLevel(int _level)
		{
			level = _level;
		}

		//公会经验
		public int getExp()
		{
			return exp;
		}
		public void setExp(int _exp)
		{
			exp = _exp;
		}

		//创建时间(秒)
		public int getCreateTime()
		{
			return createTime;
		}
		public void setCreateTime(int _createTime)
		{
			createTime = _createTime;
		}

		//包体字节数
		public int GetBufSize()
		{
			// Fixed fields add 4 x 8 + 5 x 4 = 52 bytes. The two strings add whatever
			// ALProtocolCommon.GetStringBufSize reports, so a name measuring 12 and a manifesto
			// measuring 40 give a body of 104.
			int size = 0;
			size += 8;	//guildId
			size += ALProtocolCommon.GetStringBufSize(guildName);	//guildName
			size += 8;	//guildIcon
			size += ALProtocolCommon.GetStringBufSize(manifesto);	//manifesto
			size += 8;	//national
			size += 8;	//joinGrades
			size += 4;	//joinLimit
			size += 4;	//memberCnt
			size += 4;	//level
			size += 4;	//exp
			size += 4;	//createTime
			return size;
		}

		//整包字节数(2字节序号 + 包体)
		public int GetFullPackBufSize()
		{
			// Two order bytes plus the body, which is 106 in the example above.
			return 2 + GetBufSize();
		}

		//读包体
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// Reads strictly in write order, with joinLimit and the counters following the long
			// and string fields. A field inserted here without the same change in PutUnzipBuf and
			// GetBufSize misreads everything after it.
			guildId = _buf.getLong();
			guildName = _buf.getString();
			guildIcon = _buf.getLong();
			manifesto = _buf.getString();
			national = _buf.getLong();
			joinGrades = _buf.getLong();
			joinLimit = _buf.getInt();
			memberCnt = _buf.getInt();
			level = _buf.getInt();
			exp = _buf.getInt();
			createTime = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(guildId);
			_buf.putString(guildName);
			_buf.putLong(guildIcon);
			_buf.putString(manifesto);
			_buf.putLong(national);
			_buf.putLong(joinGrades);
			_buf.putInt(joinLimit);
			_buf.putInt(memberCnt);
			_buf.putInt(level);
			_buf.putInt(exp);
			_buf.putInt(createTime);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// The array is allocated to exactly the header plus body size computed beforehand.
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
			// Returns without writing when no buffer is given.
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
			// Expects a body with no order bytes, such as the output of makePackage.
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
