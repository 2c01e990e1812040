/*
 * Reply to a chat report, with main order 26 and sub order 7, whose body is a single int error
 * code. The body is always 4 bytes and the full package 6, the two extra being the order bytes
 * written by makeFullPackage; readPackage reads only the body.
 */
using PelneVia;

namespace ZALSALIO.p026_ChatOp
{
	// 通知客户端，举报回应
	public class ZALSALIO_026_007_RetReport : _IALProtocolStructure
	{
		private int errCode;

		public ZALSALIO_026_007_RetReport()
		{
			errCode = 0;
		}

		public byte getMainOrder()
		{
			return 26;
		}

		public byte getSubOrder()
		{
			return 7;
		}

		public int getErrCode()
		{
			return errCode;
		}

		public void setErrCode(int _errCode)
		{
			errCode = _errCode;
		}

		public int GetBufSize()
		{
			int bufSize = 4;
			return bufSize;
		}

		public int GetFullPackBufSize()
		{
			int bufSize = 6;
			return bufSize;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			errCode = _buf.getInt();
			return;
		}

		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(errCode);
			return;
		}

		public byte[] makeFullPackage()
		{
			// 需要根据结构体字节数重新调整size
			int i_size = this.GetBufSize() + 2;
			ALProtocolBuf buf = ALProtocolBuf.allocate(i_size);
			buf.put(26);
			buf.put(7);
			this.PutUnzipBuf(buf);
			return buf.getBuf();
		}

		/// <summary>
		/// Appends the header and body to the caller's buffer, and ignores a null buffer. Sizing
		/// that buffer, for example from GetFullPackBufSize, is left to the caller.
		/// </summary>
		public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if (_recBuf == null)
			{
				return;
			}
			_recBuf.put(26);
			_recBuf.put(7);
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
