/*
 * Carries a team member's uid and updated Common_Lineup as main order 2, sub order 25. PutUnzipBuf
 * writes the uid, then the lineup behind a 4-byte length taken from its GetBufSize. ReadUnzipBuf
 * reads them in the same order and uses that length to skip to the end of the lineup. The package
 * methods add or omit the two order bytes.
 */
using UnityEngine;
using Common;

namespace ZALSALIO.p002_MatchOp
{
	//##protocol## <serverbean>
	public class ZALSALIO_002_025_OnTeamMemberLineUpdated:PelneVia._IALProtocolStructure
	{
		private long uid;
		private Common_Lineup lineupInfo;

		public ZALSALIO_002_025_OnTeamMemberLineUpdated()
		{
			uid = 0;
			// A fresh lineup is created so that sizing and writing work before setLineupInfo is
			// called.
			lineupInfo = new Common_Lineup();
		}
		public byte getMainOrder()
		{
			return 2;
		}
		public byte getSubOrder()
		{
			return 25;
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

		public Common_Lineup getLineupInfo()
		{
			return lineupInfo;
		}
		public void setLineupInfo(Common_Lineup _lineupInfo)
		{
			lineupInfo = _lineupInfo;
		}
		
		public int GetBufSize()
		{
			// 8 bytes for the uid, then 4 for the length prefix plus the lineup's own size. A
			// 30-byte lineup gives 42.
			int bufSize = 8;
			bufSize += 4+lineupInfo.GetBufSize();
			return bufSize;
		}
		
		public int GetFullPackBufSize()
		{
			// Two more than GetBufSize for the order bytes, which is 44 in the same example.
			int bufSize = 10;
			bufSize += 4+lineupInfo.GetBufSize();
			return bufSize;
		}
		
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			uid = _buf.getLong();
			int unit_lineupInfo_size = _buf.getInt();
			int unit_lineupInfo_pos = _buf.getCurPos();
			lineupInfo.ReadUnzipBuf(_buf);
			// Jumps to the recorded end of the lineup, so any bytes the lineup left unread are
			// skipped.
			_buf.setPosition(unit_lineupInfo_pos+unit_lineupInfo_size);
		}
		
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			_buf.putLong(uid);
			// The reader trusts this length to find the end, so it must equal the number of bytes
			// the lineup's PutUnzipBuf writes.
			_buf.putInt(lineupInfo.GetBufSize());
			lineupInfo.PutUnzipBuf(_buf);
		}
		
		//----
		public byte[] makeFullPackage()
		{
			int bufSize = GetBufSize()+2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			buf.put(2);
			buf.put(25);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			if(_recBuf == null)
				return;
			_recBuf.put(2);
			_recBuf.put(25);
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
