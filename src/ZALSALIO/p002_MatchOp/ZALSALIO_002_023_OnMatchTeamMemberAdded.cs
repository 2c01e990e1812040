/*
 * Announces an added team member by wrapping one ZALSALIO_MatchTeamMember, with main order 2 and
 * sub order 23. The member is written behind a 4-byte length taken from its GetBufSize. The reader
 * uses that length to land exactly after the member. The package methods add or leave out the two
 * order bytes.
 */
using UnityEngine;
using Common;

namespace ZALSALIO.p002_MatchOp
{
	//##protocol## <serverbean>
	public class ZALSALIO_002_023_OnMatchTeamMemberAdded:PelneVia._IALProtocolStructure
	{
		private ZALSALIO_MatchTeamMember member;

		public ZALSALIO_002_023_OnMatchTeamMemberAdded()
		{
			// Starts with an empty member so GetBufSize and PutUnzipBuf have an object to call
			// before setMember is used.
			member = new ZALSALIO_MatchTeamMember();
		}
		public byte getMainOrder()
		{
			return 2;
		}
		public byte getSubOrder()
		{
			return 23;
		}
		
		//////////////////////////////////////////////////////////////////////////
		public ZALSALIO_MatchTeamMember getMember()
		{
			return member;
		}
		public void setMember(ZALSALIO_MatchTeamMember _member)
		{
			member = _member;
		}
		
		public int GetBufSize()
		{
			// There are no fixed fields; only the 4-byte length prefix and the member itself
			// count. A 20-byte member gives 24 here and 26 from GetFullPackBufSize.
			int bufSize = 0;
			bufSize += 4+member.GetBufSize();
			return bufSize;
		}
		
		public int GetFullPackBufSize()
		{
			int bufSize = 2;
			bufSize += 4+member.GetBufSize();
			return bufSize;
		}
		
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			int unit_member_size = _buf.getInt();
			int unit_member_pos = _buf.getCurPos();
			member.ReadUnzipBuf(_buf);
			// Seeks to the recorded end, so the position after this call follows the prefix rather
			// than however much member.ReadUnzipBuf consumed.
			_buf.setPosition(unit_member_pos+unit_member_size);
		}
		
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			// The prefix is recomputed from the member at write time. It matches what the member's
			// PutUnzipBuf writes only if the member's GetBufSize is accurate.
			_buf.putInt(member.GetBufSize());
			member.PutUnzipBuf(_buf);
		}
		
		//----
		public byte[] makeFullPackage()
		{
			int bufSize = GetBufSize()+2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			buf.put(2);
			buf.put(23);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			if(_recBuf == null)
				return;
			_recBuf.put(2);
			_recBuf.put(23);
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
