/*
 * Holds one battle's settlement data. RefreshCurInfo snapshots the player's values before the
 * battle and zeroes the gain totals. OnGetBattleEnd stores the camps and surrendered teams.
 * onGetBattleResult stores grade, summon and item gains and picks the honor to display.
 * OnReplayEnd and OnPVEEnd only set the replay flag and room type. Gains are kept as a "real"
 * amount (item count) and a "src" amount (item source count). The guild bonus shares are moved out
 * of these into separate guild-plus totals.
 */
using UnityEngine;
using System.Collections.Generic;
using ZALSALIO.p010_BattleOp;

public class WCGBattleResultInfo
{
	/// <summary>
	/// The lst* values are the snapshot taken by RefreshCurInfo before the battle.
	/// </summary>
	public long lstPlayerLevel 
	{
		get{return (long)_m_lLstPlayerLevel;}
	}
	public long lstPlayerExp
	{
		get{return (long)_m_lLstPlayerExp;}
	}
	public long lstSummonScore
	{
		get{ return _m_lLstSummonScore;}
	}

	/// <summary>
	/// Summed by onGetBattleResult from P_EXP currency items. The exp guild bonus is subtracted
	/// from this total and kept in expGuildPlus.
	/// </summary>
	public long realAddExp
	{
		get{return (long)_m_lRealAddExp;}
	}
	public long srcAddExp
	{
		get{return (long)_m_lSrcAddExp;}
	}

	public long realAddSilver
	{
		get{return (long)_m_lRealAddSliver;}
	}
	public long srcAddSilver
	{
		get{return (long)_m_lSrcAddSilver;}
	}
	public long realAddGuildExp
	{
		get{return (long)_m_lRealAddGuildExp;}
	}
	public long srcAddGuildExp
	{
		get{return (long)_m_lSrcAddGuildExp;}
	}
	public long realAddSummonScore
	{
		get{return _m_lRealAddSummonScore;}
	}
	public long srcAddSummonScore
	{
		get{return _m_lSrcAddSummonScore;}
	}
	/// <summary>
	/// The guild bonus parts, taken from the message's guild-plus show list and removed from the
	/// matching real and src totals.
	/// </summary>
	public long expGuildPlus
	{
		get{return (long)_m_lExpGuildPlus;}
	}
	public long silverGuildPlus
	{
		get{return (long)_m_lSilverGuildPlus;}
	}
	public long guildExpGuildPlus
	{
		get{return (long)_m_lGuildExpGuildPlus;}
	}

	public BattleResultCampInfo selfCamp
	{
		get{return _m_selfCamp;}
	}
	public BattleResultCampInfo enemyCamp
	{
		get{return _m_enemyCamp;}
	}

	public List<WCGBattleTeam> surrenderGroups
	{
		get{return _m_lSurrenderGroups;}
	}

	public long SummonId {
		get {
			return _m_lSummonId;
		}
	}

	public bool SummonHasFull {
		get {
			return _m_bSummonHasFull;
		}
	}

	public List<ItemData> itemList
	{
		get{return _m_lItemList;}
	}

    public long lstGradeNum
    {
		get{ return _m_lLstGradeNum; }
    }

    public int lstStarNum
    {
		get{ return (int)_m_iLstStarNum; }
    }

	public long lstScoreNum
	{
		get{return _mlLstScoreNum;}
	}

    /// <summary>
    /// Returns 0 when no grades ref was found for the stored grade number.
    /// </summary>
    public int lstGradeUpStar
    {
        get 
        { 
            return null == _m_lLstGradeRef ? 0 : _m_lLstGradeRef.upgrade_star_honer; 
        }
    }

    public long nowGradeNum
    {
        get { return _m_lNowGradeNum; }
    }

    public int nowStarNum
    {
        get { return (int)_m_iNowStarNum; }
    }

	public long nowScoreNum
	{
		get{return _m_lNowScoreNum;}
	}

    public int nowGradeUpStar
    {
        get
        {
            return null == _m_lNowGradeRef ? 0 : _m_lNowGradeRef.upgrade_star_honer;
        }
    }

	public EWCGRoomType roomType
	{
		get{return _m_eRoomType;}
	}

	public bool IsReplay
	{
		get{return _m_bIsReplay;}
	}
    //战报上的玩家荣誉信息
    public List<ZALSALIO_010_036_PlayerHonor> playerHonorInfo
    {
        get { return _m_lPlayerHonorInfoList; }
    }
    //战报中展示的玩家荣誉信息
    public ZALSALIO_010_036_PlayerHonor showPlayerHonor
    {
        get { return _m_dShowHonorInfo;}
    }

