/*
 * Builds and parses the order 2/16 message, which carries a lineup and then a team id. The lineup
 * goes behind a 4-byte length taken from Common_Lineup.GetBufSize, so GetBufSize, PutUnzipBuf and
 * ReadUnzipBuf must all agree on that prefix. makeFullPackage puts the two order bytes first, and
 * makePackage and readPackage handle the body alone.
 */
using PelneVia;

namespace OBLANOR.p002_MatchOp
{
	/// <summary>
	/// Order 2/16: set the player's lineup in the team. The lineup is framed by its own length prefix.
	/// </summary>
	public class OBLANOR_002_016_ReqSetTeamLineup : _IALProtocolStructure
	{
		//阵容信息
		private Common.Common_Lineup lineupInfo;
		//队伍id
		private long teamId;

		public OBLANOR_002_016_ReqSetTeamLineup()
		{
			// A new lineup object gives GetBufSize and PutUnzipBuf something to size and write
			// before setLineupInfo is called.
			lineupInfo = new Common.Common_Lineup();
			teamId = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 2;
		}

		//副序号
		public byte getSubOrder()
		{
			return 16;
		}

		//阵容信息
		public Common.Common_Lineup getLineupInfo()
		{
			return lineupInfo;
		}
		public void setLineupInfo(Common.Common_Lineup _lineupInfo)
		{
			lineupInfo = _lineupInfo;
		}

		//队伍id
		public long getTeamId()
		{
			return teamId;
		}
		public void setTeamId(long _teamId)
		{
			teamId = _teamId;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// The 4 counts the length prefix. With a 20-byte lineup the body is 4 + 20 + 8 = 32
			// bytes and the full package is 34.
			size += 4 + lineupInfo.GetBufSize();	//lineupInfo
			size += 8;	//teamId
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
			int lineupInfoLength = _buf.getInt();
			// This is the position just after the prefix, where the lineup bytes begin.
			int lineupInfoPos = _buf.getCurPos();
			lineupInfo.ReadUnzipBuf(_buf);
			// The position jumps to the end that the prefix declares, so teamId is read from the
			// right place even if the lineup reader consumed a different number of bytes.
			_buf.setPosition(lineupInfoPos + lineupInfoLength);
			teamId = _buf.getLong();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			// The prefix is the lineup's own size, written before its bytes so the reader can step
			// past them.
			_buf.putInt(lineupInfo.GetBufSize());
			lineupInfo.PutUnzipBuf(_buf);
			_buf.putLong(teamId);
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
