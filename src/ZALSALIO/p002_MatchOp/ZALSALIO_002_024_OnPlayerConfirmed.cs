/*
 * Reports that one player confirmed, identified by an 8-byte uid, as main order 2, sub order 24.
 * The body is the uid alone. makeFullPackage puts the two order bytes in front, and makePackage
 * writes the bare body.
 */
using UnityEngine;
using Common;

namespace ZALSALIO.p002_MatchOp
{
	//##protocol## <serverbean>
	public class ZALSALIO_002_024_OnPlayerConfirmed:PelneVia._IALProtocolStructure
	{
		private long uid;

		public ZALSALIO_002_024_OnPlayerConfirmed()
		{
			uid = 0;
		}
		public byte getMainOrder()
		{
			return 2;
		}
		public byte getSubOrder()
		{
			return 24;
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
		
		public int GetBufSize()
		{
			// One long, 8 bytes, whatever the uid value.
			int bufSize = 8;
			return bufSize;
		}
		
		public int GetFullPackBufSize()
		{
			// 8 bytes plus the two order bytes.
			int bufSize = 10;
			return bufSize;
		}
		
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			uid = _buf.getLong();
		}
		
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			_buf.putLong(uid);
		}
		
		//----
		public byte[] makeFullPackage()
		{
			int bufSize = GetBufSize()+2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			buf.put(2);
			buf.put(24);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			// Returns quietly on null. Otherwise it appends the header and body at the buffer's
			// current position.
			if(_recBuf == null)
				return;
			_recBuf.put(2);
			_recBuf.put(24);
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
			// The array must begin with the uid, as in the makePackage form, because no order
			// bytes are skipped.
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
