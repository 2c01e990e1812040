/*
 * Server reply to a queue cancel request, with main order 1, sub order 3 and a single boolean
 * body. makeFullPackage writes the two order bytes before the body, and readPackage expects the
 * body alone, as produced by makePackage.
 */
using PelneVia;

namespace WCGLS2GC.p001_BasicOp
{
	// 取消排队的协议
	public class WCGLS2GC_001_003_CancelQueueRes : _IALProtocolStructure
	{
		private bool res;

		public WCGLS2GC_001_003_CancelQueueRes()
		{
			res = false;
		}

		public byte getMainOrder()
		{
			return 1;
		}

		public byte getSubOrder()
		{
			return 3;
		}

		public bool getRes()
		{
			return res;
		}

		public void setRes(bool _res)
		{
			res = _res;
		}

		public int GetBufSize()
		{
			int bufSize = 1;
			return bufSize;
		}

		public int GetFullPackBufSize()
		{
			int bufSize = 3;
			return bufSize;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// Any non-zero byte reads as true. Writing emits only 1 or 0, so the body is always
			// one byte and the full package three.
			res = (_buf.get() == 0 ? false : true);
			return;
		}

		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.put(res == true ? (byte)1 : (byte)0);
			return;
		}

		public byte[] makeFullPackage()
		{
			// 需要根据结构体字节数重新调整size
			int i_size = this.GetBufSize() + 2;
			ALProtocolBuf buf = ALProtocolBuf.allocate(i_size);
			buf.put(1);
			buf.put(3);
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
			_recBuf.put(3);
			PutUnzipBuf(_recBuf);
		}

		public byte[] makePackage()
		{
			// 需要根据结构体字节数重新调整size
			int i_size = this.GetBufSize();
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
