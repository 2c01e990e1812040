/*
 * Packs a guild's profile into one body in the order name, icon, flag, manifesto, minimum grade
 * and join limit, and reads it back in the same order. The two strings are sized through
 * ALProtocolCommon.GetStringBufSize, while the three ids take 8 bytes each and joinLimit takes 4,
 * so the body length follows the text lengths. Full packages put two order bytes, both 0, before
 * the body; makePackage and readPackage deal in the body alone.
 */
using PelneVia;

namespace Common
{
	/// <summary>
	/// Guild profile the client sends when it creates a guild: name, icon, flag, manifesto, minimum join
	/// grade and join limit.
	/// </summary>
	public class OBLANOR_GuildBaseInfo : _IALProtocolStructure
	{
		//公会名
		private string guildName;
		//公会图标id
		private long guildIcon;
		//国旗id
		private long national;
		//公会宣言
		private string manifesto;
		//加入最低段位
		private long joinGrades;
		//加入限制(EWCGGuildJoinLimit)
		private int joinLimit;

		public OBLANOR_GuildBaseInfo()
		{
			// Both strings start empty rather than null, so a new instance can be sized and
			// written without any setter.
			guildName = string.Empty;
			guildIcon = 0;
			national = 0;
			manifesto = string.Empty;
			joinGrades = 0;
			joinLimit = 0;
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

		//国旗id
		public long getNational()
		{
			return national;
		}
		public void setNational(long _national)
		{
			national = _national;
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

		//包体字节数
		public int GetBufSize()
		{
			// The fixed part is 8 + 8 + 8 + 4 = 28 bytes; the rest is the encoded guild name and
			// manifesto.
			int size = 0;
			size += ALProtocolCommon.GetStringBufSize(guildName);	//guildName
			size += 8;	//guildIcon
			size += 8;	//national
			size += ALProtocolCommon.GetStringBufSize(manifesto);	//manifesto
			size += 8;	//joinGrades
			size += 4;	//joinLimit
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
			guildName = _buf.getString();
			guildIcon = _buf.getLong();
			national = _buf.getLong();
			// The manifesto sits between the flag id and the grade, so its length shifts where
			// joinGrades and joinLimit are read.
			manifesto = _buf.getString();
			joinGrades = _buf.getLong();
			joinLimit = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putString(guildName);
			_buf.putLong(guildIcon);
			_buf.putLong(national);
			_buf.putString(manifesto);
			_buf.putLong(joinGrades);
			_buf.putInt(joinLimit);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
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
			// With a null buffer the method returns without writing anything and raises no error.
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
			// The array is read from its first byte as the guild name, so it must hold the body
			// without the two order bytes.
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
