/*
 * Holds a match-confirmation update with an expiry value, a list of player entries, dungeon and
 * match ids and a card selector type, and converts it to and from an ALProtocolBuf byte layout.
 * PutUnzipBuf writes the fields in a fixed order, and ReadUnzipBuf reads them back in that same
 * order. The package methods wrap those two calls, with or without a two-byte header of main order
 * 2 and sub order 20. Each player entry is written behind its own 4-byte length so the reader can
 * jump past it.
 */
using UnityEngine;
using Common;
using System.Collections.Generic;

namespace ZALSALIO.p002_MatchOp
{
	//##protocol## <serverbean>
	public class ZALSALIO_002_020_OnMatchConfirmInfoUpdate:PelneVia._IALProtocolStructure
	{
		private long expiredTime;
		private List<ZALSALIO_MatchPlayerInfo> playerList;
		private long dungeonId;
		private long matchId;
		private int cardSelectorType;

		public ZALSALIO_002_020_OnMatchConfirmInfoUpdate()
		{
			expiredTime = 0;
			playerList = new List<ZALSALIO_MatchPlayerInfo> ();
			dungeonId = 0;
			matchId = 0;
			cardSelectorType = 0;
		}
		public byte getMainOrder()
		{
			return 2;
		}
		public byte getSubOrder()
		{
			return 20;
		}
		
		//////////////////////////////////////////////////////////////////////////
		public long getExpiredTime()
		{
			return expiredTime;
		}
		public void setExpiredTime(long _expiredTime)
		{
			expiredTime = _expiredTime;
		}

		public List<ZALSALIO_MatchPlayerInfo> getPlayerList()
		{
			return playerList;
		}

		public void addPlayerList(ZALSALIO_MatchPlayerInfo _playerList)
		{
			playerList.Add (_playerList);
		}


		public long getDungeonId()
		{
			return dungeonId;
		}
		public void setDungeonId(long _dungeonId)
		{
			dungeonId = _dungeonId;
		}
		public long getMatchId()
		{
			return matchId;
		}
		public void setMatchId(long _matchId)
		{
			matchId = _matchId;
		}
		public int getCardSelectorType()
		{
			return cardSelectorType;
		}
		public void setCardSelectorType(int _cardSelectorType)
		{
			cardSelectorType = _cardSelectorType;
		}
		
		/// <summary>
		/// The 28 covers the fixed fields: 8 bytes for each of the three longs and 4 for the int.
		/// The 2 covers the short count. Each player adds a 4-byte length prefix plus its own size,
		/// so two players of 10 bytes each give 28+2+14+14 = 58.
		/// </summary>
		public int GetBufSize()
		{
			int bufSize = 28;
			bufSize += 2;
			for(int i = 0; i < playerList.Count; i++)
			{
				bufSize += 4+playerList[i].GetBufSize();
			}
			return bufSize;
		}
		
		/// <summary>
		/// This is GetBufSize plus 2 for the main and sub order bytes, so the two-player example
		/// gives 60.
		/// </summary>
		public int GetFullPackBufSize()
		{
			int bufSize = 30;
			bufSize += 2;
			for(int i = 0; i < playerList.Count; i++)
			{
				bufSize += 4+playerList[i].GetBufSize();
			} 
			return bufSize;
		}
		
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			expiredTime = _buf.getLong();
			// The count is a 16-bit value. Entries read here are appended to whatever the list
			// already holds.
			short _playerList_size = _buf.getShort();
			for(int i = 0; i < _playerList_size; i++)
			{
				Common.ZALSALIO_MatchPlayerInfo unit_playerList = new Common.ZALSALIO_MatchPlayerInfo();
				int unit_playerList_size = _buf.getInt();
				int unit_playerList_pos = _buf.getCurPos();
				unit_playerList.ReadUnzipBuf(_buf);
				// Jumps to the end recorded by the length prefix, so the next field is read from
				// the right place even if the entry's ReadUnzipBuf consumed fewer bytes than were
				// written.
				_buf.setPosition(unit_playerList_pos+unit_playerList_size);
				playerList.Add (unit_playerList);
			}
			dungeonId = _buf.getLong();
			matchId = _buf.getLong();
			cardSelectorType = _buf.getInt();
		}
		
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			_buf.putLong(expiredTime);
			// The cast keeps only 16 bits, so the list must stay under 32768 entries for
			// ReadUnzipBuf to read the same count back.
			_buf.putShort((short)playerList.Count);
			for(int i = 0; i < playerList.Count; i++)
			{
				// The reader seeks by this prefix, so it must equal the number of bytes the
				// entry's PutUnzipBuf writes.
				_buf.putInt(playerList[i].GetBufSize());
				playerList[i].PutUnzipBuf(_buf);
			}
			_buf.putLong(dungeonId);
			_buf.putLong(matchId);
			_buf.putInt(cardSelectorType);
		}
		
		//----
		public byte[] makeFullPackage()
		{
			// The extra 2 bytes hold the order pair written next. These literals must match
			// getMainOrder and getSubOrder.
			int bufSize = GetBufSize()+2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			buf.put(2);
			buf.put(20);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			if(_recBuf == null)
				return;
			_recBuf.put(2);
			_recBuf.put(20);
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
			// Passes the array straight to ReadUnzipBuf, so it expects the makePackage layout
			// without the two order bytes.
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
