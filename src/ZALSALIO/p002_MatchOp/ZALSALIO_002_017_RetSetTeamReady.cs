/*
 *  设置队伍准备
 */

namespace ZALSALIO.p002_MatchOp{
	/// <summary>
	/// Reply to setting the team ready state, holding only an int error code. Its full package is
	/// order bytes 2 and 17 then the 4-byte code. The make methods build either that or the body
	/// alone, and the read methods decode the body alone.
	/// </summary>
	public class ZALSALIO_002_017_RetSetTeamReady:PelneVia._IALProtocolStructure
	{
		/*
		*  错误码
		*/
		private int errorCode;
		

		public ZALSALIO_002_017_RetSetTeamReady()
		{
			// The code starts at 0 until ReadUnzipBuf or setErrorCode sets it.
			errorCode = 0;
		}

		public byte getMainOrder(){ return 2; }
		public byte getSubOrder(){ return 17; }
		/**
		* @return 错误码
		 */
		public int getErrorCode()
		{
			return errorCode;
		}
		/**
		* @param _errorCode 错误码
		 */
		public void setErrorCode(int _errorCode)
		{
			this.errorCode = _errorCode;
		}

		public int GetBufSize()
		{
			// A single 4-byte int.
			int _retSize = 4;
			return _retSize;
		}
		/// <summary>
		/// 4 body bytes plus the two order bytes = 6.
		/// </summary>
		public int GetFullPackBufSize()
		{
			// order 2;
			int _retSize = 6;
			return _retSize;
		}
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			errorCode = _buf.getInt();
		}
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			_buf.putInt(errorCode);
		}

		public byte[] makeFullPackage()
		{
			// Allocates 6 bytes: order bytes 2 and 17, then the code.
			int _retPackageSize = GetBufSize() + 2;
			PelneVia.ALProtocolBuf _retBuf = PelneVia.ALProtocolBuf.allocate(_retPackageSize);
			_retBuf.put(getMainOrder());
			_retBuf.put(getSubOrder());
			PutUnzipBuf(_retBuf);
			return _retBuf.getBuf();
		}
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			// Writes nothing when the target is null.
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
