/*
 * Holds one player's record and converts it to and from the ALProtocolBuf wire format. PutUnzipBuf
 * writes the scalar fields and then six lists, and ReadUnzipBuf reads them back in the same order.
 * Each list goes out as a 16-bit count followed by entries, and each entry carries a 4-byte length
 * prefix. GetBufSize predicts the exact byte count, so makePackage and makeFullPackage can
 * allocate a buffer of that size before writing. The order bytes are zero here, and
 * ZALSALIO_001_006_RetLookUpOtherPlayerInfo embeds this record behind its own length prefix.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PelneVia;
using Common;
namespace ZALSALIO.p001_BasicOp {
	/// <summary>
	/// 角色数据
	/// </summary>
	public class ZALSALIO_001_006_Inter_PlayerInfo : _IALProtocolStructure
	{
		
		//用户ID

		private Int64 uid; 
		
		//用户名称

		private string playerName;
		
		//用户经验

		private Int64 exp; 
		
		//军团ID

		private Int64 guildId; 
		
		//军团名称

		private string guildName;
		
		//角色基础信息

		private List<global::Common.ZALSALIO_PlayerParam> playerParams;
		
		//用户阵型

		private List<global::Common.ZALSALIO_PlayerCommonLineup> lineups;
		
		//用户货币

		private List<global::Common.ZALSALIO_Currency> currencys;
		
		//统计属性

		private List<global::Common.ZALSALIO_BattleStatInfo> statList;
		
		//巅峰对决统计

		private List<global::Common.ZALSALIO_SeasonRankInfo> rankList;
		
		//自由对战统计

		private List<global::Common.ZALSALIO_CasualStatInfo> casualStatList;
		
		/// <summary>
		/// Strings start as string.Empty and every list starts empty, so the size, put and read
		/// methods can touch every field of a new object without null checks.
		/// </summary>
		public ZALSALIO_001_006_Inter_PlayerInfo()
		{
			uid = 0;
			playerName = string.Empty;
			exp = 0;
			guildId = 0;
			guildName = string.Empty;
			playerParams = new List<global::Common.ZALSALIO_PlayerParam>();
			lineups = new List<global::Common.ZALSALIO_PlayerCommonLineup>();
			currencys = new List<global::Common.ZALSALIO_Currency>();
			statList = new List<global::Common.ZALSALIO_BattleStatInfo>();
			rankList = new List<global::Common.ZALSALIO_SeasonRankInfo>();
			casualStatList = new List<global::Common.ZALSALIO_CasualStatInfo>();
		}

		/// <summary>
		/// Returns 0 for both order bytes. Here this type travels nested inside
		/// ZALSALIO_001_006_RetLookUpOtherPlayerInfo, which writes the real order bytes 0x1/0x6.
		/// </summary>
		public byte getMainOrder()
		{
			return 0x0;
		}
		
		public byte getSubOrder()
		{
			return 0x0;
		}
		
		public Int64 getUid()
		{
			return uid;		
		}
		
		public void setUid(Int64 _uid)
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
		
		public Int64 getExp()
		{
			return exp;		
		}
		
		public void setExp(Int64 _exp)
		{
			exp = _exp;		
		}
		
		public Int64 getGuildId()
		{
			return guildId;		
		}
		
		public void setGuildId(Int64 _guildId)
		{
			guildId = _guildId;		
		}
		
		public string getGuildName()
		{
			return guildName;		
		}
		
		public void setGuildName(string _guildName)
		{
			guildName = _guildName;		
		}
		
		/// <summary>
		/// Returns the live list rather than a copy, so a caller's changes are what gets
		/// serialized. The lists have no setter and only grow, through the add methods or
		/// ReadUnzipBuf.
		/// </summary>
		public List<global::Common.ZALSALIO_PlayerParam> getPlayerParams()
		{
			return playerParams;		
		}
		
		public void addPlayerParams(global::Common.ZALSALIO_PlayerParam _playerParams)
		{
			playerParams.Add(_playerParams);		
		}
		
		public List<global::Common.ZALSALIO_PlayerCommonLineup> getLineups()
		{
			return lineups;		
		}
		
		public void addLineups(global::Common.ZALSALIO_PlayerCommonLineup _lineups)
		{
			lineups.Add(_lineups);		
		}
		
		public List<global::Common.ZALSALIO_Currency> getCurrencys()
		{
			return currencys;		
		}
		
		public void addCurrencys(global::Common.ZALSALIO_Currency _currencys)
		{
			currencys.Add(_currencys);		
		}
		
		public List<global::Common.ZALSALIO_BattleStatInfo> getStatList()
		{
			return statList;		
		}
		
		public void addStatList(global::Common.ZALSALIO_BattleStatInfo _statList)
		{
			statList.Add(_statList);		
		}
		
		public List<global::Common.ZALSALIO_SeasonRankInfo> getRankList()
		{
			return rankList;		
		}
		
		public void addRankList(global::Common.ZALSALIO_SeasonRankInfo _rankList)
		{
			rankList.Add(_rankList);		
		}
		
		public List<global::Common.ZALSALIO_CasualStatInfo> getCasualStatList()
		{
			return casualStatList;		
		}
		
		public void addCasualStatList(global::Common.ZALSALIO_CasualStatInfo _casualStatList)
		{
			casualStatList.Add(_casualStatList);		
		}
		
		/// <summary>
		/// Adds up the body size without the two order bytes. The base of 24 matches the three
		/// Int64 fields (uid, exp, guildId) at 8 bytes each. Example: with 1 param, 2 currencies
		/// and every other list empty, the total is 24 + (2+16) + 2 + (2+32) + 2 + 2 + 2 = 84, plus
		/// the two string sizes.
		/// </summary>
		public int GetBufSize()
		{
			//获取数据的大小

			int bufSize = 24;
			bufSize += ALProtocolCommon.GetStringBufSize(playerName);
			bufSize += ALProtocolCommon.GetStringBufSize(guildName);
			// PlayerParams, currencys, statList, rankList and casualStatList are counted at a
			// fixed size per entry (16, 16, 20, 24, 32). Each figure must stay equal to what
			// PutUnzipBuf writes for one entry, because makePackage allocates exactly this total.
			bufSize = bufSize + 2 + (playerParams.Count * 16);
			bufSize += 2;
			// Lineups have no fixed size, so each one is measured as its 4-byte length prefix plus
			// its own GetBufSize.
			for(int i = 0; i < lineups.Count; i++)
			{
				bufSize = bufSize + 4 + lineups[i].GetBufSize();
				
			}
			bufSize = bufSize + 2 + (currencys.Count * 16);
			bufSize = bufSize + 2 + (statList.Count * 20);
			bufSize = bufSize + 2 + (rankList.Count * 24);
			bufSize = bufSize + 2 + (casualStatList.Count * 32);
			
			return bufSize;
		}

		/// <summary>
		/// Gives the same sum as GetBufSize plus 2 for the main and sub order bytes, which is why
		/// the base is 26 instead of 24.
		/// </summary>
		public int GetFullPackBufSize()
		{
			//获取数据的大小

			int bufSize = 26;
			bufSize += ALProtocolCommon.GetStringBufSize(playerName);
			bufSize += ALProtocolCommon.GetStringBufSize(guildName);
			bufSize = bufSize + 2 + (playerParams.Count * 16);
			bufSize += 2;
			for(int i = 0; i < lineups.Count; i++)
			{
				bufSize = bufSize + 4 + lineups[i].GetBufSize();
				
			}
			bufSize = bufSize + 2 + (currencys.Count * 16);
			bufSize = bufSize + 2 + (statList.Count * 20);
			bufSize = bufSize + 2 + (rankList.Count * 24);
			bufSize = bufSize + 2 + (casualStatList.Count * 32);
			
			return bufSize;
		}

		/// <summary>
		/// Reads fields in exactly the order PutUnzipBuf writes them. Lists are appended to and
		/// never cleared, so a second read on the same object adds to the entries from the first.
		/// </summary>
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			uid = _buf.getLong();
			playerName = _buf.getString();
			exp = _buf.getLong();
			guildId = _buf.getLong();
			guildName = _buf.getString();
			// The count is a signed short. Zero or a negative value leaves the loop without adding
			// anything.
			short playerParamsSize = _buf.getShort();
			for(int i = 0; i < playerParamsSize; i++)
			{
				Common.ZALSALIO_PlayerParam playerParamsMsg = new Common.ZALSALIO_PlayerParam();
				int playerParamsMsgLen = _buf.getInt();
				// The position is saved after the length prefix so the next line can jump to
				// position + length. That puts the cursor on the next entry however many bytes the
				// entry's own ReadUnzipBuf consumed.
				int playerParamsMsgPos = _buf.getCurPos();
				playerParamsMsg.ReadUnzipBuf(_buf);
				_buf.setPosition(playerParamsMsgPos+playerParamsMsgLen);
				playerParams.Add(playerParamsMsg);
			}
			short lineupsSize = _buf.getShort();
			for(int i = 0; i < lineupsSize; i++)
			{
				Common.ZALSALIO_PlayerCommonLineup lineupsMsg = new Common.ZALSALIO_PlayerCommonLineup();
				int lineupsMsgLen = _buf.getInt();
				int lineupsMsgPos = _buf.getCurPos();
				lineupsMsg.ReadUnzipBuf(_buf);
				_buf.setPosition(lineupsMsgPos+lineupsMsgLen);
				lineups.Add(lineupsMsg);
			}
			short currencysSize = _buf.getShort();
			for(int i = 0; i < currencysSize; i++)
			{
				Common.ZALSALIO_Currency currencysMsg = new Common.ZALSALIO_Currency();
				int currencysMsgLen = _buf.getInt();
				int currencysMsgPos = _buf.getCurPos();
				currencysMsg.ReadUnzipBuf(_buf);
				_buf.setPosition(currencysMsgPos+currencysMsgLen);
				currencys.Add(currencysMsg);
			}
			short statListSize = _buf.getShort();
			for(int i = 0; i < statListSize; i++)
			{
				Common.ZALSALIO_BattleStatInfo statListMsg = new Common.ZALSALIO_BattleStatInfo();
				int statListMsgLen = _buf.getInt();
				int statListMsgPos = _buf.getCurPos();
				statListMsg.ReadUnzipBuf(_buf);
				_buf.setPosition(statListMsgPos+statListMsgLen);
				statList.Add(statListMsg);
			}
			short rankListSize = _buf.getShort();
			for(int i = 0; i < rankListSize; i++)
			{
				Common.ZALSALIO_SeasonRankInfo rankListMsg = new Common.ZALSALIO_SeasonRankInfo();
				int rankListMsgLen = _buf.getInt();
				int rankListMsgPos = _buf.getCurPos();
				rankListMsg.ReadUnzipBuf(_buf);
				_buf.setPosition(rankListMsgPos+rankListMsgLen);
				rankList.Add(rankListMsg);
			}
			short casualStatListSize = _buf.getShort();
			for(int i = 0; i < casualStatListSize; i++)
			{
				Common.ZALSALIO_CasualStatInfo casualStatListMsg = new Common.ZALSALIO_CasualStatInfo();
				int casualStatListMsgLen = _buf.getInt();
				int casualStatListMsgPos = _buf.getCurPos();
				casualStatListMsg.ReadUnzipBuf(_buf);
				_buf.setPosition(casualStatListMsgPos+casualStatListMsgLen);
				casualStatList.Add(casualStatListMsg);
			}
		}
		
		/// <summary>
		/// Must mirror ReadUnzipBuf field for field. Reordering either side shifts every later
		/// read.
		/// </summary>
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(uid);
			_buf.putString(playerName);
			_buf.putLong(exp);
			_buf.putLong(guildId);
			_buf.putString(guildName);
			// The count is cast to a 16-bit short, which is the width ReadUnzipBuf reads back with
			// getShort.
			_buf.putShort((short)playerParams.Count);
			for(int i = 0; i < playerParams.Count; i++)
			{
				// The prefix is the entry's own GetBufSize. The reader relies on it to skip to the
				// next entry.
				_buf.putInt(playerParams[i].GetBufSize());
				playerParams[i].PutUnzipBuf(_buf);
			}
			_buf.putShort((short)lineups.Count);
			for(int i = 0; i < lineups.Count; i++)
			{
				_buf.putInt(lineups[i].GetBufSize());
				lineups[i].PutUnzipBuf(_buf);
			}
			_buf.putShort((short)currencys.Count);
			for(int i = 0; i < currencys.Count; i++)
			{
				_buf.putInt(currencys[i].GetBufSize());
				currencys[i].PutUnzipBuf(_buf);
			}
			_buf.putShort((short)statList.Count);
			for(int i = 0; i < statList.Count; i++)
			{
				_buf.putInt(statList[i].GetBufSize());
				statList[i].PutUnzipBuf(_buf);
			}
			_buf.putShort((short)rankList.Count);
			for(int i = 0; i < rankList.Count; i++)
			{
				_buf.putInt(rankList[i].GetBufSize());
				rankList[i].PutUnzipBuf(_buf);
			}
			_buf.putShort((short)casualStatList.Count);
			for(int i = 0; i < casualStatList.Count; i++)
			{
				_buf.putInt(casualStatList[i].GetBufSize());
				casualStatList[i].PutUnzipBuf(_buf);
			}
		}
		/// <summary>
		/// 制作全包
		/// </summary>
		/// <returns>The full package.</returns>
		public byte[] makeFullPackage()
		{
			// Allocates the body size plus 2, writes the two order bytes (both zero for this
			// type), then the body.
			int length = GetBufSize() + 2;//2 协议包 MAIN SUB
			ALProtocolBuf _buf = ALProtocolBuf.allocate(length);
			_buf.put(this.getMainOrder());
			_buf.put(this.getSubOrder());
			this.PutUnzipBuf(_buf);
			return _buf.getBuf();
		}
		/// <summary>
		/// Writes into a buffer the caller supplies, which must have room for GetFullPackBufSize
		/// bytes. A null buffer makes the method return without writing.
		/// </summary>
		public void makeFullPackage(global::PelneVia.ALProtocolBuf _recBuf)
		{
			if(_recBuf == null)
			{
				return;
			}
			_recBuf.put(this.getMainOrder());
			_recBuf.put(this.getSubOrder());
			this.PutUnzipBuf(_recBuf);
		}
		/// <summary>
		/// 序列化
		/// </summary>
		/// <returns>The package.</returns>
		public byte[] makePackage()
		{
			// Produces only the body with no order bytes. This is the form readPackage expects,
			// since ReadUnzipBuf starts directly with uid.
			int length = GetBufSize();
			ALProtocolBuf _buf = ALProtocolBuf.allocate(length);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}
		/// <summary>
		/// 反序列化
		/// </summary>
		/// <param name="_buf">_buf.</param>
		public void readPackage(byte[] _buf)
		{
			// The bytes must start at the body. Output from makeFullPackage would have its two
			// order bytes read as part of uid.
			ALProtocolBuf ubuf = new ALProtocolBuf(_buf);
			this.ReadUnzipBuf(ubuf);
		}
		public void readPackage(ALProtocolBuf _buf)
		{
			this.ReadUnzipBuf(_buf);
		}
	}


}
