/*
 * Notification with main order 1 and sub order 50 that carries no fields. The body is empty, so
 * makePackage yields an empty buffer and the full package is just the two order bytes.
 */
using PelneVia;

namespace WCGLS2GC.p001_BasicOp
{
	// 当需要玩家输入激活码时,推送
	public class WCGLS2GC_001_050_OnNotifyNeedCheckSN : _IALProtocolStructure
	{
		public WCGLS2GC_001_050_OnNotifyNeedCheckSN()
		{
		}

		public byte getMainOrder()
		{
			return 1;
		}

		public byte getSubOrder()
		{
			return 50;
		}

		public int GetBufSize()
		{
			int bufSize = 0;
			return bufSize;
		}

		public int GetFullPackBufSize()
		{
			int bufSize = 2;
			return bufSize;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			return;
		}

		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			return;
		}

		public byte[] makeFullPackage()
		{
			// 需要根据结构体字节数重新调整size
			int i_size = this.GetBufSize() + 2;
			// The buffer is sized exactly for the two order bytes that follow.
			ALProtocolBuf buf = ALProtocolBuf.allocate(i_size);
			buf.put(1);
			buf.put(50);
			this.PutUnzipBuf(buf);
			return buf.getBuf();
		}

		public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if (_recBuf == null)
			{
				return;
			}
			_recBuf.put(1);
			_recBuf.put(50);
			PutUnzipBuf(_recBuf);
		}

		public byte[] makePackage()
		{
			// 需要根据结构体字节数重新调整size
			int i_size = this.GetBufSize();
			// GetBufSize is 0 here, so the allocated buffer has no room and PutUnzipBuf writes
			// nothing.
			ALProtocolBuf buf = ALProtocolBuf.allocate(i_size);
			this.PutUnzipBuf(buf);
			return buf.getBuf();
		}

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
