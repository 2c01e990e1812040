/*
 * Carries one player's achievement progress and turns it into the protocol's bytes and back.
 * PutUnzipBuf and ReadUnzipBuf walk the fields in one fixed order, and GetBufSize counts the same
 * widths, so all three must change together. makeFullPackage puts two order bytes ahead of the
 * body, while makePackage and both readPackage overloads deal in the body alone.
 */
using PelneVia;

namespace Common
{
	/// <summary>
	/// Player's progress in one achievement.
	/// </summary>
	public class Common_AchieveInfo : _IALProtocolStructure
	{
		//成就id
		private long achieveId;
		//当前阶段
		private int curStep;
		//当前计数
		private long curCounter;
		//当前阶段服务器是否判定完成
		private bool curServerDoneState;

		public Common_AchieveInfo()
		{
			achieveId = 0;
			curStep = 0;
			curCounter = 0;
			curServerDoneState = false;
		}

		//主序号
		public byte getMainOrder()
		{
			// Both order bytes are 0 for this structure, so a full package starts with two zero
			// bytes.
			return 0;
		}

		//副序号
		public byte getSubOrder()
		{
			return 0;
		}

		//成就id
		public long getAchieveId()
		{
			return achieveId;
		}
		public void setAchieveId(long _achieveId)
		{
			achieveId = _achieveId;
		}

		//当前阶段
		public int getCurStep()
		{
			return curStep;
		}
		public void setCurStep(int _curStep)
		{
			curStep = _curStep;
		}

		//当前计数
		public long getCurCounter()
		{
			return curCounter;
		}
		public void setCurCounter(long _curCounter)
		{
			curCounter = _curCounter;
		}

		//当前阶段服务器是否判定完成
		public bool getCurServerDoneState()
		{
			return curServerDoneState;
		}
		public void setCurServerDoneState(bool _curServerDoneState)
		{
			curServerDoneState = _curServerDoneState;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// The widths match the writes in PutUnzipBuf: 8 + 4 + 8 + 1 gives 21 body bytes, and
			// GetFullPackBufSize gives 23.
			size += 8;	//achieveId
			size += 4;	//curStep
			size += 8;	//curCounter
			size += 1;	//curServerDoneState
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
			achieveId = _buf.getLong();
			curStep = _buf.getInt();
			curCounter = _buf.getLong();
			// Any nonzero byte reads as true, so a received 2 becomes true and is written back as
			// 1.
			curServerDoneState = (_buf.get() != (byte)0);
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(achieveId);
			_buf.putInt(curStep);
			_buf.putLong(curCounter);
			_buf.put(curServerDoneState ? (byte)1 : (byte)0);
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
				// A null buffer is ignored and nothing is written.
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
			// Expects the body alone, starting with achieveId; bytes from makeFullPackage carry
			// the two order bytes first, and every field would shift.
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
