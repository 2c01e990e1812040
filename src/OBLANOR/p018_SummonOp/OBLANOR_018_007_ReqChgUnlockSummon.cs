/*
 * Encodes and decodes the orders 18/7 request, which names the slot to begin unlocking and the
 * slot to pause. The body is unlockPos then pausePos, two ints for 8 bytes, and the full package
 * adds the two order bytes for 10. Both positions stay 0 until set.
 */
using PelneVia;

namespace OBLANOR.p018_SummonOp
{
	/// <summary>
	/// Order 18/7: switch the unlocking from one slot to another.
	/// </summary>
	public class OBLANOR_018_007_ReqChgUnlockSummon : _IALProtocolStructure
	{
		//开始解锁的位置
		private int unlockPos;
		//暂停解锁的位置
		private int pausePos;

		public OBLANOR_018_007_ReqChgUnlockSummon()
		{
			unlockPos = 0;
			pausePos = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 18;
		}

		//副序号
		public byte getSubOrder()
		{
			return 7;
		}

		//开始解锁的位置
		public int getUnlockPos()
		{
			return unlockPos;
		}
		public void setUnlockPos(int _unlockPos)
		{
			unlockPos = _unlockPos;
		}

		//暂停解锁的位置
		public int getPausePos()
		{
			return pausePos;
		}
		public void setPausePos(int _pausePos)
		{
			pausePos = _pausePos;
		}

		//包体字节数
		public int GetBufSize()
		{
			// Sized to the two putInt calls in PutUnzipBuf; both package builders allocate exactly
			// this total.
			int size = 0;
			size += 4;	//unlockPos
			size += 4;	//pausePos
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
			// unlockPos comes first on the wire. Both fields are the same type, so reading them in
			// the wrong order would raise no error yet swap the slots.
			unlockPos = _buf.getInt();
			pausePos = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(unlockPos);
			_buf.putInt(pausePos);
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
