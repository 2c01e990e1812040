/*
 * Carries a sender's name and six numeric profile values and serializes them as one body. The name
 * comes first and is sized by ALProtocolCommon.GetStringBufSize; icon, frame, level and grade
 * follow as 8-byte values, then starhoner as 4 bytes and legendscore as 8. GetBufSize, PutUnzipBuf
 * and ReadUnzipBuf walk the fields in that same order, so a field added to one has to go into all
 * three at the same position. makePackage gives the body alone, which is what readPackage takes
 * back; makeFullPackage puts the two zero order bytes in front.
 */
using PelneVia;

namespace Common
{
	/// <summary>
	/// Chat sender profile packed into Common_User's extra info bytes (makePackage) and read back by
	/// the receivers (readPackage).
	/// </summary>
	public class MCC_Common_User_Extra : _IALProtocolStructure
	{
		//名字
		private string name;
		//头像id
		private long icon;
		//头像框id
		private long iconFrame;
		//等级
		private long lvl;
		//段位
		private long grade;
		//星耀
		private int starhoner;
		//传奇积分
		private long legendscore;

		public MCC_Common_User_Extra()
		{
			// The name starts as an empty string so a fresh instance has a string to size and
			// write before setName is called.
			name = string.Empty;
			icon = 0;
			iconFrame = 0;
			lvl = 0;
			grade = 0;
			starhoner = 0;
			legendscore = 0;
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

		//名字
		public string getName()
		{
			return name;
		}
		public void setName(string _name)
		{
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

		//头像框id
		public long getIconFrame()
		{
			return iconFrame;
		}
		public void setIconFrame(long _iconFrame)
		{
			iconFrame = _iconFrame;
		}

		//等级
		public long getLvl()
		{
			return lvl;
		}
		public void setLvl(long _lvl)
		{
			lvl = _lvl;
		}

		//段位
		public long getGrade()
		{
			return grade;
		}
		public void setGrade(long _grade)
		{
			grade = _grade;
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

		//包体字节数
		public int GetBufSize()
		{
			// Body size is 44 fixed bytes plus whatever GetStringBufSize reports for the name, so
			// it changes with every setName.
			int size = 0;
			size += ALProtocolCommon.GetStringBufSize(name);	//name
			size += 8;	//icon
			size += 8;	//iconFrame
			size += 8;	//lvl
			size += 8;	//grade
			size += 4;	//starhoner
			size += 8;	//legendscore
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
			// The name is read first, and how many bytes it takes in the stream decides where the
			// icon begins, so every later read depends on this one.
			name = _buf.getString();
			icon = _buf.getLong();
			iconFrame = _buf.getLong();
			lvl = _buf.getLong();
			grade = _buf.getLong();
			starhoner = _buf.getInt();
			legendscore = _buf.getLong();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putString(name);
			_buf.putLong(icon);
			_buf.putLong(iconFrame);
			_buf.putLong(lvl);
			_buf.putLong(grade);
			_buf.putInt(starhoner);
			_buf.putLong(legendscore);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// The buffer is sized from the field values at call time, so a field changed after
			// this call is not in the returned array.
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
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
