/*
 * Reports that another player turned down joining a team, holding their uid, name and an int
 * reject type, as main order 2, sub order 26. PutUnzipBuf writes the uid, name and reject type in
 * that order. ReadUnzipBuf must read them the same way because the name has a variable length. The
 * package methods add or omit the two order bytes.
 */
using UnityEngine;
using Common;

namespace ZALSALIO.p002_MatchOp
{
	//##protocol## <serverbean>
	public class ZALSALIO_002_026_OnOtherRejectJoinTeam:PelneVia._IALProtocolStructure
	{
		private long uid;
		private string playerName;
		private int rejectType;

		public ZALSALIO_002_026_OnOtherRejectJoinTeam()
		{
			uid = 0;
			// Starts as an empty string so GetStringBufSize and putString have a value before
			// setPlayerName is called.
			playerName = string.Empty;
			rejectType = 0;
		}
		public byte getMainOrder()
		{
			return 2;
		}
		public byte getSubOrder()
		{
			return 26;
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
		public string getPlayerName()
		{
			return playerName;
		}
		public void setPlayerName(string _playerName)
		{
			playerName = _playerName;
		}
		public int getRejectType()
		{
			return rejectType;
		}
		public void setRejectType(int _rejectType)
		{
			rejectType = _rejectType;
		}
		
		public int GetBufSize()
		{
			// 12 is the 8-byte uid plus the 4-byte reject type. The name's share comes from
			// GetStringBufSize, whose layout belongs to the library.
			int bufSize = 12;
			bufSize += PelneVia.ALProtocolCommon.GetStringBufSize(playerName);
			return bufSize;
		}
		
		public int GetFullPackBufSize()
		{
			// Two more than GetBufSize for the order bytes.
			int bufSize = 14;
			bufSize += PelneVia.ALProtocolCommon.GetStringBufSize(playerName);
			return bufSize;
		}
		
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			uid = _buf.getLong();
			// The string sits between the two fixed fields, so rejectType can be read only after
			// getString has moved past the name.
			playerName = _buf.getString();
			rejectType = _buf.getInt();
		}
		
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			_buf.putLong(uid);
			_buf.putString(playerName);
			_buf.putInt(rejectType);
		}
		
		//----
		public byte[] makeFullPackage()
		{
			int bufSize = GetBufSize()+2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			buf.put(2);
			buf.put(26);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			if(_recBuf == null)
				return;
			_recBuf.put(2);
			_recBuf.put(26);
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
