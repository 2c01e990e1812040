/*
 * Builds and parses the 3/20 request: an 8-byte team config id, then a lineup framed by a 4-byte
 * length. The id must come first in both PutUnzipBuf and ReadUnzipBuf. The length written is
 * lineup.GetBufSize(), and ReadUnzipBuf uses it to place the cursor after the lineup however much
 * the lineup reader consumed.
 */
using PelneVia;

namespace OBLANOR.p003_NormalOp
{
	/// <summary>
	/// Order 3/20: save a lineup under a team config id.
	/// </summary>
	public class OBLANOR_003_020_ReqSaveLineup : _IALProtocolStructure
	{
		//队伍配置id
		private long teamConfigID;
		//阵容信息
		private Common.Common_Lineup lineup;

		public OBLANOR_003_020_ReqSaveLineup()
		{
			teamConfigID = 0;
			// Created here so that sizing and writing have a lineup to call into; setLineup
			// replaces it.
			lineup = new Common.Common_Lineup();
		}

		//主序号
		public byte getMainOrder()
		{
			return 3;
		}

		//副序号
		public byte getSubOrder()
		{
			return 20;
		}

		//队伍配置id
		public long getTeamConfigID()
		{
			return teamConfigID;
		}
		public void setTeamConfigID(long _teamConfigID)
		{
			teamConfigID = _teamConfigID;
		}

		//阵容信息
		public Common.Common_Lineup getLineup()
		{
			return lineup;
		}
		public void setLineup(Common.Common_Lineup _lineup)
		{
			lineup = _lineup;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			size += 8;	//teamConfigID
			// Example: 8 for the id, plus 4 for the prefix, plus a 12-byte lineup gives 24, and 26
			// with the order bytes.
			size += 4 + lineup.GetBufSize();	//lineup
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
			teamConfigID = _buf.getLong();
			int lineupLength = _buf.getInt();
			int lineupPos = _buf.getCurPos();
			lineup.ReadUnzipBuf(_buf);
			// Moves to the end of the frame: if lineupPos is 12 and the length is 12, the cursor
			// lands at 24, just past the lineup.
			_buf.setPosition(lineupPos + lineupLength);
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(teamConfigID);
			_buf.putInt(lineup.GetBufSize());
			lineup.PutUnzipBuf(_buf);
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
