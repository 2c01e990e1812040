/*
 *  开始匹配
 */

namespace ZALSALIO.p002_MatchOp{
	/// <summary>
	/// Notice that matching has begun. It has no fields, so its full package is just the order
	/// bytes 2 and 12 with an empty body.
	/// </summary>
	public class ZALSALIO_002_012_OnMatchBegin:PelneVia._IALProtocolStructure
	{
		

		public ZALSALIO_002_012_OnMatchBegin()
		{
		}

		public byte getMainOrder(){ return 2; }
		public byte getSubOrder(){ return 12; }

		public int GetBufSize()
		{
			// With no fields, the body is 0 bytes and makePackage allocates an empty buffer.
			int _retSize = 0;
			return _retSize;
		}
		public int GetFullPackBufSize()
		{
			// order 2;
			int _retSize = 2;
			return _retSize;
		}
		/// <summary>
		/// Consumes nothing, so the buffer position is unchanged.
		/// </summary>
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
		}
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
		}

		public byte[] makeFullPackage()
		{
			// 0 + 2: the package holds only the main and sub order bytes.
			int _retPackageSize = GetBufSize() + 2;
			PelneVia.ALProtocolBuf _retBuf = PelneVia.ALProtocolBuf.allocate(_retPackageSize);
			_retBuf.put(getMainOrder());
			_retBuf.put(getSubOrder());
			PutUnzipBuf(_retBuf);
			return _retBuf.getBuf();
		}
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			if (_recBuf == null)
				return;
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}
		public byte[] makePackage()
		{
			int _retPackageSize = GetBufSize();
			PelneVia.ALProtocolBuf _retBuf = PelneVia.ALProtocolBuf.allocate(_retPackageSize);
			PutUnzipBuf(_retBuf);
			return _retBuf.getBuf();
		}
		public void readPackage(byte[] _buf)
		{
			PelneVia.ALProtocolBuf wBuf = new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(wBuf);
		}
		public void readPackage(PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
