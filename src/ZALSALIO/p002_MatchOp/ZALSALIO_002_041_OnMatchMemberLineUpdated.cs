/*
 * Carries a match member's uid and updated Common_Lineup as main order 2, sub order 41. The body
 * is the 8-byte uid, then a 4-byte length, then the lineup. ReadUnzipBuf reads in that order and
 * seeks past the lineup by the stored length. The package methods put the two order bytes in front
 * or leave them off.
 */
using UnityEngine;
using Common;

namespace ZALSALIO.p002_MatchOp
{
	//##protocol## <serverbean>
	public class ZALSALIO_002_041_OnMatchMemberLineUpdated:PelneVia._IALProtocolStructure
	{
		private long uid;
		private Common_Lineup lineupInfo;

		public ZALSALIO_002_041_OnMatchMemberLineUpdated()
		{
			uid = 0;
			// A new lineup is created so that calls made before setLineupInfo have an object to
			// work on.
			lineupInfo = new Common_Lineup();
		}
		public byte getMainOrder()
		{
			return 2;
		}
		public byte getSubOrder()
		{
			return 41;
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
			// 8 bytes for the uid, plus 4 for the prefix and the lineup's own size. A 12-byte
			// lineup gives 24 here and 26 from GetFullPackBufSize.
			int bufSize = 8;
			bufSize += 4+lineupInfo.GetBufSize();
			return bufSize;
		}
		
		public int GetFullPackBufSize()
		{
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
			// The seek lands after the lineup by its stored length, even if the lineup's
			// ReadUnzipBuf read fewer bytes.
			_buf.setPosition(unit_lineupInfo_pos+unit_lineupInfo_size);
		}
		
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			_buf.putLong(uid);
			// The reader relies on this length, so it must match what lineupInfo.PutUnzipBuf
			// writes.
			_buf.putInt(lineupInfo.GetBufSize());
			lineupInfo.PutUnzipBuf(_buf);
		}
		
		//----
		public byte[] makeFullPackage()
		{
			int bufSize = GetBufSize()+2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			buf.put(2);
			// The 41 must stay equal to getSubOrder.
			buf.put(41);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			if(_recBuf == null)
				return;
			_recBuf.put(2);
			_recBuf.put(41);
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
