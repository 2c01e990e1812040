/*
 * Reports a cancelled search with a match player count, a uid and a player name, as main order 2,
 * sub order 27. PutUnzipBuf writes the fields as int, long, then string, and ReadUnzipBuf reads
 * them back in that order. The package methods put the two order bytes in front or leave them off.
 */
using UnityEngine;
using Common;

namespace ZALSALIO.p002_MatchOp
{
	//##protocol## <serverbean>
	public class ZALSALIO_002_027_OnCanceledSearching:PelneVia._IALProtocolStructure
	{
		private int matchPlayerNum;
		private long uid;
		private string playerName;

		public ZALSALIO_002_027_OnCanceledSearching()
		{
			matchPlayerNum = 0;
			uid = 0;
			// Empty rather than null so sizing and writing work on a new instance.
			playerName = string.Empty;
		}
		public byte getMainOrder()
		{
			return 2;
		}
		public byte getSubOrder()
		{
			return 27;
		}
		
		//////////////////////////////////////////////////////////////////////////
		public int getMatchPlayerNum()
		{
			return matchPlayerNum;
		}
		public void setMatchPlayerNum(int _matchPlayerNum)
		{
			matchPlayerNum = _matchPlayerNum;
		}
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
		
		public int GetBufSize()
		{
			// 4 bytes for matchPlayerNum plus 8 for uid, with the name's size added from
			// GetStringBufSize.
			int bufSize = 12;
			bufSize += PelneVia.ALProtocolCommon.GetStringBufSize(playerName);
			return bufSize;
		}
		
		public int GetFullPackBufSize()
		{
			// The same as GetBufSize plus the two order bytes.
			int bufSize = 14;
			bufSize += PelneVia.ALProtocolCommon.GetStringBufSize(playerName);
			return bufSize;
		}
		
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			matchPlayerNum = _buf.getInt();
			uid = _buf.getLong();
			playerName = _buf.getString();
		}
		
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			_buf.putInt(matchPlayerNum);
			_buf.putLong(uid);
			// The name comes last, so its variable length does not shift where the fixed fields
			// are read.
			_buf.putString(playerName);
		}
		
		//----
		public byte[] makeFullPackage()
		{
			// The header bytes 2 and 27 are literals here and must stay equal to getMainOrder and
			// getSubOrder.
			int bufSize = GetBufSize()+2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			buf.put(2);
			buf.put(27);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			if(_recBuf == null)
				return;
			_recBuf.put(2);
			_recBuf.put(27);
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
