/*
 * Carries a single int error code back from a lineup change made while confirming, as main order
 * 2, sub order 21. PutUnzipBuf and ReadUnzipBuf move that one int, and the package methods add or
 * omit the two order bytes.
 */
using UnityEngine;
using Common;

namespace ZALSALIO.p002_MatchOp
{
	//##protocol## <serverbean>
	public class ZALSALIO_002_021_RetChangeLineupOnConfirming:PelneVia._IALProtocolStructure
	{
		private int errorCode;

		public ZALSALIO_002_021_RetChangeLineupOnConfirming()
		{
			errorCode = 0;
		}
		public byte getMainOrder()
		{
			return 2;
		}
		public byte getSubOrder()
		{
			return 21;
		}
		
		//////////////////////////////////////////////////////////////////////////
		public int getErrorCode()
		{
			return errorCode;
		}
		public void setErrorCode(int _errorCode)
		{
			errorCode = _errorCode;
		}
		
		public int GetBufSize()
		{
			// The body is only the 4-byte error code, so its size never depends on the content.
			int bufSize = 4;
			return bufSize;
		}
		
		public int GetFullPackBufSize()
		{
			// 4 bytes for the code plus 2 for the order bytes.
			int bufSize = 6;
			return bufSize;
		}
		
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			errorCode = _buf.getInt();
		}
		
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			_buf.putInt(errorCode);
		}
		
		//----
		public byte[] makeFullPackage()
		{
			// Writes the order bytes 2 and 21 ahead of the body. Keep them in step with
			// getMainOrder and getSubOrder.
			int bufSize = GetBufSize()+2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			buf.put(2);
			buf.put(21);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			// A null buffer is ignored and no error is raised. Otherwise the header and body go at
			// the buffer's current position.
			if(_recBuf == null)
				return;
			_recBuf.put(2);
			_recBuf.put(21);
			PutUnzipBuf(_recBuf);
		}
		
		public byte[] makePackage()
		{
			int bufSize = GetBufSize();
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		
		public void readPackage(byte[] _buf)
		{
			PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf (_buf);
			ReadUnzipBuf(buf);
		}
		
		public void readPackage(PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
		
	}
	//##protocol## </serverbean>
}
