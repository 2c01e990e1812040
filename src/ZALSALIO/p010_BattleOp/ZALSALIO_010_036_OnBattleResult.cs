/*
 * Carries a battle settlement result: fixed score and id fields plus three variable-length lists
 * of obtained items, guild display items and honor entries, each decoded into its own element
 * type. PutUnzipBuf writes the fields in one fixed order and writes each list as a 16-bit count
 * followed by element blocks that each start with a 4-byte length. ReadUnzipBuf reads the same
 * order and uses that length to jump past each element. GetBufSize mirrors this layout to size the
 * buffer that makeFullPackage and makePackage allocate, so a field added to any of these three
 * methods has to be added to all three.
 */
using UnityEngine;
using System.Collections.Generic;
using PelneVia;
using Common;

namespace ZALSALIO.p010_BattleOp
{
	/* 战斗速报结果 */
	public class ZALSALIO_010_036_OnBattleResult: _IALProtocolStructure
	{
		/* 战勋，已废弃 */
		private		long											grades				;
		/* 星勋 */
		private		int												starhoner			;
		/* 战斗结算时获取的荣誉道具 */
		private		long											legendscore			;
		/* 获得的物品列表 */
		private		List<ZALSALIO_UniformItemChg>					itemList			;
		/* 房间类型 */
		private		int												roomType			;
		/* 结算时源鼓舞积分 */
		private		long											srcSummonScore		;
		/* 结算时鼓舞积分 */
		private		long											summonScore			;
		/* 被鼓舞玩家id */
		private		long											summonId			;
		/* 公会结算需要显示的道具 */
		private		List<ZALSALIO_UniformItem>						guildPlusShowItemList;
		/* 战斗结算时获取的荣誉信息 */
		private		List<ZALSALIO_010_036_PlayerHonor>				honorList			;
		
		/// <summary>
		/// All three lists start empty rather than null, so the add methods and the size and write
		/// loops use them without checks.
		/// </summary>
		public ZALSALIO_010_036_OnBattleResult()
		{
			grades				=	0			;
			starhoner			=	0			;
			legendscore			=	0			;
			itemList			=	new List<ZALSALIO_UniformItemChg>();
			roomType			=	0			;
			srcSummonScore		=	0			;
			summonScore			=	0			;
			summonId			=	0			;
			guildPlusShowItemList	=	new List<ZALSALIO_UniformItem>();
			honorList			=	new List<ZALSALIO_010_036_PlayerHonor>();
		}

		public byte	getMainOrder() { return 010; }
		public byte	getSubOrder()  { return 036; }
		
		/* 战勋，已废弃 */
		public	long		getGrades()
		{
			return grades;
		}

		/* 战勋，已废弃 */
		public	void	setGrades( long _grades )
		{
			grades	= _grades;
		}
		
		/* 星勋 */
		public	int		getStarhoner()
		{
			return starhoner;
		}

		/* 星勋 */
		public	void	setStarhoner( int _starhoner )
		{
			starhoner	= _starhoner;
		}
		
		/* 战斗结算时获取的荣誉道具 */
		public	long		getLegendscore()
		{
			return legendscore;
		}

		/* 战斗结算时获取的荣誉道具 */
		public	void	setLegendscore( long _legendscore )
		{
			legendscore	= _legendscore;
		}
		
		/* 获得的物品列表 */
		public	List<ZALSALIO_UniformItemChg>	getItemList()
		{
			// Hands out the live list, so changes a caller makes to it show up in the next
			// GetBufSize and PutUnzipBuf.
			return itemList;
		}

		/* 获得的物品列表 */
		public	void	addItemList( ZALSALIO_UniformItemChg	_itemList )
		{
			itemList.Add( _itemList );
		}
		
		/* 房间类型 */
		public	int		getRoomType()
		{
			return roomType;
		}

		/* 房间类型 */
		public	void	setRoomType( int _roomType )
		{
			roomType	= _roomType;
		}
		
		/* 结算时源鼓舞积分 */
		public	long		getSrcSummonScore()
		{
			return srcSummonScore;
		}

