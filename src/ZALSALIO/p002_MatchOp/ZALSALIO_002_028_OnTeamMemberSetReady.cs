/*
 * Reports that a team member changed ready state, carrying the uid and a ready flag, as main order
 * 2, sub order 28. The body is an 8-byte uid followed by a single byte for the flag. PutUnzipBuf
 * and ReadUnzipBuf handle the body, and the package methods add or omit the two order bytes.
 */
using UnityEngine;
using Common;

namespace ZALSALIO.p002_MatchOp
{
	//##protocol## <serverbean>
	public class ZALSALIO_002_028_OnTeamMemberSetReady:PelneVia._IALProtocolStructure
	{
		private long uid;
		private bool isReady;

		public ZALSALIO_002_028_OnTeamMemberSetReady()
		{
			uid = 0;
			isReady = false;
		}
		public byte getMainOrder()
		{
			return 2;
		}
		public byte getSubOrder()
		{
			return 28;
		}
		
		//////////////////////////////////////////////////////////////////////////
		public long getUid()
		{
			return uid;
		}
		public void setUid(long _uid)
		{
			uid = _uid;
		}
		public bool getIsReady()
		{
			return isReady;
		}
		public void setIsReady(bool _isReady)
		{
			isReady = _isReady;
		}
		
		public int GetBufSize()
		{
			// 8 bytes for the uid plus 1 for the flag.
			int bufSize = 9;
			return bufSize;
		}
		
		public int GetFullPackBufSize()
		{
			// 9 bytes plus the two order bytes.
			int bufSize = 11;
			return bufSize;
		}
		
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			uid = _buf.getLong();
			// Any nonzero byte reads as true; only 0 reads as false.
			isReady = _buf.get()!=0;
		}
		
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			_buf.putLong(uid);
			// Writes exactly one byte, either 1 or 0.
			_buf.put(isReady?(byte)1:(byte)0);
		}
		
		//----
		public byte[] makeFullPackage()
		{
			int bufSize = GetBufSize()+2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			buf.put(2);
			buf.put(28);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			if(_recBuf == null)
				return;
			_recBuf.put(2);
			_recBuf.put(28);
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
