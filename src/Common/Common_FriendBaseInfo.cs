/*
 * Carries the base profile of a friend or another player and converts it to and from protocol
 * bytes. Nine fields go in one fixed order, and name is the only one whose size varies, so
 * GetBufSize reflects the name at the time it is called. The read, write and size methods list the
 * fields identically. makeFullPackage adds two order bytes before the body, while makePackage and
 * readPackage use the body alone.
 */
using PelneVia;

namespace Common
{
	/// <summary>
	/// Base profile of a friend or another player.
	/// </summary>
	public class Common_FriendBaseInfo : _IALProtocolStructure
	{
		//玩家uid
		private long uid;
		//等级
		private int level;
		//名字
		private string name;
		//头像id
		private long icon;
		//段位
		private int grade;
		//星耀
		private int starHonor;
		//传奇积分
		private int legendScore;
		//头像框id
		private long iconBgk;
		//加好友时间(秒)
		private int addTime;

		public Common_FriendBaseInfo()
		{
			uid = 0;
			level = 0;
			// The name starts empty rather than null.
			name = string.Empty;
			icon = 0;
			grade = 0;
			starHonor = 0;
			legendScore = 0;
			iconBgk = 0;
			addTime = 0;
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
		public int getLevel()
		{
			return level;
		}
		public void setLevel(int _level)
		{
			level = _level;
		}

		//名字
		public string getName()
		{
			return name;
		}
		public void setName(string _name)
		{
			// The name is stored as given; GetBufSize counts its encoded size on each call.
			name = _name;
		}

		//头像id
		public long getIcon()
		{
			return icon;
		}
		public void setIcon(long _icon)
		{
			icon = _icon;
		}

		//段位
		public int getGrade()
		{
			return grade;
		}
		public void setGrade(int _grade)
		{
			grade = _grade;
		}

		//星耀
		public int getStarHonor()
		{
			return starHonor;
		}
		public void setStarHonor(int _starHonor)
		{
			starHonor = _starHonor;
		}

		//传奇积分
		public int getLegendScore()
		{
			return legendScore;
		}
		public void setLegendScore(int _legendScore)
		{
			legendScore = _legendScore;
		}

		//头像框id
		public long getIconBgk()
		{
			return iconBgk;
		}
		public void setIconBgk(long _iconBgk)
		{
			iconBgk = _iconBgk;
		}

		//加好友时间(秒)
		public int getAddTime()
		{
			return addTime;
		}
		public void setAddTime(int _addTime)
		{
			addTime = _addTime;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// The fixed fields total 44 bytes (8 + 4 + 8 + 4 + 4 + 4 + 8 + 4); the name's size
			// from GetStringBufSize is added to that.
			size += 8;	//uid
			size += 4;	//level
			size += ALProtocolCommon.GetStringBufSize(name);	//name
			size += 8;	//icon
			size += 4;	//grade
			size += 4;	//starHonor
			size += 4;	//legendScore
			size += 8;	//iconBgk
			size += 4;	//addTime
			return size;
		}

		//整包字节数(2字节序号 + 包体)
		public int GetFullPackBufSize()
		{
			return 2 + GetBufSize();
		}

		//读包体
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			uid = _buf.getLong();
			level = _buf.getInt();
			// name comes third, after uid and level, so its length moves every field after it.
			name = _buf.getString();
			icon = _buf.getLong();
			grade = _buf.getInt();
			starHonor = _buf.getInt();
			legendScore = _buf.getInt();
			iconBgk = _buf.getLong();
			addTime = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(uid);
			_buf.putInt(level);
			_buf.putString(name);
			_buf.putLong(icon);
			_buf.putInt(grade);
			_buf.putInt(starHonor);
			_buf.putInt(legendScore);
			_buf.putLong(iconBgk);
			_buf.putInt(addTime);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// Sized from the current name as GetBufSize() + 2, the same count GetFullPackBufSize
			// gives.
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
			if (_recBuf == null)
			{
				// A null target buffer makes this return without writing.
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
			// Parses the body only, starting at uid.
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
