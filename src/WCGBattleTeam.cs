//  战斗阵营

using System;
using System.Collections.Generic;
using Common;
using ZALSALIO.p010_BattleOp;


/// <summary>
/// 战斗阵营
/// </summary>
public class WCGBattleTeam
{
    protected WCGBattleMgr _m_sBattleMgr;             // 战斗管理类

    protected EWCGTeamState _m_eTeamState;            // 阵营状态


    //基础属性
    /// <summary>
    /// 主城等级
    /// </summary>
    protected int _m_iMainCityLevel;  
    /// <summary>
    /// 等级人口步数表信息
    /// </summary>
    protected WCGCityLevelPopulationStep _m_psCurPopulationStepInfo;

    /// <summary>
    /// 当前人口步数信息
    /// </summary>
    protected WCGPopulationStep _m_psPopulationStep;

    /// <summary>
    /// 属性管理器
    /// </summary>
    protected WCGTeamPropertyMgr _m_sTeamProperty;

    /// <summary>
    /// 属性改变代理
    /// </summary>
    protected Action<EWCGTeamPropertyType, long> _m_dPropertyChgDelegate;

    /// <summary>
    /// 基础属性容器
    /// </summary>
    protected WCGTeamPropertyContainer _m_sBasicProperty;

    /// <summary>
    /// 玩家信息
    /// </summary>
    protected _AWCGOpponent _m_oPlayerInfo;

    /// <summary>
    /// 阵营信息
    /// </summary>
    protected WCGBattleCampInfo _m_ciCampInfo;

    /// <summary>
    /// 是否是共享资源队伍
    /// </summary>
    protected bool _m_bIsShareTeam;

    /// <summary>
    /// 地图组信息
    /// </summary>
    protected WCGMapGroupObj _m_sGroupObj;

    /// <summary>
    /// 友好阵营队列
    /// </summary>
    protected List<WCGBattleTeam> _m_lFriendTeamList;

    /// <summary>
    /// 共享资源阵营队列
    /// </summary>
    protected List<WCGBattleTeam> _m_lShareResTeamList;

    /// <summary>
    /// 种族信息
    /// </summary>
    protected WCGRaceRefObj _m_sRaceObj;

    /// <summary>
    /// 单位管理类
    /// </summary>
    protected WCGActorLogicMgr _m_sActorMgr;

    /// <summary>
    /// 资源管理类
    /// </summary>
    protected WCGActorResourceMgr _m_sResourceMgr;

    /// <summary>
    /// 卡片生产管理器
    /// </summary>
    protected WCGActorCardMgr _m_sProduceMgr;

    /// <summary>
    /// 英雄管理类
    /// </summary>
    protected WCGActorHeroMgr _m_hmHeroMgr;

    /// <summary>
    /// 队伍AI数值管理器
    /// </summary>
    protected WCGBattleTeamAIValueMgr _m_tvmTeamValueMgr;

    /// <summary>
    /// 技能管理器
    /// </summary>
    protected WCGTeamSkillMgr _m_tsSkillMgr;
	
	/// <summary>
	/// 数据分析管理器
	/// </summary>
	protected WCGBattleDataAnalysisMgr _m_sDataAnalysisMgr = null;

    // 人口相关
    /// <summary>
    /// 最大有效人口数量
    /// </summary>
    protected long _m_lMaxEnablePopulation;

    /// <summary>
    /// 最大人口数量
    /// </summary>
    protected long _m_lMaxpopulation;

    /// <summary>
    /// 人口资源加成百分比
    /// </summary>
    protected long _m_fPopulationResRewardPer;
	
	/// <summary>
	/// 当前是否发生变化
	/// </summary>
	protected bool _m_bCurIsChg;

	/// <summary>
	/// 人口变化通知
	/// </summary>
	public Action<long, long> onPopulationCountChg;

	/// <summary>
	/// 回城逻辑成功的事件
	/// </summary>
	public System.Action<long> onBackToCityDone;

	/// <summary>
	/// 任务管理器
	/// </summary>
	protected WCGBattleTaskMgr _m_bBattleTaskMgr;
	
	/// <summary>
	/// 阵营单位变化的回调
	/// </summary>
	public Action<WCGActorLogic, EWCGActorChgType> _m_dActorListChg;
	public System.Action<EWCGTeamValueType, long> TeamValueTypeChg;

    /// <summary>
    /// 当前人口是否改变
    /// </summary>
    protected bool _m_bIsPopulationStepChg = false;

    /// <summary>
    /// 相应人口变化的事件，改表人口判定步数（用于判定人口区间）
    /// </summary>
    public Action<WCGPopulationStep> onPopulationResRewardPerChg;

    /// <summary>
    /// 构建器
    /// </summary>
    /// <param name="_battleMgr">战斗管理器</param>
    /// <param name="_player">玩家信息</param>
    /// <param name="_groupObj">团队实体</param>
    public WCGBattleTeam(WCGBattleMgr _battleMgr, _AWCGOpponent _player, WCGMapGroupObj _groupObj)
    {
        // Builds a team for a player. The race is looked up from the player's raceId, and the card
        // and hero managers are seeded from the player's actorIds and heroIds. Every sub-manager
        // is handed this team, so each can reach back to the battle manager and to the other
        // managers through the public properties below.
        _m_sBattleMgr = _battleMgr;
        _m_oPlayerInfo = _player;
        _m_sGroupObj = _groupObj;

        // 存储队列
        _m_lFriendTeamList = new List<WCGBattleTeam>();
        _m_lShareResTeamList = new List<WCGBattleTeam>();
        // 初始化阵营单位管理类
        _m_sRaceObj = _player != null ? WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_player.raceId) : null;
        _m_sActorMgr = new WCGActorLogicMgr(this);
        _m_sResourceMgr = new WCGActorResourceMgr(this);
        // The card production manager starts with the player's actor ids. Its entries are what
        // getNotBuildBuildingNum, getArmyHaveCount, getPendingProduceCount and toTeamInfo iterate
        // over later.
        _m_sProduceMgr = new WCGActorCardMgr(this, _player.actorIds);
        _m_sTeamProperty = new WCGTeamPropertyMgr();
        _m_ciCampInfo = null;
        _m_bIsShareTeam = false;
        _m_tsSkillMgr = new WCGTeamSkillMgr(this);//团队技能

        //基础属性
        _m_sBasicProperty = new WCGTeamPropertyContainer();
        // Registering the basic container makes its values part of what the property manager
        // returns from getValue, and so part of GetProperty.
        _m_sTeamProperty.regPropertyContainer(_m_sBasicProperty);

        _m_hmHeroMgr = new WCGActorHeroMgr(this);

		_m_sDataAnalysisMgr = new WCGBattleDataAnalysisMgr(this);