		/* 结算时源鼓舞积分 */
		public	void	setSrcSummonScore( long _srcSummonScore )
		{
			srcSummonScore	= _srcSummonScore;
		}
		
		/* 结算时鼓舞积分 */
		public	long		getSummonScore()
		{
			return summonScore;
		}

		/* 结算时鼓舞积分 */
		public	void	setSummonScore( long _summonScore )
		{
			summonScore	= _summonScore;
		}
		
		/* 被鼓舞玩家id */
		public	long		getSummonId()
		{
			return summonId;
		}

		/* 被鼓舞玩家id */
		public	void	setSummonId( long _summonId )
		{
			summonId	= _summonId;
		}
		
		/* 公会结算需要显示的道具 */
		public	List<ZALSALIO_UniformItem>	getGuildPlusShowItemList()
		{
			return guildPlusShowItemList;
		}

		/* 公会结算需要显示的道具 */
		public	void	addGuildPlusShowItemList( ZALSALIO_UniformItem	_guildPlusShowItemList )
		{
			guildPlusShowItemList.Add( _guildPlusShowItemList );
		}
		
		/* 战斗结算时获取的荣誉信息 */
		public	List<ZALSALIO_010_036_PlayerHonor>	getHonorList()
		{
			return honorList;
		}

		/* 战斗结算时获取的荣誉信息 */
		public	void	addHonorList( ZALSALIO_010_036_PlayerHonor	_honorList )
		{
			honorList.Add( _honorList );
		}
		
		/// <summary>
		/// 48 covers the fixed fields: grades 8, starhoner 4, legendscore 8, roomType 4,
		/// srcSummonScore 8, summonScore 8 and summonId 8. Each list then adds a 2-byte count and,
		/// per element, a 4-byte length prefix plus the element: item elements add their own
		/// GetBufSize, guild items a flat 16, and honors 8 (PlayerHonor's size, hence 12 each).
		/// Example: one 10-byte item, no guild items and two honors give 48 + 2 + 14 + 2 + 2 + 24 =
		/// 92.
		/// </summary>
		public	int	GetBufSize() 	{ int iBufSize = 48;				iBufSize += 2;			for( int i = 0; i < itemList.Count; i++ ){ iBufSize += 4 + itemList[i].GetBufSize(); }			iBufSize += 2 + guildPlusShowItemList.Count * ( 4+16 );			iBufSize += 2 + honorList.Count * 12;			return iBufSize; }
		/// <summary>
		/// Same sum as GetBufSize plus 2 for the order bytes, so 94 in the example above.
		/// </summary>
		public	int	GetFullPackBufSize() 	{ int iBufSize = 50;				iBufSize += 2;			for( int i = 0; i < itemList.Count; i++ ){ iBufSize += 4 + itemList[i].GetBufSize(); }			iBufSize += 2 + guildPlusShowItemList.Count * ( 4+16 );			iBufSize += 2 + honorList.Count * 12;			return iBufSize; }
			