	/// <summary>
	/// Compares grade numbers only. For example, last 5 and now 4 gives DOWN, and 5 and 5 gives
	/// NONE even if the stars changed.
	/// </summary>
	public EWCGGradeChange getGradeChangedResult()
	{
		if(_m_lLstGradeNum == _m_lNowGradeNum)
		{
			return EWCGGradeChange.NONE;
		}
		if(_m_lLstGradeNum > _m_lNowGradeNum)
		{
			return EWCGGradeChange.DOWN;
		}
		return EWCGGradeChange.UP;
	}

	/// <summary>
	/// Unlike getGradeChangedResult, this also reports a star change within the same grade. For
	/// example, grade 5 with stars going from 2 to 3 returns true.
	/// </summary>
	public bool isGradeChanged()
	{
		return _m_lLstGradeNum != _m_lNowGradeNum || !(_m_iLstStarNum == _m_iNowStarNum);
	}

	//启动战斗前，存储一下当前玩家的战前信息
	public void RefreshCurInfo()
	{
		WCGPlayerInfo playerInfo = WCGSingleton<WCGPlayerMgr>.instance.playerInfo;
		_m_lLstPlayerLevel = playerInfo[EWCGPlayerParam.LEVEL];
		_m_lLstPlayerExp 	= WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.P_EXP);
		_m_lLstSummonScore =  WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.SUMMON_SCORE);
		_m_lLstGradeNum = playerInfo[EWCGPlayerParam.GRADES];
		_m_iLstStarNum = (int)playerInfo[EWCGPlayerParam.STARHONER];
		_mlLstScoreNum = playerInfo[EWCGPlayerParam.LEGENDSCORE];

		_m_lLstGradeRef = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef( _m_lLstGradeNum );

		_m_lRealAddExp 	= 0;
		_m_lSrcAddExp	= 0;
		_m_lRealAddSliver = 0;
		_m_lSrcAddSilver	= 0;
		_m_lRealAddGuildExp = 0;
		_m_lSrcAddGuildExp = 0;
		_m_lExpGuildPlus = 0;
		_m_lSilverGuildPlus = 0;
		_m_lGuildExpGuildPlus = 0;

		// The item list is kept, not cleared, here; onGetBattleResult clears it before refilling.
		if(null == _m_lItemList)
		{
			_m_lItemList = new List<ItemData>();
		}

		//赋值是否召唤石已满字段
		_m_bSummonHasFull = WCGSingleton<SummonStoneMgr>.instance.HasFull();

		_m_lPlayerHonorInfoList = new List<ZALSALIO_010_036_PlayerHonor>();
		_m_dShowHonorInfo = null;
    }
    //   1. 结算不需要服务器返回的数据
    public void OnReplayEnd()
    {
		_m_bIsReplay = true;
		_m_eRoomType = EWCGRoomType.LADDER;
    }

	//   2 PVE的数据
	public void OnPVEEnd()
	{
		_m_bIsReplay = false;
		_m_eRoomType = EWCGRoomType.PVPLEVEL;
	}

	//1. 保存战斗结束信息
	public void OnGetBattleEnd(ZALSALIO_010_017_BattleEnd _msg)
	{
		_m_bIsReplay = false;
		BattleResultCampInfo campInfo = null;
		for(int i = 0; i < _msg.getCampList().Count; ++i)
		{
			campInfo = new BattleResultCampInfo(_msg.getCampList()[i]);
			if(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.CampID == campInfo.campId)
			{
				_m_selfCamp = campInfo;
			}else
			{
				_m_enemyCamp = campInfo;
			}
		}

		// Rebuilt on every call. Surrender group ids that GetTeam cannot resolve are skipped.
		_m_lSurrenderGroups = new List<WCGBattleTeam>();
		WCGBattleTeam team = null;
		for(int index = 0; index < _msg.getSurrenderGroupIds().Count; ++index)
		{
			team = _AWCGGStageBattle.instance.BattleMgr.GetTeam(_msg.getSurrenderGroupIds()[index]);
			if(null == team)
			{
				continue;
			}
			_m_lSurrenderGroups.Add(team);
		}
	}

    /// <summary>
    /// A null honor is ignored, so the current shown honor is kept.
    /// </summary>
    private void setShowPlayerHonorInfo(ZALSALIO_010_036_PlayerHonor _honorInfo)
    {
        if (_honorInfo == null)
        {
            return;
        }
        _m_dShowHonorInfo = _honorInfo;
    }

	//2. 保存战斗结算信息
	public void onGetBattleResult(ZALSALIO_010_036_OnBattleResult _msg)
	{
		// The room type is cast straight from the message's integer value.
		_m_eRoomType = (EWCGRoomType)_msg.getRoomType();
		_m_lSummonId = _msg.getSummonId();
		
		_m_lRealAddSummonScore = _msg.getSummonScore();
		_m_lSrcAddSummonScore = _msg.getSrcSummonScore();

		_m_lNowGradeNum = _msg.getGrades();
		_m_iNowStarNum = _msg.getStarhoner();
		_m_lNowScoreNum = _msg.getLegendscore();

		_m_lNowGradeRef = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef( _m_lNowGradeNum );

		// Items are skipped if null or if GetCanNotShow is true. P_EXP and SILVER currency items
		// and GUILD_EXP items are summed into the real (getCount) and src (getSrcCount) totals.
		// Every other item goes to the item list for display.
		_m_lItemList.Clear();
		Common.ZALSALIO_UniformItemChg item = null;
		ItemData dispItem = null;
		for(int i = 0; i < _msg.getItemList().Count; ++i)
		{
			item = _msg.getItemList()[i];
			if(null == item)
			{
				continue;
			}
			dispItem = new ItemData(item.getUniformId(), item.getCount(), item.getSrcCount());
			if(dispItem.GetCanNotShow())
			{
				continue;
			}
			if(dispItem.getItemType() == EWCGItemType.CURRENCY && (int)dispItem.subId == (int)EWCGCurrency.P_EXP)
			{
				_m_lRealAddExp += dispItem.getCount();
				_m_lSrcAddExp += dispItem.getSrcCount();
			}else if(dispItem.getItemType() == EWCGItemType.CURRENCY && (int)dispItem.subId == (int)EWCGCurrency.SILVER)
			{
				_m_lRealAddSliver += dispItem.getCount();
				_m_lSrcAddSilver += dispItem.getSrcCount();
			}else if(dispItem.getItemType() == EWCGItemType.GUILD_EXP)
			{
				_m_lRealAddGuildExp += dispItem.getCount();
				_m_lSrcAddGuildExp += dispItem.getSrcCount();
			}else
			{
				_m_lItemList.Add(dispItem);
			}
		}

		// For the guild-plus entries, the matching amount is moved out of the base totals. For
		// example, an exp item with count 120 and srcCount 100 gives realAddExp 120 and srcAddExp
		// 100. A guild-plus exp entry whose getSrcCount is 20 then gives expGuildPlus 20,
		// srcAddExp 80 and realAddExp 100.
		Common.ZALSALIO_UniformItem refItem = null;
		for(int i = 0; i < _msg.getGuildPlusShowItemList().Count; ++i)
		{
			refItem = _msg.getGuildPlusShowItemList()[i];
			if(null == refItem)
			{
				continue;
			}
			dispItem = new ItemData(refItem.getUniformId(), refItem.getCount());
			if(dispItem.GetCanNotShow())
			{
				continue;
			}
			if(dispItem.getItemType() == EWCGItemType.CURRENCY && (int)dispItem.subId == (int)EWCGCurrency.P_EXP)
			{
				_m_lExpGuildPlus += dispItem.getSrcCount();
				_m_lSrcAddExp -= dispItem.getSrcCount();
				_m_lRealAddExp -= dispItem.getSrcCount();
			}else if(dispItem.getItemType() == EWCGItemType.CURRENCY && (int)dispItem.subId == (int)EWCGCurrency.SILVER)
			{
				_m_lSilverGuildPlus += dispItem.getCount();
				_m_lSrcAddSilver -= dispItem.getSrcCount();
				_m_lRealAddSliver -= dispItem.getSrcCount();
			}else if(dispItem.getItemType() == EWCGItemType.GUILD_EXP)
			{
				_m_lGuildExpGuildPlus += dispItem.getCount();
				_m_lSrcAddGuildExp -= dispItem.getSrcCount();
				_m_lRealAddGuildExp -= dispItem.getSrcCount();
			}
		}

        // Every honor with a battleHonorInfoMap ref is added to the list. Among those flagged
        // isSettleHonorShow, the one with the lowest priority becomes the shown honor, and ties
        // keep the earlier one. For example, priorities 3, 1, 1 select the second entry.
        WCGBattleHonorRefObj battleHonorInfo;
        ZALSALIO_010_036_PlayerHonor honorInfo;
        int preHonorPriority = 0;
        if (_m_lPlayerHonorInfoList != null)
        {
            for (int i = 0; i < _msg.getHonorList().Count; ++i)
            {
                honorInfo = _msg.getHonorList()[i];
                if (honorInfo == null)
                {
                    continue;
                }
                battleHonorInfo = WCGSingleton<WCGRefCoreMgr>.instance.battleHonorInfoMap.getRef((long)honorInfo.getBattleSettlementHonorType());
                if (battleHonorInfo == null)
                {
                    continue;
                }
                _m_lPlayerHonorInfoList.Add(honorInfo);
                if (battleHonorInfo.isSettleHonorShow)
                {
                    if (_m_dShowHonorInfo == null)
                    {
                        setShowPlayerHonorInfo(honorInfo);
                        preHonorPriority = battleHonorInfo.priority;
                    }
                    else
                    {
                        if (battleHonorInfo.priority < preHonorPriority)
                        {
                            setShowPlayerHonorInfo(honorInfo);
                            preHonorPriority = battleHonorInfo.priority;
                        }
                    }
                }
            }
        }
        
    }
	private long _m_lLstPlayerLevel;
	private long _m_lLstPlayerExp;
	private long _m_lLstSummonScore;
	private long _m_lRealAddExp;
	private long _m_lSrcAddExp;
	private long _m_lRealAddSliver ;
	private long _m_lSrcAddSilver ;
	private long _m_lRealAddGuildExp;
	private long _m_lSrcAddGuildExp;
	private long _m_lRealAddSummonScore;
	private long _m_lSrcAddSummonScore;
	private long _m_lExpGuildPlus;
	private long _m_lSilverGuildPlus;
	private long _m_lGuildExpGuildPlus;
	private long _m_lLstGradeNum;
	private int _m_iLstStarNum;
    private WCGGradesRefObj _m_lLstGradeRef;
	private long _m_lNowGradeNum;
	private int _m_iNowStarNum;
    private WCGGradesRefObj _m_lNowGradeRef;
	private long _m_lNowScoreNum;
	private long _mlLstScoreNum;
	/// <summary>
	/// Initialized here so the Clear in onGetBattleResult works even if RefreshCurInfo has not run.
	/// </summary>
	private List<ItemData> _m_lItemList = new List<ItemData>();
	private EWCGRoomType _m_eRoomType;
	private bool _m_bIsReplay;
	private BattleResultCampInfo _m_selfCamp;
	private BattleResultCampInfo _m_enemyCamp;
	private List<WCGBattleTeam> _m_lSurrenderGroups;
    private List<ZALSALIO_010_036_PlayerHonor> _m_lPlayerHonorInfoList;
    private ZALSALIO_010_036_PlayerHonor _m_dShowHonorInfo;
	private long _m_lSummonId;
	private bool _m_bSummonHasFull;


	/// <summary>
	/// Copies a camp's id, score and group entries from the battle end message, skipping null
	/// groups.
	/// </summary>
	public class BattleResultCampInfo
	{		
        public int campId;
		public int score;
		public List<BattleGroupInfo> battleTeamList;

		public BattleResultCampInfo( ZALSALIO_010_017_Inter_Camp _campData ){
            campId = _campData.getCampID();
			score = _campData.getScore ();
			battleTeamList = new List<BattleGroupInfo> ();
			ZALSALIO_010_017_Inter_Group tempGroup = null;
			for(int i = 0; i < _campData.getGroups().Count; ++i)
			{
				tempGroup = _campData.getGroups()[i];
				if(null == tempGroup)
				{
					continue;
				}
				battleTeamList.Add(new BattleGroupInfo(tempGroup));
			}
		}
	}

	/// <summary>
	/// One group's settlement row. team is looked up by groupId in the current battle's BattleMgr.
	/// </summary>
	public class BattleGroupInfo{
		public WCGBattleTeam team;
		public int groupId;
		public long grades;
		public int starHoner;
		public long legendscore;
		public int score;
		public bool isMvp;
		public long honorGetInfo;
		public float mvpScore;
		public BattleGroupInfo(ZALSALIO_010_017_Inter_Group _groupInfo)
		{
			groupId = _groupInfo.getGroupId ();
			team = _AWCGGStageBattle.instance.BattleMgr.GetTeam (groupId);
			grades = _groupInfo.getGrades ();
			starHoner = _groupInfo.getStarhoner ();
			legendscore = _groupInfo.getLegendscore ();
			score = _groupInfo.getScore ();
			// A message MVP value of 0 maps to true; any other value maps to false.
			isMvp = _groupInfo.getIsMVP () == 0 ? true : false;
			honorGetInfo = _groupInfo.getHonorInfo();
			mvpScore = _groupInfo.getMvpScore ();
		}
		/// <summary>
		/// honorGetInfo is a bit mask indexed by honor type value. For example, type value 3 tests
		/// bit 1&lt;&lt;3 = 8.
		/// </summary>
		public bool havaHonorWithType( EWCGBattleSettlementHonor _honorType)
        {
            return (honorGetInfo & ((long)1 << (int)_honorType)) > 0 ? true : false;
        }
    }
}