        // Heroes are filled in only after the hero manager exists. Unlike the group-only
        // constructor, this one also creates the data analysis manager before the AI value
        // manager.
        _m_hmHeroMgr.initHeroList(_player.heroIds);

        _m_tvmTeamValueMgr = new WCGBattleTeamAIValueMgr(this);

        // With this subscription, any property recalculation that changes a population property
        // goes through onTeamPropertyChg, which recomputes the population caps.
        _m_sTeamProperty.propertyChgDelegate += onTeamPropertyChg;

        // 默认等级
        _m_iMainCityLevel = 1;

        // 10000 stands for 100% in the ten-thousandths scale used throughout the class. With this
        // default, collectRes passes resources through unscaled until a population step supplies
        // another rate.
        _m_fPopulationResRewardPer = 10000L;

		_m_bBattleTaskMgr = new WCGBattleTaskMgr(this);
    }

    /// <summary>
    /// 构建器
    /// </summary>
    /// <param name="_battleMgr">战斗管理器</param>
    /// <param name="_groupObj">团队实体</param>
    public WCGBattleTeam(WCGBattleMgr _battleMgr, WCGMapGroupObj _groupObj)
    {
        // Builds a team from a map group alone, with no player, so Player stays null and AI-only
        // or card-granting paths return early. A null group returns at once, leaving every field
        // at its default: lists, managers and the battle manager all stay null.
        if (_groupObj == null)
        {
            return;
        }


        _m_sBattleMgr = _battleMgr;
        _m_oPlayerInfo = null;
        _m_sGroupObj = _groupObj;

        // 存储队列
        _m_lFriendTeamList = new List<WCGBattleTeam>();
        _m_lShareResTeamList = new List<WCGBattleTeam>();

        // 初始化阵营单位管理类
        _m_sRaceObj = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_groupObj.default_race);
        _m_sActorMgr = new WCGActorLogicMgr(this);
        _m_sResourceMgr = new WCGActorResourceMgr(this);
        _m_sProduceMgr = new WCGActorCardMgr(this, null);
        _m_sTeamProperty = new WCGTeamPropertyMgr();
        _m_ciCampInfo = null;
        _m_bIsShareTeam = false;
        _m_tsSkillMgr = new WCGTeamSkillMgr(this);//团队技能

        //基础属性
        _m_sBasicProperty = new WCGTeamPropertyContainer();
        _m_sTeamProperty.regPropertyContainer(_m_sBasicProperty);
        _m_hmHeroMgr = new WCGActorHeroMgr(this);
        _m_tvmTeamValueMgr = new WCGBattleTeamAIValueMgr(this);
        // Here the data analysis manager is created after the AI value manager, and no hero list
        // is initialised.
        _m_sDataAnalysisMgr = new WCGBattleDataAnalysisMgr(this);

        _m_sTeamProperty.propertyChgDelegate += onTeamPropertyChg;

        // 默认等级
        _m_iMainCityLevel = 1;

        _m_fPopulationResRewardPer = 10000L;
        
        _m_bBattleTaskMgr = new WCGBattleTaskMgr(this);
    }

    // -------------------------------------------- 外部接口 --------------------------------------------
    /// <summary>
    /// 战斗管理器
    /// </summary>
    public WCGBattleMgr BattleMgr
    {
        get { return _m_sBattleMgr; }
    }

    /// <summary>
    /// Stays null until SetCityLevel loads the step table for the main city level. While it is
    /// null, refreshPopulationResRewardPer leaves the reward rate untouched.
    /// </summary>
    public WCGCityLevelPopulationStep curPopulationStepInfo
    {
        get { return _m_psCurPopulationStepInfo; }
    }
    
    /// <summary>
    /// 所属阵营
    /// </summary>
    public WCGBattleCampInfo campInfo
    {
        get { return _m_ciCampInfo; }
    }
    
    /// <summary>
    /// 团队实体
    /// </summary>
    public WCGMapGroupObj GroupObj
    {
        get { return _m_sGroupObj; }
    }

    /// <summary>
    /// 友好阵营队列
    /// </summary>
    public List<WCGBattleTeam> friendTeamList
    {
        get { return _m_lFriendTeamList; }
    }

    /// <summary>
    /// 共享资源的友好阵营
    /// </summary>
    public List<WCGBattleTeam> shareaResTeamList
    {
        get { return _m_lShareResTeamList; }
    }

    /// <summary>
    /// 种族信息
    /// </summary>
    public WCGRaceRefObj RaceObj
    {
        get { return _m_sRaceObj; }
    }

    /// <summary>
    /// 卡片生产管理器
    /// </summary>
    public WCGActorCardMgr CardMgr
    {
        get { return _m_sProduceMgr; }
    }

    /// <summary>
    /// 阵营资源管理类
    /// </summary>
    public WCGActorResourceMgr ResourceMgr
    {
        get { return _m_sResourceMgr; }
    }

    /// <summary>
    /// 属性管理器
    /// </summary>
    public WCGTeamPropertyMgr TeamPropertyMgr
    {
        get { return _m_sTeamProperty; }
    }

    /// <summary>
    /// 属性改变代理
    /// </summary>
    public System.Action<EWCGTeamPropertyType, long> propertyChgDelegate
    {
        get { return _m_dPropertyChgDelegate; }
        // The setter replaces the whole delegate. dealPropertyChg is the only place in this class
        // that invokes it.
        set { _m_dPropertyChgDelegate = value; }
    }

    /// <summary>
    ///  单位管理类
    /// </summary>
    public WCGActorLogicMgr ActorMgr
    {
        get { return _m_sActorMgr; }
    }

    /// <summary>
    /// 英雄管理类
    /// </summary>
    public WCGActorHeroMgr heroMgr
    {
        get { return _m_hmHeroMgr; }
    }

    /// <summary>
    /// 队伍AI数值管理器
    /// </summary>
    public WCGBattleTeamAIValueMgr teamAiValueMgr
    {
        get { return _m_tvmTeamValueMgr; }
    }

    /// <summary>
    /// 技能管理器
    /// </summary>
    public WCGTeamSkillMgr SkillMgr
    {
        get { return _m_tsSkillMgr; }
    }

	/// <summary>
	/// 数据分析管理器
	/// </summary>
	public WCGBattleDataAnalysisMgr DataAnalysisMgr 
	{
		get { return _m_sDataAnalysisMgr; }
		// setDataWithTeamDataInfo uses the setter to swap in a fresh manager before filling it
		// with server statistics.
		set { _m_sDataAnalysisMgr = value; }
	}

    /// <summary>
    /// 玩家信息
    /// </summary>
    public _AWCGOpponent Player
    {
        get { return _m_oPlayerInfo; }
    }

    /// <summary>
    /// 主城等级
    /// </summary>
    public int mainCityLvl
    {
        get { return _m_iMainCityLevel; }
    }

    /// <summary>
    /// 是否是共享资源阵营
    /// </summary>
    public bool IsShareTeam
    {
        get { return _m_bIsShareTeam; }
    }
    

    /// <summary>
    ///  获取人口资源加成百分比
    /// </summary>
    public long PopulationResRewardPer
    {
        get { return _m_fPopulationResRewardPer; }
    }

    /// <summary>
    /// 获取最大人口数量
    /// </summary>
    public long maxPopulation
    {
        get { return _m_lMaxpopulation; }
    }

    /// <summary>
    /// 获取最大有效人口数量
    /// </summary>
    public long maxEnablePopulation
    {
        get { return _m_lMaxEnablePopulation; }
    }

    /// <summary>
    /// 获取当前人口数量 v1.4.2 真实当前人口数量
    /// </summary>
    public long population
    {
        // Units still counted by the card production manager and units already on the map are
        // added together. This sum is the value every percentage and surplus below is built from.
        get { return CardMgr.PopulationCount + _m_sActorMgr.PopulationCount; }
    }

    /// <summary>
    /// 获取当前人口占总人口百分比
    /// </summary>
    public long populationPer
    {
        get
        {
            // The result is a ratio in ten-thousandths. For example, population 30 and max 120
            // give 30*10000/120 = 2500, which is 25%. When the max is zero or less, 0 is returned
            // so no division takes place. refreshPopulationResRewardPer uses this value to pick
            // the population step.
            return _m_lMaxpopulation > 0 ? (this.population * 10000L) / _m_lMaxpopulation : (long)0;
        }
    }

    /// <summary>
    /// 获取当前人口占有效人口百分比
    /// </summary>
    public long enablePopulationPer
    {
        get
        {
            // Same ten-thousandths ratio, measured against the enabled cap instead of the hard
            // max. For example, 45 of an enabled 60 gives 7500.
            return _m_lMaxEnablePopulation > 0 ? (this.population * 10000L) / _m_lMaxEnablePopulation : (long)0;
        }
    }

    /// <summary>
    /// 获取剩余有效人口
    /// </summary>
    public long surplusPopulation
    {
        // The result is negative when the population exceeds the enabled cap, for example after
        // the cap drops because a property changed.
        get { return _m_lMaxEnablePopulation - this.population; }
    }

    /// <summary>
    ///  基础属性容器
    /// </summary>
    public WCGTeamPropertyContainer teamPropertyContainer { get { return _m_sBasicProperty; } }

    /// <summary>
    /// 阵营状态
    /// </summary>
    public EWCGTeamState TeamState
    {
        get { return this._m_eTeamState; }
        set { this._m_eTeamState = value; }
    }

	/// <summary>
	/// 战斗任务管理器
	/// </summary>
    public WCGBattleTaskMgr BattleTaskMgr
    {
        get { return _m_bBattleTaskMgr; }
    }

    /// <summary>
    /// 设置阵营
    /// </summary>
    public void setCamp(WCGBattleCampInfo _campInfo)
    {
        // A null camp only clears the share flag. Any earlier _m_ciCampInfo is kept, so campInfo
        // still returns the previous camp.
        if (_campInfo == null)
        {
            _m_bIsShareTeam = false;
            return;
        }

        _m_ciCampInfo = _campInfo;
        // The camp decides whether this team shares resources. Only the flag is set here; the
        // share list itself is rebuilt in InitTeam from the group's share_res_group.
        _m_bIsShareTeam = _m_ciCampInfo.CheckShareTeam(this);
    }

    /// <summary>
    /// 初始化阵营
    /// </summary>
    public void InitTeam()
    {
        // 计算属性的底值
        _m_sTeamProperty.initProperties();

        //根据图线初始化成基本人口
        long lastTickMaxEnablePopulation = GetProperty(EWCGTeamPropertyType.POPULATION) * (10000L + GetProperty(EWCGTeamPropertyType.POPULATION_PER)) / 10000L;
        // The base cap is POPULATION scaled by (10000 + POPULATION_PER)/10000, and the hard max is
        // POPULATION_MAX scaled the same way by POPULATION_MAX_PER. For example, POPULATION 50
        // with 2000 gives 60, and POPULATION_MAX 100 with 0 gives 100. The enabled cap is the
        // smaller of the two, here 60. onTeamPropertyChg repeats this same formula.
        _m_lMaxpopulation = GetProperty(EWCGTeamPropertyType.POPULATION_MAX) * (10000L + GetProperty(EWCGTeamPropertyType.POPULATION_MAX_PER)) / 10000L;
        _m_lMaxEnablePopulation = Math.Min(lastTickMaxEnablePopulation, _m_lMaxpopulation);
        // This marks the count for ViewTick. On a first init the step table is still null, so the
        // reward refresh has no effect until SetCityLevel runs on the next line.
        executePopulationChg();

        // The current level is re-applied rather than changed. It loads the step table and
        // recomputes the reward rate from the population set above. Because the level does not
        // rise, no MAIN_CITY_LV notification is sent.
        SetCityLevel(_m_iMainCityLevel); //计算相关资源加成

        // The share list is rebuilt from the group's share_res_group ids, which are resolved
        // through the battle manager. Ids that have no team yet are skipped, so the list can be
        // shorter than the id list.
        _m_lShareResTeamList.Clear();
        for (int i = 0; i < GroupObj.share_res_group.Count; i++)
        {
            WCGBattleTeam sTeam = BattleMgr.GetTeam(GroupObj.share_res_group[i]);
            if (sTeam == null) continue;

            _m_lShareResTeamList.Add(sTeam);
        }

        // Every team in the battle manager is tested with IsRelationship against the friend
        // relation. The list is cleared first, so calling InitTeam again, as fromTeamInfo does,
        // does not leave duplicates.
        _m_lFriendTeamList.Clear();
        for (int i = 0; i < BattleMgr.Count; i++)
        {
            if (WCGBattleCommon.IsRelationship(this, BattleMgr[i], WCGResCommon.WCG_C_RELATION_FRIEND))
                _m_lFriendTeamList.Add(BattleMgr[i]);
        }
    }

    /// <summary>
    /// Only AI players get the extra unit. The list is indexed by the numeric difficulty, so
    /// difficulty 2 needs at least three entries; a shorter list is logged and nothing is created.
    /// A null list, no player, a non-AI player or a null entry also return silently.
    /// </summary>
    public void tryInitAiExtraCarryUnit(long _timeLine, List<WCGSimpleActorInfo> _CptLvlExtraCarry)
    {
        if (_CptLvlExtraCarry == null)
            return;
        if (Player == null || !Player.IsAi)
            return;
        if (_CptLvlExtraCarry.Count <= (int)Player.Difficulty)
        {
            UnityEngine.Debug.LogError("EWCGDifficulty枚举和AI难度等级携带单位List对不上! difficult: " + Player.Difficulty);
            return;
        }
        WCGSimpleActorInfo data = _CptLvlExtraCarry[(int)(Player.Difficulty)];
        if (data == null)
            return;
        // The unit is created at map position (0, 0) in the DEFENCE operation state at the given
        // timeline.
        BattleMgr.CreateActor(new DLMapPos(0, 0), this, data.actorID, data.actorLevel, 0, null, EWCGActorOpState.DEFENCE, 0, _timeLine);
    }

    /// <summary>
    /// 阵营Tick
    /// </summary>
    public void Tick(long _timeLine)
    {
        // The enabled population cap is passed on each tick, so production always works against
        // the cap as last recomputed by InitTeam or onTeamPropertyChg.
        _m_sProduceMgr.Tick(_timeLine, _m_lMaxEnablePopulation);
        heroMgr.Tick(_timeLine);
        _m_tsSkillMgr.Tick(_timeLine);
    }

    /// <summary>
    /// 用于viewTick
    /// 人口数量
    /// </summary>
    public void ViewTick()
    {
        //人口数量有变化 需要重新计算
        if (_m_bCurIsChg)
        {
            // Logic code only sets _m_bCurIsChg, through executePopulationChg. This view-side
            // check then reports the current population and enabled cap once per view tick,
            // however many changes happened in between, and clears the flag.
            if (onPopulationCountChg != null)
            {
                onPopulationCountChg(population, _m_lMaxEnablePopulation);
            }
            _m_bCurIsChg = false;
        }

        // 人口区间变化 获取当前人口区间的步数信息 且设置相应人口资源加成  
        if (_m_bIsPopulationStepChg)
        {
            // 用于 界面人口状态相应变化
            if (onPopulationResRewardPerChg != null)
            {
                // The listener receives the step object itself, which can be null when no step
                // matches the current percentage.
                onPopulationResRewardPerChg(_m_psPopulationStep);
            }
            _m_bIsPopulationStepChg = false;
        }
    }


    /// <summary>
    /// 计算所有属性
    /// </summary>
    public void CalculateProperty()
    {
        // Only changed properties are recalculated. Any change that results comes back through
        // propertyChgDelegate into onTeamPropertyChg.
        _m_sTeamProperty.calculateChgProperties();
    }


    /// <summary>
    /// 获取数值
    /// </summary>
    /// <param name="_type">类型</param>
    /// <returns></returns>
    public long GetValue(EWCGTeamValueType _type)
    {
        // Maps a value type to a live reading taken from this team or its managers. Types that are
        // not handled fall through to 0 at the end.
        switch (_type)
        {
            case EWCGTeamValueType.MAIN_CITY_LV:
                return _m_iMainCityLevel;
            #region 人口
            case EWCGTeamValueType.POPULATION:
                return this.population;
            case EWCGTeamValueType.POPULATION_MAX:
                return _m_lMaxpopulation;
            case EWCGTeamValueType.POPULATION_PER:
                return this.populationPer;
            case EWCGTeamValueType.POPULATION_ENABLE_MAX:
                return _m_lMaxEnablePopulation;
            case EWCGTeamValueType.POPULATION_ENABLE_PER:
                return enablePopulationPer;
            #endregion
            #region 资源
            case EWCGTeamValueType.GOLD:
                return _m_sResourceMgr.GetValue(EWCGResouceType.GOLD);
            case EWCGTeamValueType.ROUGH:
                return _m_sResourceMgr.GetValue(EWCGResouceType.ROUGH);
            case EWCGTeamValueType.SCORE:
                return _m_sResourceMgr.GetValue(EWCGResouceType.SCORE);
            #endregion
            //剩余人口
            case EWCGTeamValueType.SURPLUS_POPU:
                return this.surplusPopulation;
            //战斗进行时间
            case EWCGTeamValueType.TIME:
                // battleProcessTime is divided by 1000 with integer division, so 95500 yields 95.
                return _m_sBattleMgr.battleProcessTime/1000;
            #region 灵魂
            case EWCGTeamValueType.SOUL:
                return _m_sResourceMgr.GetValue(EWCGResouceType.SOUL);
            #endregion
            case EWCGTeamValueType.ID:      //仅Ai逻辑用
                return _m_sGroupObj.id;      
            #region 建造建筑数量
            case EWCGTeamValueType.NB_BUILDING_LV_1:
                // Levels 1 to 3 are counted by the recommend_condition of NORMAL cards; see
                // getNotBuildBuildingNum.
                return getNotBuildBuildingNum(1);
            case EWCGTeamValueType.NB_BUILDING_LV_2:
                return getNotBuildBuildingNum(2);
            case EWCGTeamValueType.NB_BUILDING_LV_3:
                return getNotBuildBuildingNum(3);
            #endregion
            #region 神将卡
            case EWCGTeamValueType.CARD_HAVE_COUNT:
                return getArmyHaveCount();
            case EWCGTeamValueType.CARD_BATTLE_COUNT:
                return getArmyBattleCount();
            #endregion
            #region 生产中的建筑数量
            case EWCGTeamValueType.PRODUCE_HOUSE_COUNT:
                return getProduceHouseCount();
            #endregion
            #region 英雄
            case EWCGTeamValueType.UNLOCK_HERO_COUNT:
                return heroMgr.unlockCount;
            case EWCGTeamValueType.DEATH_HERO_COUNT:
                return heroMgr.deathHeroCount;
            #endregion
            #region 技能
            case EWCGTeamValueType.TEAM_SKILL_NUM:
                return SkillMgr.Count;
            #endregion
            #region 数据分析类型
            case EWCGTeamValueType.KILL_ALL:
                return DataAnalysisMgr.TotalKillNum;       // 消灭敌人个数
            case EWCGTeamValueType.KILL_HERO:
                return DataAnalysisMgr.TotalHeroKill;      // 消灭敌方英雄个数
            case EWCGTeamValueType.ALL_DAMAGE:
                return DataAnalysisMgr.getAllActorSumDataWithType(EWCGActorDataAnalysisType.TOTALDAMAGE);           // 输出总量
            case EWCGTeamValueType.ALL_DEFENSE:
                return DataAnalysisMgr.getAllActorSumDataWithType(EWCGActorDataAnalysisType.TOTALINJURED);          // 承受伤害总量
            case EWCGTeamValueType.ALL_TREAT:
                return DataAnalysisMgr.getAllActorSumDataWithType(EWCGActorDataAnalysisType.HEAL);                  // 治疗总量
            #endregion
            #region 阵营相关
            case EWCGTeamValueType.CAMP_TEAM_NUM:
                // This reads the camp set by setCamp. It relies on setCamp having stored a camp
                // earlier.
                return campInfo.RealTeamMemberNum;                                      // 阵营成员数量 >> 真实数量（去除掉AI主城相同的队伍）
            #endregion

            #region 获得资源总量
            case EWCGTeamValueType.CUMULATIVE_GOLD:
                return DataAnalysisMgr.getResDataSumWithDataType(EWCGResouceType.GOLD, EWCGResourceDataAnalysisType.TOTALNUM);
            case EWCGTeamValueType.CUMULATIVE_ROUGH:
                return DataAnalysisMgr.getResDataSumWithDataType(EWCGResouceType.ROUGH, EWCGResourceDataAnalysisType.TOTALNUM);
            case EWCGTeamValueType.CUMULATIVE_SOUL:
                return DataAnalysisMgr.getResDataSumWithDataType(EWCGResouceType.SOUL, EWCGResourceDataAnalysisType.TOTALNUM);
            #endregion

            #region 生产中的神将卡数量
            case EWCGTeamValueType.CARD_PRODUCING_COUNT:
                return getPendingProduceCount();
            #endregion
            case EWCGTeamValueType.DAMAGE:
                return DataAnalysisMgr.getAllActorSumDataWithType(EWCGActorDataAnalysisType.DAMAGE);
            case EWCGTeamValueType.INJURED:
                return DataAnalysisMgr.getAllActorSumDataWithType(EWCGActorDataAnalysisType.INJURED);
        }

        return 0;
    }
    /// <summary>
    /// 获取以某一等级为条件的卡片数量
    /// </summary>
    /// <param name="_level"></param>
    /// <returns></returns>
    private int getNotBuildBuildingNum(int _level)
    {
        // Counts NORMAL cards whose recommend_condition equals the level and whose ConditionActor
        // and ConditionPrimeActor are both null. Cards of any other type, or with either condition
        // actor set, are not counted.
        int nCount = 0;

        for (int i = 0; i < _m_sProduceMgr.Count; i++)
        {
            WCGActorCardMgr.CardProduce item = _m_sProduceMgr[i];
            if (item.ActorData.actor_type == EWCGActorType.NORMAL && item.ActorData.recommend_condition == _level && item.ConditionActor == null && item.ConditionPrimeActor == null)
            {
                nCount++;
            }
        }

        return nCount;
    }
    /// <summary>
    /// 获取军队中拥有的神将卡数量
    /// </summary>
    /// <returns></returns>
    private int getArmyHaveCount()
    {
        // Adds up RealHaveCount over NORMAL cards only. Entries of other actor types are ignored.
        int nCount = 0;
        for (int i = 0; i < _m_sProduceMgr.Count; i++)
        {
            if (_m_sProduceMgr[i].ActorData.actor_type == EWCGActorType.NORMAL)
            {
                nCount += _m_sProduceMgr[i].RealHaveCount; // 已激活的
            }
        }

        return nCount;
    }
    /// <summary>
    /// 获取军队中战斗状态神将卡数量
    /// </summary>
    /// <returns></returns>
    private int getArmyBattleCount()
    {
        // Adds up BattleCount over NORMAL cards only, the same filter that getArmyHaveCount uses.
        int nCount = 0;
        for (int i = 0; i < _m_sProduceMgr.Count; i++)
        {
            if (_m_sProduceMgr[i].ActorData.actor_type == EWCGActorType.NORMAL)
            {
                nCount += _m_sProduceMgr[i].BattleCount; // 已激活的
            }
        }

        return nCount;
    }

    /// <summary>
    /// 获取生产中的卡牌数量
    /// </summary>
    /// <returns></returns>
    private int getPendingProduceCount()
    {
        // Adds up ViewProduceCount over every entry regardless of actor type, skipping null
        // entries.
        int nCount = 0;
        WCGActorCardMgr.CardProduce tCardTmp = null;
        for (int i = 0; i < _m_sProduceMgr.Count; i++)
        {
            tCardTmp = _m_sProduceMgr[i];
            if (tCardTmp == null) continue;

            nCount += tCardTmp.ViewProduceCount;
        }

        return nCount;
    }


    /// <summary>
    /// 获取生产中的建筑的数量
    /// </summary>
    /// <returns></returns>
    private int getProduceHouseCount()
    {
        // Counts actors whose reference unit type is HOUSE and whose operation info reports an
        // operation in progress.
        int nCount = 0;

        for ( int i = 0; i < _m_sActorMgr.Count; i++ )
        {
            if ( _m_sActorMgr[i].ActorRef.actor_unit_type == EWCGActorUnitType.HOUSE
                && _m_sActorMgr[i].OperationInfo.isOpIng )
            {
                nCount++;
            }
        }

        return nCount;
    }

    /// <summary>
    /// 获取属性值
    /// </summary>
    /// <param name="_type">枚举值</param>
    /// <returns></returns>
    public long GetProperty(EWCGTeamPropertyType _type)
    {
        // Reads the combined value from the property manager, which includes the basic container
        // registered in the constructor.
        return _m_sTeamProperty.getValue(_type);
    }

    /// <summary>
    /// 根据单位类型获取相应的实体编号
    /// </summary>
    /// <param name="_unityType"></param>
    /// <param name="_id"></param>
    /// <returns></returns>
    public long getActorId(EWCGUnitType _unityType, long _id)
    {
        // Translates a unit kind plus an id into a concrete actor id. The three race cases return
        // 0 when there is no race. RACE_UNIT treats _id as 1-based, so _id 1 reads
        // race_unit_list[0]. ACTOR_CND and HERO_CND treat _id as an index into the card or hero
        // manager and return 0 when it is not below Count. Any other kind returns _id unchanged.
        switch (_unityType)
        {
            case EWCGUnitType.BROKEN_MINE:
                return _m_sRaceObj != null ? _m_sRaceObj.race_broken_mine_id : 0;
            case EWCGUnitType.MINE:
                return _m_sRaceObj != null ? _m_sRaceObj.race_mine_id : 0;
            case EWCGUnitType.MAIN_CITY:
                return _m_sRaceObj != null ? _m_sRaceObj.race_city_id : 0;
            case EWCGUnitType.RACE_UNIT:
                return _m_sRaceObj != null ? _m_sRaceObj.race_unit_list[(int)_id - 1] : 0;
            case EWCGUnitType.ACTOR_CND:
                return _m_sProduceMgr.Count > _id ? _m_sProduceMgr[(int)_id].conditionBuildingRef.id : 0;
            
            case EWCGUnitType.HERO_CND:
                return _m_hmHeroMgr.Count > _id ? _m_hmHeroMgr[(int)_id].conditionBuildingRef.id : 0;
            default:
                return _id;
        }
    }

    /// <summary>
    /// 设置主城等级 使用于初始化和城堡升级时的阵营相应方法进行调用
    /// </summary>
    /// <param name="_level"></param>
    public void SetCityLevel(int _level)
    {
        // The old level is kept so that only a rise triggers the MAIN_CITY_LV notification at the
        // end.
        int _lastCityLevel = _m_iMainCityLevel;
        // 设置等级信息
        _m_iMainCityLevel = _level;

        // 根据主城等级修改相应等级对应的数据
        _m_psCurPopulationStepInfo = _m_sBattleMgr.MapRef.getPopulationStepInfo(_m_iMainCityLevel);
        // 资源以及人口加成 因等级变化更换
        refreshPopulationResRewardPer();


        // A rise from 2 to 3 notifies the value-change task. Setting the same level again, as
        // InitTeam does, or a lower level only refreshes the step table and reward rate.
        if (_m_iMainCityLevel > _lastCityLevel)
        {
            WCGTeamValueTypeChgMonoTask.dealAction(this, EWCGTeamValueType.MAIN_CITY_LV, _m_iMainCityLevel);
        }
    }

    /// <summary>
    /// 收集资源
    /// </summary>
    /// <param name="_resType">资源类型</param>
    /// <param name="_resCount">收集资源量</param>
    /// <returns></returns>
    public long collectRes(EWCGResouceType _resType, long _resCount, long _timeline)
    {
        // The population reward rate is applied first, and then the resource-specific bonus, with
        // integer division at each step. For example, 100 gold at rate 12000 gives 120; with
        // COLLECT_PER 500 that becomes 120*10500/10000 = 126. Types other than GOLD and ROUGH get
        // no extra bonus. The returned amount is what was actually added.
        long _addResCount = _resCount * PopulationResRewardPer / 10000L;

        long nExt = 0;
        if (_resType == EWCGResouceType.GOLD)
            nExt = GetProperty(EWCGTeamPropertyType.COLLECT_PER);
        else if (_resType == EWCGResouceType.ROUGH)
            nExt = GetProperty(EWCGTeamPropertyType.ROUGH_COLLECT_PER);

        _addResCount = _addResCount * (10000L + nExt) / 10000L;
        ResourceMgr.AddResources(_resType, _addResCount, _timeline);

        return _addResCount;
    }

    /// <summary>
    /// 判断该等级的Actor生产是否合法
    /// </summary>
    /// <param name="_actorLevel">actor等级</param>
    /// <returns></returns>
    public bool CanProduceActor(WCGActorLevel _actorLevel)
    {
        if (_actorLevel == null)
        {
            return false;
        }

		// Production is allowed only while the team has at least one living actor of the level's
		// condition_actor.
		return ActorMgr.GetActorCount(_actorLevel.condition_actor) > 0;
    }

    /// <summary>
    /// 清理战斗单位
    /// </summary>
    /// <param name="_actor"></param>
    public void RemoveActor(WCGActorLogic _actor, long _timeline)
    {
        // The hero and card managers, and the REMOVE notification, run only when the actor manager
        // reports a removal, so removing an actor that is not held has no further effect.
        if (_m_sActorMgr.RemoveActor(_actor, _timeline))
        {
            _m_hmHeroMgr.ActorDeath(_actor, _timeline);
            _m_sProduceMgr.ActorDeath(_actor, _timeline);

            WCGActorChgMonoTask.dealAction(this, _actor, EWCGActorChgType.REMOVE);
        }
    }

    /// <summary>
    /// 添加战斗单位
    /// </summary>
    /// <param name="_actor"></param>
    /// <param name="_deep">调用深度</param>
    public void AddActor(WCGActorLogic _actor, int _deep, long _timeline)
    {
        // The card and hero managers see the new actor before the actor manager stores it. The ADD
        // notification and the task manager's onActorCreate follow afterwards.
        _m_sProduceMgr.ActorCreate(_actor);
        _m_hmHeroMgr.ActorCreate(_actor, _deep, _timeline);
       
        _m_sActorMgr.AddActor(_actor);

        WCGActorChgMonoTask.dealAction(this, _actor, EWCGActorChgType.ADD);

        _m_bBattleTaskMgr.onActorCreate(_actor, _timeline);
    }
    
    /// <summary>
    /// 初始化添加单位
    /// </summary>
    /// <param name="_actor"></param>
    /// <returns></returns>
    public void initAddActor(WCGActorLogic _actor, long _timeline)
    {
        // Used while building the initial state. It registers the actor with the same three
        // managers but sends no ADD notification and does not inform the task manager.
        _m_sProduceMgr.initActorCreate(_actor);
        _m_hmHeroMgr.initActorCreate(_actor, _timeline);

        _m_sActorMgr.initAddActor(_actor);
    }

    /// <summary>
    /// 属性改变
    /// </summary>
    public void onTeamPropertyChg(EWCGTeamPropertyType _teamPropertyType, long _value)
    {
        // Every property change is forwarded to the change task. Only the four population
        // properties also recompute the caps and mark the population as changed.
        WCGTeamPropertyChgMonoTask.dealAction(this, _teamPropertyType, _value);

        // 如果是人口相关的属性改变了，需要重新计算

        if (_teamPropertyType == EWCGTeamPropertyType.POPULATION
            || _teamPropertyType == EWCGTeamPropertyType.POPULATION_PER
            || _teamPropertyType == EWCGTeamPropertyType.POPULATION_MAX
            || _teamPropertyType == EWCGTeamPropertyType.POPULATION_MAX_PER)
        {
            // Same cap formula as InitTeam. For example, POPULATION 80 with PER 0 and
            // POPULATION_MAX 60 gives an enabled cap of 60.
            long lastTickMaxEnablePopulation = GetProperty(EWCGTeamPropertyType.POPULATION) * (10000L + GetProperty(EWCGTeamPropertyType.POPULATION_PER)) / 10000L;
            _m_lMaxpopulation = GetProperty(EWCGTeamPropertyType.POPULATION_MAX) * (10000L + GetProperty(EWCGTeamPropertyType.POPULATION_MAX_PER)) / 10000L;
            _m_lMaxEnablePopulation = Math.Min(lastTickMaxEnablePopulation, _m_lMaxpopulation);
            executePopulationChg();
        }
    }

    /// <summary>
    /// 处理属性改变
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_newValue"></param>
    public void dealPropertyChg(EWCGTeamPropertyType _type, long _newValue)
    {
        // Forwards the change to whichever single delegate was last assigned through
        // propertyChgDelegate. If none is set, nothing happens.
        if (_m_dPropertyChgDelegate != null)
        {
            _m_dPropertyChgDelegate(_type, _newValue);
        }
    }

    /// <summary>
    /// 分发人口 但人口发生变化的时候调用 人口变化时候的计算集中到viewTick中进行
    /// 相对任务的相应方式 避免了重复计算
    /// </summary>
    public void executePopulationChg()
    {
        // This only sets a flag; ViewTick reads it later. The reward rate, however, is refreshed
        // at once, so collectRes uses the new rate in the same logic tick.
        _m_bCurIsChg = true;

        // 重新计算每一步的资源加成
        refreshPopulationResRewardPer();
    }

    /// <summary>
    /// 刷新人口资源加成
    /// </summary>
    public void refreshPopulationResRewardPer()
    {
        // The step is chosen by populationPer from the table for the current city level. If no
        // step matches, the rate falls back to 10000. The change check compares object references,
        // so a different step instance counts as a change even when its rate is equal.
        if (curPopulationStepInfo != null)
        {
            WCGPopulationStep _psInfo = curPopulationStepInfo.getWCGPopulationResRewardPer(populationPer);
            if (_psInfo != null)
            {
                _m_fPopulationResRewardPer = _psInfo.resRewardPer;
            }
            else
            {
                _m_fPopulationResRewardPer = 10000L;
            }

            // 判断是否和之前一致
            if (_m_psPopulationStep != _psInfo)
            {
                _m_bIsPopulationStepChg = true;
            }
            _m_psPopulationStep = _psInfo;
        }
    }

    /// <summary>
    /// 废弃
    /// </summary>
    public void discard()
    {
        // All public callbacks are cleared, and the resource, card and task managers are
        // discarded. The hero, skill, AI value and data analysis managers are left as they are.
        onPopulationCountChg = null;
        onPopulationResRewardPerChg = null;

        TeamValueTypeChg = null;
        _m_dActorListChg = null;

        _m_sResourceMgr.discard();
        _m_sProduceMgr.discard();

		BattleTaskMgr.discard();

		onBackToCityDone = null;
    }

    #region 英雄获取
    /// <summary>
    /// 是否可以解锁英雄
    /// </summary>
    /// <returns></returns>
    public bool CanUnlockHero()
    {
        // With HERO_NUM 3 and two heroes unlocked this returns true; at three unlocked it returns
        // false.
        return GetProperty(EWCGTeamPropertyType.HERO_NUM) > heroMgr.unlockCount;
    }
    #endregion

    #region 主动技能管理
    /// <summary>
    /// 使用技能
    /// </summary>
    /// <param name="_target"></param>
    /// <param name="_skillId"></param>
    /// <param name="_isFreeUse"></param>
    /// <returns></returns>
    public bool UseSkill(_AWCGAIBasicTarInfo _target, long _skillId, bool _isFreeUse, int _deep, long _timeline)
    {
        // Passes straight through to the skill manager, which decides success and any cost, with
        // free use controlled by _isFreeUse.
        return _m_tsSkillMgr.UseSkill(_target, _skillId, _isFreeUse, _deep, _timeline);
    }

    /// <summary>
    /// 从服务器接收数据 设置相应的数据情况 
    /// </summary>
    /// <param name="_data"></param>
    public void setDataWithTeamDataInfo(ZALSALIO_Stastics_TeamDataItem _data)
    {
        // A new manager replaces the current one, so earlier statistics are dropped before the
        // server data is loaded.
        DataAnalysisMgr = new WCGBattleDataAnalysisMgr(this);

        // 武将部分赋值
        ZALSALIO_Stastics_ActorBattleData actorData;
        List<ZALSALIO_Stastics_ActorBattleData> actorDataList = _data.getActorBattleDataList();
        for (int i = 0; i < actorDataList.Count; i++)
        {
            actorData = actorDataList[i];
            DataAnalysisMgr.addActorDataItem(new WCGBattleDataAnalysisMgr.NormalActorBattleData(actorData.getActorId(), actorData.getActorLevel(), actorData.getDataList(), DataAnalysisMgr));
        }
        actorDataList = _data.getHeroBattleDataList();
        for (int i = 0; i < actorDataList.Count; i++)
        {
            actorData = actorDataList[i];
            DataAnalysisMgr.addHeroDataItem(new WCGBattleDataAnalysisMgr.HeroActorBattleData(actorData.getActorId(), actorData.getActorLevel(), actorData.getDataList(), actorData.getReliveCostDataList(), DataAnalysisMgr));
        }
        // 资源部分赋值
        ZALSALIO_Stastics_ResourceBattleData resData;
        List<ZALSALIO_Stastics_ResourceBattleData> resDataList = _data.getResDataList();
        for ( int i = 0; i < resDataList.Count; i++ )
        {
            resData = resDataList[i];
            // Each resource entry is stored under its position i in the server list, so the order
            // of that list decides which slot it fills.
            DataAnalysisMgr.UpdataResDataItem(new WCGBattleDataAnalysisMgr.ResourceBattleData(resData.getDataList(), resData.getResAbout(), resData.getWasteData()), i);
        }

        // 设置总的一些结果展示
        DataAnalysisMgr.setBattleDataForBattleEnd(_data.getTotalKillNum(),
            _data.getTotalHeroKill(),
            _data.getTotalHeroDie(),
            _data.getTotalDragronKill(),
            _data.getMaxPopulayion(),
			_data.getMiningSameTime(),
			_data.getSkillBeBreakDown(),
			_data.getSkillBreakDown()
			);
    }

    /// <summary>
    /// 获取阵营NET信息
    /// </summary>
    /// <returns></returns>
    public ZALSALIO_010_002_Iner_Team toTeamInfo()
    {
        // Serialises the team for the network; fromTeamInfo reads it back. Resources are written
        // by index from 0 up to g_ResourceTypeCount, and cards, heroes, skills and tasks are
        // written in the order of their managers.
        ZALSALIO_010_002_Iner_Team info = new ZALSALIO_010_002_Iner_Team();

        info.setGroupId(_m_sGroupObj.id);                       //地图组的id
        info.setTeamState((int)_m_eTeamState);                  //阵营状态
        info.setMainCityLvl(_m_iMainCityLevel);                 //主城等级

        //阵营资源信息
        for (int i = 0; i < WCGActorResourceMgr.g_ResourceTypeCount; i++)
        {
            info.addResourceList(_m_sResourceMgr.GetValue(i));
        }

        //卡牌生产信息
        for (int i = 0; i < _m_sProduceMgr.Count; i++)
        {
            info.addCardInfoList(_m_sProduceMgr[i].toProduceInfo());
        }

        //英雄信息
        for (int i = 0; i < _m_hmHeroMgr.Count; i++)
        {
            info.addHeroInfoList(_m_hmHeroMgr[i].toHeroInfo());
        }

        //职业技能
        for (int i = 0; i < _m_tsSkillMgr.Count; ++i)
        {
            info.addTeamSkillInfoList(_m_tsSkillMgr[i].toSkillInfo());
        }

        // 进行中的任务
        for ( int i = 0; i < _m_bBattleTaskMgr.Count; i++)
        {
            info.addDealTaskList(_m_bBattleTaskMgr[i].toTaskInfo());
        }

		// 所有当前任务
		for ( int i = 0; i < _m_bBattleTaskMgr.CurAllTaskCount; i++ )
		{
			// This loop walks every current task by index, while the loop above writes only the
			// tasks in progress.
			info.addAllCurTaskList( _m_bBattleTaskMgr.ToAllCurTaskInfoWithIndex( i ) );
		}
        // AI相关值
        _m_tvmTeamValueMgr.toAIInfo(info.getTeamActorAIValue());

		// 数据分析相关
		if (_m_sDataAnalysisMgr != null)
		{
			// The data analysis block is written only when a manager exists.
			info.setZALSALIO_010_002_Iner_DataAnalysis(_m_sDataAnalysisMgr.toTeamInfo());
		}

        return info;
    }

    /// <summary>
    /// 根据阵营NET信息恢复
    /// </summary>
    /// <param name="_info">信息</param>
    public void fromTeamInfo(ZALSALIO_010_002_Iner_Team _info)
    {
        // Restores the team from network data. The state, level, AI values, resources, cards,
        // heroes, skills, tasks and statistics are restored first, and InitTeam at the end
        // recomputes the caps, step and reward rate and rebuilds the team lists from them.
        _m_eTeamState = (EWCGTeamState)_info.getTeamState();    //队伍状态
        _m_iMainCityLevel = _info.getMainCityLvl();             //主城等级
        _m_tvmTeamValueMgr.fromAIInfo(_info.getTeamActorAIValue());

        //阵营资源
        _m_sResourceMgr.resetResourceInfo();
        for (int i = 0; i < WCGActorResourceMgr.g_ResourceTypeCount; i++)
        {
            // The resource list is read by the same indices toTeamInfo used, so it needs at least
            // g_ResourceTypeCount entries.
            _m_sResourceMgr.SetValue(i, _info.getResourceList()[i]);
        }

        // 生产
        for (int i = 0; i < _info.getCardInfoList().Count; i++)
        {
            ZALSALIO_010_002_Iner_ActorTeamCardInfo info = _info.getCardInfoList()[i];
            // Cards are matched by actor id against entries the manager already holds. Ids with no
            // matching entry are logged and skipped, not created.
            WCGActorCardMgr.CardProduce cardProduce = _m_sProduceMgr.GetProduce(info.getActorId());
            if ( cardProduce == null )
            {
                UnityEngine.Debug.LogError("获取不到CardProduce， actorId:  " + info.getActorId());
                continue;
            }
            cardProduce.fromProduceInfo(info);
        }
        // Recounts the population held by cards only after all card entries have been restored, so
        // the population read by InitTeam is current.
        _m_sProduceMgr.initCaclPopulationCount();
        // 英雄暂时采用和生产相同的方式
        for (int i = 0; i < _info.getHeroInfoList().Count; i++ )
        {
            ZALSALIO_010_002_Iner_ActorTeamHeroInfo info = _info.getHeroInfoList()[i];
            // Heroes are matched by actor id in the same way as cards; unknown ids are logged and
            // skipped.
            WCGActorHeroMgr.WCGActorHeroInfo heroInfo = _m_hmHeroMgr.getActorHeroInfo(info.getActorId());
            if (heroInfo == null)
            {
                UnityEngine.Debug.LogError("获取不到WCGActorHeroInfo， actorId:  " + info.getActorId());
                continue;
            }
            heroInfo.fromHeroInfo(info);
        }

        // 技能
        _m_tsSkillMgr.clearTeamExtSkillInfo();
        // Team skills added outside the race set are cleared first, then each received skill is
        // re-applied. Null entries are skipped.
        for (int i = 0; i < _info.getTeamSkillInfoList().Count; ++i)
        {
            ZALSALIO_010_002_Iner_ActorTeamSkillInfo skill_info = _info.getTeamSkillInfoList()[i];
            if(skill_info==null) continue;
            _m_tsSkillMgr.initRaceSkillWithReconnect(skill_info);
        }

        // 任务
        _m_bBattleTaskMgr.fromBattleTaskInfo(_info.getDealTaskList(), _info.getAllCurTaskList());
		
		// 数据分析相关
		if (_m_sDataAnalysisMgr != null)
		{
			_m_sDataAnalysisMgr.formTeamInfo(_info.getZALSALIO_010_002_Iner_DataAnalysis());
		}

        // Runs after the restored city level is set, so SetCityLevel inside InitTeam loads that
        // level's step table without sending a level-up notification.
        InitTeam(); //城堡方面相应的属性改变

    }
    #endregion
	
	#region 单位变化回调
	/// <summary>
	/// 执行Actor变化的回调
	/// </summary>
	protected internal void _excuteChgCall(WCGActorLogic _actor, EWCGActorChgType _chgType)
	{
		// A null actor is ignored, so listeners never receive null.
		if (_actor == null)
		{
			return;
		}
			
		if (_m_dActorListChg != null)
		{
			_m_dActorListChg(_actor, _chgType);
		}
	}
	#endregion
    #region 需求判断
    /// <summary>
    /// 人口是否足够
    /// </summary>
    /// <param name="_needCount"></param>
    /// <returns></returns>
    public bool isPopulationEnough(int _needCount)
    {
        // Surplus 5 and need 5 returns true. When the surplus is negative, any non-negative need
        // returns false.
        return surplusPopulation >= _needCount;
    }
    /// <summary>
    /// 判断建筑是否满足解锁条件 (true 满足 false 不满足)
    /// </summary>
    /// <param name="_building"></param>
    public bool isUnlockBuilding(WCGActorRefObj _building)
    {
        // Only BUILDING references qualify. The building is unlocked once the main city level
        // reaches its recommend_condition, for example level 3 against a condition of 3.
        if (_building == null || _building.actor_type != EWCGActorType.BUILDING)
        {
            return false;
        }
        return mainCityLvl >= _building.recommend_condition;
    }
    #endregion

    public void addNewCard(long _cardId, int _cardLevel, long _timeline)
    {
        // Unknown card ids are ignored. The card is added to a manager only when there is a player
        // and that player's addCard returns true. Heroes go to the hero manager and every other
        // type goes to the card production manager.
        WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_cardId);
        if (actorRef == null)
        {
            return;
        }

        if(_m_oPlayerInfo != null && _m_oPlayerInfo.addCard(_cardId, _cardLevel))
        {
            if (actorRef.actor_type == EWCGActorType.HERO)
            {
                _m_hmHeroMgr.addNewHero(_cardId, _cardLevel, _timeline);
            }
            else
            {
                _m_sProduceMgr.addNewActor(actorRef, _cardLevel, _timeline);
            }
        }
    }
}