		/// <summary>
		/// Fills the fields in exactly the order PutUnzipBuf writes them. The lists are appended
		/// to, not cleared, so decoding into an instance that already holds entries keeps the old
		/// ones.
		/// </summary>
		public void	ReadUnzipBuf( ALProtocolBuf _buf )
		{
			grades		= _buf.getLong();
			starhoner		= _buf.getInt();
			legendscore		= _buf.getLong();
			// A count of zero or below leaves the loop unrun and the list as it was.
			short itemListCount	= _buf.getShort();
			for( int itemListCounti = 0; itemListCounti < itemListCount; ++itemListCounti )
			{
				ZALSALIO_UniformItemChg tempitemList = new ZALSALIO_UniformItemChg();
int tempitemListSize = _buf.getInt();
// The position just after the length prefix marks where this element's block starts.
int curitemListSize = _buf.getCurPos();
				tempitemList.ReadUnzipBuf( _buf );
// Jumping to start + declared length, instead of relying on how much the element read, keeps the
// stream aligned even when a sender's element block is longer than this reader decodes; the guild
// and honor loops below do the same.
_buf.setPosition(curitemListSize + tempitemListSize);
				itemList.Add( tempitemList );
			}
			roomType		= _buf.getInt();
			srcSummonScore		= _buf.getLong();
			summonScore		= _buf.getLong();
			summonId		= _buf.getLong();
			short guildPlusShowItemListCount	= _buf.getShort();
			for( int guildPlusShowItemListCounti = 0; guildPlusShowItemListCounti < guildPlusShowItemListCount; ++guildPlusShowItemListCounti )
			{
				ZALSALIO_UniformItem tempguildPlusShowItemList = new ZALSALIO_UniformItem();
int tempguildPlusShowItemListSize = _buf.getInt();
int curguildPlusShowItemListSize = _buf.getCurPos();
				tempguildPlusShowItemList.ReadUnzipBuf( _buf );
_buf.setPosition(curguildPlusShowItemListSize + tempguildPlusShowItemListSize);
				guildPlusShowItemList.Add( tempguildPlusShowItemList );
			}
			short honorListCount	= _buf.getShort();
			for( int honorListCounti = 0; honorListCounti < honorListCount; ++honorListCounti )
			{
				ZALSALIO_010_036_PlayerHonor temphonorList = new ZALSALIO_010_036_PlayerHonor();
int temphonorListSize = _buf.getInt();
int curhonorListSize = _buf.getCurPos();
				temphonorList.ReadUnzipBuf( _buf );
_buf.setPosition(curhonorListSize + temphonorListSize);
				honorList.Add( temphonorList );
			}
		}
		
		public void	PutUnzipBuf( ALProtocolBuf _buf )
		{
			_buf.putLong( grades );
			_buf.putInt( starhoner );
			_buf.putLong( legendscore );
			// Counts go out as 16-bit shorts, so each list must stay within 32767 entries to be
			// written and read back as the same count.
			_buf.putShort((short)itemList.Count);
			for( int itemListPutIdx = 0; itemListPutIdx < itemList.Count; ++itemListPutIdx )
			{
				// The length prefix is the element's own GetBufSize, which is what lets the reader
				// skip to the next element.
				_buf.putInt( itemList[itemListPutIdx].GetBufSize() );
				itemList[itemListPutIdx].PutUnzipBuf( _buf );
			}
			_buf.putInt( roomType );
			_buf.putLong( srcSummonScore );
			_buf.putLong( summonScore );
			_buf.putLong( summonId );
			_buf.putShort((short)guildPlusShowItemList.Count);
			for( int guildPlusShowItemListPutIdx = 0; guildPlusShowItemListPutIdx < guildPlusShowItemList.Count; ++guildPlusShowItemListPutIdx )
			{
				_buf.putInt( guildPlusShowItemList[guildPlusShowItemListPutIdx].GetBufSize() );
				guildPlusShowItemList[guildPlusShowItemListPutIdx].PutUnzipBuf( _buf );
			}
			_buf.putShort((short)honorList.Count);
			for( int honorListPutIdx = 0; honorListPutIdx < honorList.Count; ++honorListPutIdx )
			{
				_buf.putInt( honorList[honorListPutIdx].GetBufSize() );
				honorList[honorListPutIdx].PutUnzipBuf( _buf );
			}
		}
		
		public byte[] makeFullPackage()
		{
			int iBufSize = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate( iBufSize );
			_buf.put( getMainOrder() );
			_buf.put( getSubOrder() );
			
			PutUnzipBuf( _buf );
			
			return _buf.getBuf();
		}
		public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if (_recBuf == null)
			{
				return;
			}
			
			_recBuf.put( getMainOrder() );
			_recBuf.put( getSubOrder() );
			
			PutUnzipBuf( _recBuf );
		}
		
		public byte[] makePackage()
		{
			int iBufSize = GetBufSize();
			ALProtocolBuf _buf = ALProtocolBuf.allocate( iBufSize );
		
			PutUnzipBuf( _buf );
			
			return _buf.getBuf();
		}
		
		public void readPackage( byte[] _buf )
		{
			ALProtocolBuf buf = new ALProtocolBuf( _buf );
			ReadUnzipBuf( buf );
		}
		
		public void readPackage( ALProtocolBuf _buf )
		{
			ReadUnzipBuf( _buf );
		}
	}
}
