/*
 * Runs one battle as a fixed-step simulation with a separate presentation pass. _t_battleTick
 * advances logic time in 100 ms steps, on its own thread or as a frame task; battleFrameTick runs
 * once per rendered frame to interpolate view time and do view work. The two sides share state
 * through two mutexes and an AutoResetEvent: the time mutex guards the clock fields, the logic
 * mutex guards the actor and queue lists, and the event lets the logic thread resume after a frame
 * has done its view work. A battle is set up by initBattleData and initUnits, started by
 * beginBattle or restored from a snapshot by beginFromBattleInfo, and snapshotted by toBattleInfo.
 * _m_iBattleSerialize changes on every start and end, so a tick task built for an earlier battle
 * gets -1 from _t_battleTick.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Threading;
using System;
using ZALSALIO.p010_BattleOp;
using LitJson;
using UnityEngine.SceneManagement;
using OBLANOR.p010_BattleOp;
using GarvaFen;

/// <summary>
///    战斗代理类
/// </summary>
public class WCGBattleMgr : _IWCGRndMaker
{
	/// <summary>
	/// Guards the clock fields (_m_lLogicTimeMS, _m_lThreadLogicTimeMS, _m_lLastFrameTimeMS,
	/// _m_lMaxViewTimeMS, frameTimeMS), which the logic tick and the frame tick both read and
	/// write.
	/// </summary>
	protected readonly Mutex _m_mTimeMutex = new Mutex();
	/// <summary>
	/// Held for a whole logic tick. battleFrameTick only tries it with a zero timeout and skips its
	/// view work for that frame if the tick holds it. begin, end and Clear take it so that no step
	/// runs while state is torn down; a System.Threading.Mutex can be re-acquired by the thread
	/// that owns it, so the nested end() calls do not block.
	/// </summary>
	protected readonly Mutex _m_mLogicMutex = new Mutex();
	/// <summary>
	/// Set by battleFrameTick after it releases the logic mutex, and by end(). _waitThreadSingle
	/// waits on it, so a waiting logic thread wakes after frame view work or when the battle ends.
	/// </summary>
	protected readonly AutoResetEvent _m_sLogicEvent = new AutoResetEvent(false);
	/// <summary>
	/// Start of the server-confirmed time window. A value of -1 or 0 means no window yet: in
	/// network mode _t_battleTick then returns 10 without advancing time.
	/// </summary>
	protected long _m_lRespectLogicTimeMS = -1;
	/// <summary>
	/// Exclusive end of the server-confirmed window. In network mode, thread time is clamped to one
	/// millisecond below this value.
	/// </summary>
	protected long _m_lRespectNextLogicTimeMS = -1;
	/// <summary>
	/// Catch-up limit. If thread time lags the respected time by more than this value plus the
	/// average room ping, the tick reports a timeline error instead of catching up.
	/// </summary>
	protected long _m_lNeedReloadTimeMS = 5000;

	/// <summary>
	/// Every logic step advances time by exactly this amount. GetRangeActorList also uses the same
	/// 100 as a distance scale factor.
	/// </summary>
	public const int tickIntervalMs = 100; // 逻辑间隔时间
	public long _nextLogicTimeMS { get { return _m_lLogicTimeMS + tickIntervalMs; } } // 下一帧时间 ms

	/// <summary>
	/// Example: start 1000 and logic time 4300 give 3300 ms of battle elapsed.
	/// </summary>
	public long battleProcessTime { get { return _m_lLogicTimeMS - _m_lStartTime; } }
	public long _logicTimeMS { get { return _m_lLogicTimeMS; } } // 当前时间戳
	public long calculateProcessTime(long _timeline) { return _timeline - _m_lStartTime; }

	public int battleStageLevel { get { return _m_iBattleStageLevel; } } // 等级

	public double FrameTimeMS { get { return frameTimeMS; } } // 当前帧时间

	public bool isPause { get { return _m_bPause; } } // 战斗当前是否暂停

	public int Count { get { return _m_lTeamList.Count; } } // 地图势力数量
	public int CamObjCount { get { return _m_sDungeonRef.camp_list.Count; } } // 阵营数量

	public WCGBattleTeam this[int index] { get { return _m_lTeamList[index]; } } // 地图势力

	public _AWCGGStageBattle Stage { get { return _m_sStage; } }                // 游戏战斗场景
	public WCGPreLoadMgr PreloadMgr { get { return _m_sPreloadMgr; } }                        // 预加载管理器
	public WCGActorModelCacheMgr actorCacheMgr { get { return _m_sActorCacheMgr; } }            // 角色模型缓存管理
	public WCGBattleCacheMgr cacheMgr { get { return _m_cmCacheMgr; } }                    // 对象数据缓存管理
	public WCGPlaySfxMgr SfxMgr { get { return _m_sSfxMgr; } }                            // 播放管理器（广义上表现）
	public WCGBattleMapMgr Map { get { return _m_sBattleMap; } }                            // 地图管理器
	public WCGMapRefObj MapRef { get { return _m_sMapRef; } }                            // 地图配置数据
	public WCGBattleInfo BattleInfo { get { return _m_sBattleInfo; } }                    // 战斗信息类
	public WCGBattleTriggerMgr BattleTrigger { get { return battleTriggerMgr; } } // 游戏场景脚本
	public WCGAIValueMgr valueMgr { get { return _m_vmValueMgr; } } // AI数值管理器
	public WCGBattleAreaMgr areaMgr { get { return _m_amAreaMgr; } } // 区域总管理类
	public List<long> TeamSkillList { get { return _m_lTeamSkillList; } } // 势力战队技能列表
	public int MaxTeamSkillNum { get { return _m_iMaxTeamSkillNum; } } // 最大势力战队技能可选数量
	public List<WCGSimpleActorInfo> CptLveExtraCarryList { get { return _m_lCptLvlExtraCarryList; } } // 难度等级携带的单位列表

	public bool isAutoResurrectActor { get { return _m_bIsAutoResurrectActor; } }
	public Action<bool> onAutoResurrectChg { get { return _m_dAutoResurrectChg; } set { _m_dAutoResurrectChg = value; } }

	public bool isBattleStart { get { return _m_bIsBattleStart; } }

	public WCGDungeonRefObj DungeonRef { get { return _m_sDungeonRef; } } // 战场关卡信息

	/// <summary>
	/// Clamps the index to the last camp, so an index past the end returns the final camp; for
	/// example, index 7 with three camps returns camp 2.
	/// </summary>
	public WCGCampObj getCamObj(int _index)
	{
		if (_m_sDungeonRef == null || _m_sDungeonRef.camp_list == null)
			return null;

		return _m_sDungeonRef.camp_list[Mathf.Min(_index, _m_sDungeonRef.camp_list.Count - 1)];
	}

	public int battleSerialize { get { return _m_iBattleSerialize; } } // 战斗序列ID
	public float timeScale { get { return _m_fTimeScale; } } // 战斗时间缩放
	public long battleId { get { return _m_lBattleId; } } // 战斗ID

	/// <summary>
	/// Team order follows the dungeon groupList order, so index i here is group i of the dungeon.
	/// </summary>
	protected List<WCGBattleTeam> _m_lTeamList = new List<WCGBattleTeam>(); // 地图势力列表信息
	/// <summary>
	/// Live actors, advanced by every logic step and searched by GetActor, GetActorList and the
	/// range queries.
	/// </summary>
	protected List<WCGActorLogic> _m_lActorList = new List<WCGActorLogic>(); // 存活角色列表信息
	/// <summary>
	/// Removed actors whose ReferenceCount is still above zero. They stay findable by GetActor and
	/// are included in snapshots until the count drops to zero.
	/// </summary>
	protected List<WCGActorLogic> _m_lNeedDelList = new List<WCGActorLogic>(); // 正在删除角色列表信息
	protected List<WCGActorLogic> _m_lNeedRefreshViewList = new List<WCGActorLogic>(); // 需要刷新视野的角色列表信息
	protected List<WCGArea> _m_lNeedRefreshAreaList = new List<WCGArea>(); // 需要刷新区域列表信息
	/// <summary>
	/// Points queued by addNeedTmpShowPoint. The logic step shows them and moves them to
	/// _m_lTmpShowPointList.
	/// </summary>
	protected List<WCGBattleTmpShowPointInfo> _m_lNeedTmpShowPointList = new List<WCGBattleTmpShowPointInfo>(); // 需要临时显示的冲锋点列表
	/// <summary>
	/// Shown points in the order they were appended. _logicCheckView expires them from the front
	/// after 2000 ms.
	/// </summary>
	protected List<WCGBattleTmpShowPointInfo> _m_lTmpShowPointList = new List<WCGBattleTmpShowPointInfo>(); // 临时显示的冲锋点列表
	/// <summary>
	/// Actors whose views still have to be discarded. The logic side fills it and the frame side
	/// drains it, so both sides lock it.
	/// </summary>
	protected List<WCGActorLogic> _m_lTempRemoveList = new List<WCGActorLogic>(); // 将删除角色列表
	/// <summary>
	/// Actors whose data has to leave _m_lActorList at the end of the current logic step. Only the
	/// logic side touches it.
	/// </summary>
	protected List<WCGActorLogic> _m_lTempRemoveDataList = new List<WCGActorLogic>(); // 将删除角色数据列表
	protected List<WCGBasicBullet> _m_lBulletList = new List<WCGBasicBullet>(); // 子弹列表

	/// <summary>
	/// Each Get...Serialize method returns the current value and then increments it, so the first
	/// value handed out equals the value set by the matching Init call.
	/// </summary>
	protected long g_lBuffSerialize = 0; // _序列化自增Id
	protected long g_lActionSerialize = 0;
	protected long g_lActorSid = 0;
	protected long g_lOperationSerialize = 0;
	protected long _m_lStartTime = 0;
	/// <summary>
	/// Seeded from the server time in beginBattle or from a snapshot value in beginFromBattleInfo.
	/// Its Previous value is saved in snapshots and checked against the server seed.
	/// </summary>
	protected WCGRandomGen _m_sRandSeed;

	protected bool _m_bPause = false; // 是否战斗当前暂停（时间流逝）

	protected WCGBattleMapMgr _m_sBattleMap; // 战场地图

	/// <summary>
	/// Simulation time. It only moves in tickIntervalMs steps inside _t_battleTick, or is set
	/// directly at start or restore.
	/// </summary>
	protected long _m_lLogicTimeMS;

	/// <summary>
	/// Target time driven by the wall clock: elapsed real milliseconds times _m_fTimeScale are
	/// added each tick. The step loop runs while this is at least 100 ms ahead of _m_lLogicTimeMS.
	/// </summary>
	protected long _m_lThreadLogicTimeMS;
	/// <summary>
	/// Wall-clock reading from the previous tick, used to measure elapsed real time.
	/// </summary>
	protected long _m_lLastFrameTimeMS;

	/// <summary>
	/// Always logic time + 100. It caps frameTimeMS, so rendering never interpolates past the next
	/// logic step.
	/// </summary>
	protected long _m_lMaxViewTimeMS;
	protected int _m_iBattleStageLevel;

	/// <summary>
	/// Render time, interpolated between logic time and _m_lMaxViewTimeMS by battleFrameTick.
	/// </summary>
	protected double frameTimeMS; // 当前帧时间
	protected float _m_fTimeScale; // 战斗时间缩放
	protected long _m_lBattleId; // 战斗ID

	protected _AWCGGStageBattle _m_sStage; // 游戏战斗场景
	protected WCGPreLoadMgr _m_sPreloadMgr; // 预加载管理器
	protected WCGPlaySfxMgr _m_sSfxMgr; // 播放管理器
	protected WCGActorModelCacheMgr _m_sActorCacheMgr; // 角色模型缓存管理
	protected WCGBattleCacheMgr _m_cmCacheMgr; // 对象数据缓存管理

	protected WCGActorCommandMgr commandMgr; // 本地指令管理
	protected WCGActorCommandMgr serverCommandMgr; // 服务器指令管理
	protected WCGBattleTriggerMgr battleTriggerMgr; // 游戏场景脚本
	protected WCGAIValueMgr _m_vmValueMgr; // AI数值管理器
	protected WCGBattleAreaMgr _m_amAreaMgr; // 区域总管理类

	protected WCGMapRefObj _m_sMapRef; // 战场地图信息
	protected WCGDungeonRefObj _m_sDungeonRef; // 战场关卡信息

	/// <summary>
	/// Pool for temporary show-point items. Items are popped in addNeedTmpShowPoint and pushed back
	/// when they expire or are cleared.
	/// </summary>
	protected WCGTmpShowPointInfoCache _m_cTmpPointCache;

	/// <summary>
	/// Seconds accumulated since the last onTimerCheck call. It is reset to 0 when it reaches the
	/// 0.3 s duration.
	/// </summary>
	protected float _m_fTimerCheckTag = 0; // 计时检查标识间隔
	protected float _m_fTimerCheckDuration = 0.3f; // 计时器检查间隔
	/// <summary>
	/// Accumulates the fixed unscaled time step once per frame, not the real frame time.
	/// onShowTimerCheck fires when it reaches 0.1 s.
	/// </summary>
	protected float _m_fShowTimerCheckTag = 0; // 界面计时标识检查间隔
	protected float _m_fShowTimerCheckDuration = 0.1f; // 界面计时器检查间隔

	protected bool _m_bIsAutoResurrectActor = false; // 开启自动复活
	protected Action<bool> _m_dAutoResurrectChg = null; // 自动复活状态更改回调

	/// <summary>
	/// Set by setNeedRefreshAllAssistObj. It is consumed at the end of battleFrameTick, so several
	/// requests in one frame cause a single refresh.
	/// </summary>
	protected bool _m_bNeedRefreshAllAssistObj = false; // 需要刷新区域内所有存活的辅助对象
	protected WCGBattleInfo _m_sBattleInfo;

	/// <summary>
	/// Visibility predicate supplied to initBattleData. judgeCanSee returns false while it is null.
	/// </summary>
	protected Func<WCGBattleTeam, bool> _m_fJudgeCanSee; // 势力可见判断

	/// <summary>
	/// Tasks queued from the logic side once the battle has started. The frame tick swaps them into
	/// _m_lDealingTickTaskList under this list's lock and runs them outside the lock.
	/// </summary>
	protected List<_AWCGBasicTickMonoTask> _m_lTickTaskList = new List<_AWCGBasicTickMonoTask>();
	protected List<_AWCGBasicTickMonoTask> _m_lDealingTickTaskList = new List<_AWCGBasicTickMonoTask>();
	/// <summary>
	/// Point-of-view refresh queue, double-buffered the same way as the tick tasks. 1024 is only
	/// the starting capacity.
	/// </summary>
	protected List<WCGPointInfo> _m_lNeedRefreshViewPointList = new List<WCGPointInfo>(1024);
	protected List<WCGPointInfo> _m_lDealingNeedRefreshViewPointList = new List<WCGPointInfo>(1024);

	/// <summary>
	/// Reset to 0 at the start of every logic step and set through setLastCheckDieInfo during the
	/// step. It is therefore the death serial of the current step only when compared with the
	/// server checkpoint.
	/// </summary>
	protected long _m_lLastDieSid; // 战场中最近角色死亡序号（逻辑Tick检查用）

	public long lastDieSid { get { return _m_lLastDieSid; } }

	/// <summary>
	/// The stage level is clamped to at least 1. A null dungeon leaves the time scale at 0, which
	/// the clamp below turns into 1, and the skill lists keep their field defaults. A missing map
	/// reference is only logged here; initBattleData later reads MapRef.terrian.
	/// </summary>
	public WCGBattleMgr(_AWCGGStageBattle _stage, WCGDungeonRefObj _dungeonRef, long _battleId, int _battleStageLevel)
	{
		_m_iBattleStageLevel = _battleStageLevel;
		if (_m_iBattleStageLevel <= 0)
			_m_iBattleStageLevel = 1;

		_m_sPreloadMgr = new WCGPreLoadMgr(this);
		_m_sActorCacheMgr = new WCGActorModelCacheMgr(this);
		_m_cmCacheMgr = new WCGBattleCacheMgr(this);
		_m_sSfxMgr = new WCGPlaySfxMgr(this);
		_m_sStage = _stage;
		_m_lBattleId = _battleId;

		commandMgr = new WCGActorCommandMgr(this);
		serverCommandMgr = new WCGActorCommandMgr(this);
		_m_sBattleMap = new WCGBattleMapMgr();
		_m_sBattleInfo = new WCGBattleInfo();
		battleTriggerMgr = new WCGBattleTriggerMgr();
		_m_amAreaMgr = new WCGBattleAreaMgr(this, 9);
		_m_vmValueMgr = new WCGAIValueMgr();

		_m_sDungeonRef = _dungeonRef;
		if (_m_sDungeonRef != null)
		{
			_m_sMapRef = WCGSingleton<WCGRefCoreMgr>.instance.mapMap.getRef(_dungeonRef.mapId);
			if (_m_sMapRef == null)
			{
				Debug.LogError("mapRef load error ! mapId :" + _dungeonRef.mapId);
			}

			_m_fTimeScale = _dungeonRef.time_scale;
			_m_iMaxTeamSkillNum = _dungeonRef.add_race_sk_num;
			_m_lTeamSkillList = _dungeonRef.race_sk_list;
			_m_lCptLvlExtraCarryList = _dungeonRef.cpt_lvl_extra_carry_list;
			// Both values are bit masks indexed by enum value. See judgeWndEnable and
			// judgeRemarkEnable for their opposite meanings.
			_m_lHideWndType = _dungeonRef.hide_wnd_type_list;
			_m_lMiniMapRemarkType = DungeonRef.battle_remark_list;
		}

		// A non-positive scale would stop time in _t_battleTick and break the division in its
		// return value, so it falls back to 1.
		if (_m_fTimeScale <= 0)
			_m_fTimeScale = 1;

		_m_bIsBattleStart = false;
		// These caches must exist before AddServerCommand or end() can run; both use them
		// unconditionally.
		_m_lCacheCommand = new List<_ABasicCommand>();
		_m_lCacheServerCommand = new List<_ABasicCommand>();

		_m_cTmpPointCache = new WCGTmpShowPointInfoCache();
		// The pool is primed with a template item before any popItem call.
		_m_cTmpPointCache.init(new WCGBattleTmpShowPointInfo());

		_m_lLastDieSid = 0;
	}

	public void resetLastCheckDieInfo() { _m_lLastDieSid = 0; }

	public void setLastCheckDieInfo(long _lastDieSid) { _m_lLastDieSid = _lastDieSid; }

	/// <summary>
	/// Logic time at which the server checkpoint is compared. 0 means no checkpoint is pending.
	/// </summary>
	protected long _m_lNCLastDieCheckTimeTick; // 激活者最近检查死亡序号的时间 // 设置角色死亡有效性检查点时间戳
	protected long _m_lNCLastDieSid; // 激活者最近服务器的死亡随机数序号

	protected long _m_lNCRandomSeed; // 激活者最近服务器的随机数种子

	/// <summary>
	/// Clears the pending checkpoint so that the next setNCLastCheckDieInfo call can store a new
	/// one. The stored seed is left as it is.
	/// </summary>
	public void resetNCLastCheckDieInfo()
	{
		_m_lNCLastDieCheckTimeTick = 0;
		_m_lNCLastDieSid = 0;
	}

	/// <summary>
	/// Stores a checkpoint only when none is pending: later calls are ignored until the logic step
	/// reaches the checkpoint time and clears it. A _timeline of 0 would be read as "none pending".
	/// </summary>
	public void setNCLastCheckDieInfo(long _timeline, long _lastDieSid, long _rndSeed) // 设置角色死亡有效性检查点时间戳
	{
		if (_m_lNCLastDieCheckTimeTick != 0)
			return;

		_m_lNCLastDieCheckTimeTick = _timeline;
		_m_lNCLastDieSid = _lastDieSid;
		_m_lNCRandomSeed = _rndSeed;
	}

	protected int _m_iMaxTeamSkillNum = 1; // 最大势力战队技能可选数量
	protected List<long> _m_lTeamSkillList = new List<long>(); // 势力战队技能列表
	protected List<WCGSimpleActorInfo> _m_lCptLvlExtraCarryList = new List<WCGSimpleActorInfo>(); // 难度等级携带的单位列表

	/// 初始化战斗信息数据
	public void initBattleData(bool _isFogDisable, bool _isForceNoDeepFog, Func<WCGBattleTeam, bool> _func)
	{
		if (_m_sBattleInfo == null || _m_sDungeonRef == null)
			return;

		_m_lTeamList.Clear();

		for (int i = 0; i < _m_sDungeonRef.groupList.Count; i++)
		{
			WCGMapGroupObj groupObj = _m_sDungeonRef.groupList[i];
			_AWCGOpponent player = _m_sBattleInfo.GetPlayer(groupObj);
			if (player == null)
			{
				_m_lTeamList.Add(new WCGBattleTeam(this, groupObj));
			}
			else
			{
				_m_lTeamList.Add(new WCGBattleTeam(this, player, groupObj));
				if (player.isCurPlayer)
				{
					// The team has just been appended at index i, so this is the team built from
					// this group. If several players are flagged as current, the last one wins.
					_m_tSelfTeam = _m_lTeamList[i];
				}
			}
		}

		_m_lCampList.Clear();

		for (int i = 0; i < _m_sDungeonRef.camp_list.Count; ++i)
		{
			WCGBattleCampInfo pBattleCampInfo = new WCGBattleCampInfo(this, _m_sDungeonRef.camp_list[i]);
			_m_lCampList.Add(pBattleCampInfo);

			// If the camp's share group has no team, the whole camp is left with no teams, because
			// continue also skips the group_list loop.
			WCGBattleTeam pTeam = GetTeam(pBattleCampInfo.campObj.share_group);
			if (pTeam == null)
			{
				continue;
			}

			pBattleCampInfo.addTeam(pTeam);

			for (int j = 0; j < pBattleCampInfo.campObj.group_list.Count; j++)
			{
				pTeam = GetTeam(pBattleCampInfo.campObj.group_list[j]);
				if (pTeam == null)
				{
					continue;
				}
				pBattleCampInfo.addTeam(pTeam);
			}
		}

		_m_fJudgeCanSee = _func;

		_m_sBattleMap.Init(this, _m_sPreloadMgr.GetTerrain(MapRef.terrian), _isFogDisable, _isForceNoDeepFog);
		_m_amAreaMgr.init(_m_sBattleMap.mapWidth, _m_sBattleMap.mapLength);

		WCGBattleTeamRecOpMgr.instance.init();
	}

	/// <summary>
	/// 判断势力是否可见
	/// </summary>
	public bool judgeCanSee(WCGBattleTeam _team)
	{
		if (_team == null || _m_fJudgeCanSee == null)
			return false;

		return _m_fJudgeCanSee(_team);
	}

	/// <summary>
	/// 初始化默认停在插眼位置上的战斗单位信息
	/// </summary>
	public void initUnits()
	{
		if (_m_sBattleInfo == null || DungeonRef == null)
			return;

		InitActorSid(1);
		InitBuffSid(1);
		IniActionSid(1);

		WCGBattleTeam team;

		for (int i = 0; i < DungeonRef.mobInstanceList.Count; i++)
		{
			WCGMobInstanceRef mobObj = DungeonRef.mobInstanceList[i];
			if (mobObj == null)
				continue;

			WCGMobRef mobRef = DungeonRef.getMobObj(mobObj.mob_refresh_id);
			if (mobRef == null)
				continue;

			team = GetTeam(mobObj.groupId);

			if (team == null)
				continue;

			// The actual actor id depends on the team, so the same mob can become a different
			// actor for each team.
			long _actorId = team.getActorId(mobRef.unit_type, mobRef.mobId);

			PreCreateActor(team, _actorId, mobRef.level, mobObj, mobRef, 0);
		}
	}

	/// 依据战斗信息数据创建战斗协议
	public ZALSALIO_010_002_CurBattleInfo toBattleInfo()
	{
		ZALSALIO_010_002_CurBattleInfo protocol = new ZALSALIO_010_002_CurBattleInfo();

		_m_vmValueMgr.toAIInfo(protocol.getBattleValueList());
		protocol.setCurBattleTickTime(_m_lLogicTimeMS);
		protocol.setBattleStartTickTime(_m_lStartTime);
		// Previous is used rather than a new draw, so the restored generator continues from the
		// same state without consuming a value.
		protocol.setRandSeed(_m_sRandSeed.Previous);
		protocol.setActorStartSerialize(g_lActorSid);
		protocol.setBuffStartSerialize(g_lBuffSerialize);
		protocol.setActionStartSerialize(g_lActionSerialize);

		_m_sBattleMap.toAreaInfoList(protocol.getAreaInfoList());

		for (int i = 0; i < _m_lTeamList.Count; ++i)
		{
			protocol.addTeamList(_m_lTeamList[i].toTeamInfo());
		}

		for (int i = 0; i < _m_lCampList.Count; ++i)
		{
			protocol.addCampList(_m_lCampList[i].toProtocol());
		}

		for (int i = 0; i < _m_lActorList.Count; ++i)
		{
			protocol.addActorList(_m_lActorList[i].toInerActor());
		}

		for (int i = 0; i < _m_lNeedDelList.Count; ++i)
		{
			protocol.addNeedRemoveActorList(_m_lNeedDelList[i].toInerActor());
		}

		for (int i = 0; i < _m_lBulletList.Count; ++i)
		{
			protocol.addBulletInfoList(_m_lBulletList[i].toBulletInfo());
		}

		commandMgr.toCommandInfoList(protocol.getBattleCommandInfoList());

		serverCommandMgr.toCommandInfoList(protocol.getServerCommandInfoList());

		areaMgr.toProtocol(protocol.getMapFieldList());

		return protocol;
	}

	private List<WCGBattleCampInfo> _m_lCampList = new List<WCGBattleCampInfo>(); // 阵营列表信息

	public long _m_lHideWndType;
	public long _m_lMiniMapRemarkType;

	/// <summary>
	/// 判断界面隐藏开启状态
	/// </summary>
	/// <returns></returns>
	public bool judgeWndEnable(EWCGWndType _wndType)
	{
		return (_m_lHideWndType & ((long)1 << (int)_wndType)) == 0;
	}

	/// <summary>
	/// The opposite sense of judgeWndEnable: a set bit means the remark is enabled.
	/// </summary>
	public bool judgeRemarkEnable(EWCGMapRemark _remark)
	{
		return (_m_lMiniMapRemarkType & ((long)1 << (int)_remark)) != 0;
	}

	/// <summary>
	/// Updates the hide mask immediately. The UI call is deferred through
	/// WCGCommonActionMonoTask.dealAction; the closure captures both arguments.
	/// </summary>
	public void setWndState(EWCGWndType _wndType, bool _isShow)
	{
		if (_isShow)
		{
			_m_lHideWndType &= ~((long)1 << (int)_wndType);
		}
		else
		{
			_m_lHideWndType |= ((long)1 << (int)_wndType);
		}

		WCGCommonActionMonoTask.dealAction(delegate ()
		{
			WCGSingleton<WCGUIExplicitControlMgr>.instance.setWndEnable(_wndType, _isShow);
		});
	}

	/// <summary>
	/// 依据战斗协议恢复战斗
	/// </summary>
	public void beginFromBattleInfo(ZALSALIO_010_002_CurBattleInfo _msg, bool _isFogDisable)
	{
		_m_mLogicMutex.WaitOne();
		try
		{
			// end() increments the battle serial first, so a tick task still running for the old
			// battle gets -1 from _t_battleTick.
			end();

			commandMgr.Clear();
			serverCommandMgr.Clear();
			clearAllBullet();
			clearActor();

			resetAllView(_isFogDisable);
			WCGSingleton<WCGPlayerOperationMgr>.instance.FailAll();
		}
		finally
		{
			_m_mLogicMutex.ReleaseMutex();
		}

		_m_mTimeMutex.WaitOne();
		try
		{
			_m_lLogicTimeMS = _msg.getCurBattleTickTime();
			// The view cap is set one step ahead, the same as after a normal logic step, so
			// frameTimeMS can interpolate right away.
			_m_lMaxViewTimeMS = _m_lLogicTimeMS + tickIntervalMs;
			_m_lThreadLogicTimeMS = _m_lLogicTimeMS;
			// The wall-clock base is taken now, so the first tick after the restore does not count
			// the time spent loading as elapsed battle time.
			_m_lLastFrameTimeMS = ALCommon.getNowTimeMill();
			_m_lStartTime = _msg.getBattleStartTickTime();

			frameTimeMS = _msg.getCurBattleTickTime();
		}
		finally
		{
			_m_mTimeMutex.ReleaseMutex();
		}

		setRespectTime(_msg.getCurBattleTickTime());

		WCGFpsAndPingMgr.instance.startRoomHeartPack(this);

		// The respect window is cleared right after it is set, so in network mode the tick waits
		// (returns 10) until setRespectTime is called again.
		_resetAddSpeedTime();
		// Server commands older than the restored logic time are dropped before the snapshot's
		// command list is loaded.
		serverCommandMgr.ClearBeforeTime(_m_lLogicTimeMS);

		_m_vmValueMgr.fromAIInfo(_msg.getBattleValueList());

		for (int i = 0; i < _m_lTeamList.Count; ++i)
		{
			_m_lTeamList[i].CardMgr.resetBattleInfo();
		}

		// Pending-delete actors are created before live ones. The two loops below pair
		// _m_lNeedDelList[i] and _m_lActorList[i] with snapshot entry i, which relies on both
		// lists being empty after clearActor and on each create call adding exactly one entry.
		for (int i = 0; i < _msg.getNeedRemoveActorList().Count; ++i)
		{
			ZALSALIO_010_002_Iner_Actor actor = _msg.getNeedRemoveActorList()[i];

			CreateNeedDelActor(actor.getSid(), GetTeam(actor.getGroupId()), actor.getActorId(),
				actor.getAcotrLvl(), DungeonRef.getMobInstanceRef(actor.getMapMobInstanceId()),
				DungeonRef.getMobObj(actor.getMapMobId()), actor.getSkin_propertyID());
		}

		// Actors are created with the sid stored in the snapshot, so the sid counter is not
		// consumed here; it is restored afterwards.
		for (int i = 0; i < _msg.getActorList().Count; ++i)
		{
			ZALSALIO_010_002_Iner_Actor actor = _msg.getActorList()[i];

			PreCreateActor(actor.getSid(), GetTeam(actor.getGroupId()), actor.getActorId(),
				actor.getAcotrLvl(), DungeonRef.getMobInstanceRef(actor.getMapMobInstanceId()),
				DungeonRef.getMobObj(actor.getMapMobId()), actor.getSkin_propertyID());
		}

		for (int i = 0; i < _msg.getNeedRemoveActorList().Count; ++i)
		{
			WCGActorLogic logic = _m_lNeedDelList[i];
			logic.fromInerActor(_msg.getNeedRemoveActorList()[i]);
		}

		for (int i = 0; i < _msg.getActorList().Count; ++i)
		{
			WCGActorLogic logic = _m_lActorList[i];
			logic.fromInerActor(_msg.getActorList()[i]);
			// initAddActor registers the restored actor with its team at the restored logic time;
			// pending-delete actors are not registered.
			logic.BelongTeam.initAddActor(logic, _m_lLogicTimeMS);
		}

		for (int i = 0; i < _msg.getBulletInfoList().Count; ++i)
		{
			_m_lBulletList.Add(WCGBasicBullet.fromBulletInfo(this, _msg.getBulletInfoList()[i]));
		}

		for (int i = 0; i < _msg.getTeamList().Count; ++i)
		{
			ZALSALIO_010_002_Iner_Team team = _msg.getTeamList()[i];
			// GetTeam is not checked for null here, so every team in the snapshot must match a
			// group from initBattleData.
			GetTeam(team.getGroupId()).fromTeamInfo(team);
		}

		for (int i = 0; i < _msg.getCampList().Count; ++i)
		{
			ZALSALIO_010_002_Iner_Camp team = _msg.getCampList()[i];
			WCGBattleCampInfo campInfo = getCampById(team.getCampId());
			if (campInfo != null)
			{
				campInfo.fromProtocol(team);
			}
		}

		areaMgr.fromProtocol(_msg.getMapFieldList());

		serverCommandMgr.fromCommandInfoList(this, _msg.getServerCommandInfoList());
		commandMgr.fromCommandInfoList(this, _msg.getBattleCommandInfoList());

		_m_sBattleMap.fromInfoList(_msg.getAreaInfoList());

		// Serials are restored after all creation, so new actors, buffs and actions continue from
		// the snapshot's counters.
		InitActorSid(_msg.getActorStartSerialize());
		InitBuffSid(_msg.getBuffStartSerialize());
		IniActionSid(_msg.getActionStartSerialize());

		_m_sRandSeed = new WCGRandomGen(_msg.getRandSeed());

		// Discards tick tasks queued by the old battle before the new presentation tasks start.
		clearTickTaskAllInfo();

		ALMonoTaskMgr.instance.addMonoTask(new WCGBattleAudioTickTask(this, _m_iBattleSerialize));
		ALMonoTaskMgr.instance.addNextFrameTask(new WCGBattleFrameTickTask(this, _m_iBattleSerialize));

		onBattleStart(_m_lLogicTimeMS);
	}

	/// <summary>
	/// Does nothing if a tick task already exists for the current battle serial. Otherwise it
	/// creates one and runs it on the frame loop when debug drawing is on or threaded logic is
	/// disabled, and on a new thread otherwise.
	/// </summary>
	public void startBattleThread()
	{
		if (_m_ttTickTaskObj != null && _m_ttTickTaskObj.battleSerialize == _m_iBattleSerialize)
			return;

		_m_ttTickTaskObj = new WCGBattleTickTask(this, _m_iBattleSerialize);

		if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.drawDebug || !WCGGameSetting.instance.usingThreadDoBattleLogic)
		{
			ALMonoTaskMgr.instance.addNextFrameTask(_m_ttTickTaskObj);
		}
		else
		{
			_m_tTickThread = new Thread(_m_ttTickTaskObj.threadFunc);
			_m_tTickThread.Start();
		}
	}

	/// <summary>
	/// Runs on the frame side while the frame holds the logic mutex. Each queue is swapped into its
	/// dealing list under the queue's own lock and processed outside it, so producers are not
	/// blocked while tasks run; anything queued during processing waits for the next frame.
	/// </summary>
	protected void _dealTickTask()
	{
		_m_lDealingTickTaskList.Clear();
		lock (_m_lTickTaskList)
		{
			_m_lDealingTickTaskList.AddRange(_m_lTickTaskList);
			_m_lTickTaskList.Clear();
		}

		for (int i = 0; i < _m_lDealingTickTaskList.Count; ++i)
		{
			_m_lDealingTickTaskList[i].deal();
		}
		_m_lDealingTickTaskList.Clear();

		_m_lDealingNeedRefreshViewPointList.Clear();
		lock (_m_lNeedRefreshViewPointList)
		{
			_m_lDealingNeedRefreshViewPointList.AddRange(_m_lNeedRefreshViewPointList);
			_m_lNeedRefreshViewPointList.Clear();
		}

		for (int i = 0; i < _m_lDealingNeedRefreshViewPointList.Count; ++i)
		{
			_m_lDealingNeedRefreshViewPointList[i]._refreshFieldOfView();
		}
		_m_lDealingNeedRefreshViewPointList.Clear();
	}

	/// <summary>
	/// Pending tasks are discarded, not dealt, and pending point refreshes are dropped.
	/// </summary>
	public void clearTickTaskAllInfo()
	{
		lock (_m_lTickTaskList)
		{
			for (int i = 0; i < _m_lTickTaskList.Count; ++i)
			{
				_m_lTickTaskList[i].discard();
			}
			_m_lTickTaskList.Clear();
		}

		lock (_m_lNeedRefreshViewPointList)
		{
			_m_lNeedRefreshViewPointList.Clear();
		}
	}

	/// <summary>
	/// Before the battle starts, the task runs at once on the caller's thread. After that, it is
	/// queued and run by the next frame tick.
	/// </summary>
	public void addTickTask(_AWCGBasicTickMonoTask _task)
	{
		if (_task == null)
			return;

		if (isBattleStart)
		{
			lock (_m_lTickTaskList)
			{
				_m_lTickTaskList.Add(_task);
			}
		}
		else
		{
			_task.deal();
		}
	}

	/// <summary>
	/// Same rule as addTickTask: refresh at once before the start, otherwise queue it for the frame
	/// tick.
	/// </summary>
	public void addRefreshPointInfo(WCGPointInfo _point)
	{
		if (_point == null)
			return;

		if (isBattleStart)
		{
			lock (_m_lNeedRefreshViewPointList)
			{
				_m_lNeedRefreshViewPointList.Add(_point);
			}
		}
		else
		{
			_point._refreshFieldOfView();
		}
	}

	/// <summary>
	/// 阵营失败
	/// </summary>
	/// <param name="_campID"></param>
	/// <param name="_timeline"></param>
	internal void campLose(int _campID, long _timeline)
	{
		WCGBattleCampInfo campInfo = getCampById(_campID);
		if (campInfo == null)
		{
			return;
		}

		campInfo.IsDefeated = true;

		List<WCGBattleCampInfo> notDefeatList = new List<WCGBattleCampInfo>();

		for (int i = 0; i < _m_lCampList.Count; i++)
		{
			if (_m_lCampList[i].IsDefeated)
				continue;

			notDefeatList.Add(_m_lCampList[i]);
		}

		if (notDefeatList.Count == 1)
		{
			endBattle(notDefeatList[0], _timeline);
		}
	}

	/// <summary>
	/// 战斗结算
	/// </summary>
	/// <param name="_winCamp"></param>
	/// <param name="_timeline"></param>
	private void endBattle(WCGBattleCampInfo _winCamp, long _timeline)
	{
		for (int i = 0; i < _m_lTeamList.Count; i++)
		{
			WCGBattleTeam team = _m_lTeamList[i];

			if (team.campInfo == _winCamp)
			{
				team.TeamState = EWCGTeamState.WIN;
			}
			else
			{
				team.TeamState = EWCGTeamState.LOSE;
			}
		}

		Pause();

		WCGCommonActionMonoTask.dealAction(_AWCGGStageBattle.instance.onBattleEndUIFunc);
		WCGCommonActionMonoTask.dealAction(_AWCGGStageBattle.instance.doLocalBattleEnd);
	}

	/// <summary>
	/// 阵营胜利
	/// </summary>
	/// <param name="_campID"></param>
	/// <param name="_timeline"></param>
	internal void campWin(int _campID, long _timeline)
	{
		WCGBattleCampInfo campInfo = getCampById(_campID);
		if (campInfo == null)
		{
			return;
		}

		endBattle(campInfo, _timeline);
	}

	/// <summary>
	/// 获取阵营
	/// </summary>
	/// <param name="_campID"></param>
	/// <returns></returns>
	internal WCGBattleCampInfo getCampById(int _campID)
	{
		for (int i = 0; i < _m_lCampList.Count; i++)
		{
			WCGBattleCampInfo camp = _m_lCampList[i];

			if (camp == null)
				continue;

			if (camp.CampID == _campID)
			{
				return camp;
			}
		}
		return null;
	}

	public void rebuildAreaMesh()
	{
	}

	/// <summary>
	/// 开始战斗
	/// </summary>
	/// <param name="_serverTime"></param>
	public void beginBattle(long _serverTime)
	{
		if (isBattleStart)
			return;

		_m_mTimeMutex.WaitOne();
		try
		{
			// Setting start, logic, thread and frame time to the same value makes
			// battleProcessTime 0 and leaves no step pending.
			frameTimeMS = _m_lLogicTimeMS = _m_lStartTime = _m_lThreadLogicTimeMS = _serverTime;
			_m_lLastFrameTimeMS = ALCommon.getNowTimeMill();
		}
		finally
		{
			_m_mTimeMutex.ReleaseMutex();
		}
		// The respect window is cleared by the next call, so in network mode the tick waits until
		// setRespectTime is called again.
		setRespectTime(_m_lLogicTimeMS);

		_resetAddSpeedTime();

		_m_sRandSeed = new WCGRandomGen(_serverTime);

		_m_iBattleSerialize++;

		WCGFpsAndPingMgr.instance.startRoomHeartPack(this);

		WCGActorLogic logic = null;
		WCGMainAIRef AI = null;
		WCGMainAIRef defenceAI = null;

		if (_m_lActorList != null)
		{
			for (int i = 0; i < _m_lActorList.Count; ++i)
			{
				logic = _m_lActorList[i];
				// Only actors preloaded from placed mobs have a mobInstanceRef; others are
				// skipped, and all of them start in the DEFENCE state at their placed position.
				if (logic == null || logic.mobInstanceRef == null)
					continue;
				AI = _m_sPreloadMgr.GetAI(logic.aiId, false);
				defenceAI = _m_sPreloadMgr.GetAI(logic.defenceAiId, false);
				logic.InitLogic(logic.mobInstanceRef.pos, AI, defenceAI, logic, EWCGActorOpState.DEFENCE, 0, _m_lLogicTimeMS);

				if (logic != null)
				{
					ActorInfoLog.AddLog(_m_lLogicTimeMS, logic, ActorInfoLog.LogType.INFO);
				}
			}
		}

		// A copy is iterated, so the loop stays stable even if initAI or OnBirth changes
		// _m_lActorList.
		List<WCGActorLogic> _list = new List<WCGActorLogic>();
		_list.AddRange(_m_lActorList);

		for (int i = 0; i < _list.Count; ++i)
		{
			logic = _list[i];
			if (logic == null)
				continue;
			if (logic.AI != null)
			{
				logic.AI.initAI(_m_lLogicTimeMS);
			}
			logic.OnBirth(0, _m_lLogicTimeMS);
		}

		for (int i = 0; i < _m_lTeamList.Count; ++i)
		{
			_m_lTeamList[i].TeamState = EWCGTeamState.FIGHTING;
			_m_lTeamList[i].InitTeam();
			_m_lTeamList[i].BattleTaskMgr.init();

			if (_m_lCptLvlExtraCarryList != null)
			{
				try
				{
					// A failure here is logged and the remaining teams are still initialised; the
					// 1000 argument is passed through unchanged.
					_m_lTeamList[i].tryInitAiExtraCarryUnit(1000, _m_lCptLvlExtraCarryList);
				}
				catch (Exception)
				{
					Debug.LogError("EWCGDifficulty枚举和AI难度等级携带单位List对不上");
				}
			}
		}

		for (int i = 0; i < _m_lCampList.Count; ++i)
		{
			_m_lCampList[i].initCampInfo(_m_lLogicTimeMS);
		}

		clearTickTaskAllInfo();

		ALMonoTaskMgr.instance.addMonoTask(new WCGBattleAudioTickTask(this, _m_iBattleSerialize));
		ALMonoTaskMgr.instance.addNextFrameTask(new WCGBattleFrameTickTask(this, _m_iBattleSerialize));

		onBattleStart(_m_lLogicTimeMS);

		startBattleThread();
	}

	private bool _m_bIsBattleStart = false;
	private List<_ABasicCommand> _m_lCacheCommand;
	private List<_ABasicCommand> _m_lCacheServerCommand;
	private Thread _m_tTickThread;
	private WCGBattleTickTask _m_ttTickTaskObj;

	/// <summary>
	/// Marks the battle running and unpaused, closes the loading mist and refreshes fog. Commands
	/// cached before the start are replayed into serverCommandMgr only if their Timeline is
	/// strictly later than _timeline. Example: with start 5000, a command at 5000 is dropped and
	/// one at 5100 is kept.
	/// </summary>
	public void onBattleStart(long _timeline)
	{
		_m_bIsBattleStart = true;
		_m_bPause = false;

		if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.isEntered)
		{
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.quitScene();
		}

		WCGCameraController.instance.refreshFogInfo();
		WCGCameraController.instance.refreshFogOffset();

		_m_lCacheServerCommand.Clear();

		for (int i = 0; i < _m_lCacheCommand.Count; i++)
		{
			if (_m_lCacheCommand[i].Timeline <= _timeline)
				continue;
			serverCommandMgr.AddCommand(_m_lCacheCommand[i], _m_lCacheCommand[i].Timeline);
		}
		_m_lCacheCommand.Clear();
	}

	/// <summary>
	/// Sets the confirmed window to [time - 100, time); in replays it does nothing. Example: time
	/// 8000 gives 7900 and 8000, and network thread time is then held at 7999 at most.
	/// </summary>
	public void setRespectTime(long _time)
	{
		if (_AWCGGStageBattle.instance.IsReplay == false)
		{
			_m_lRespectLogicTimeMS = _time - tickIntervalMs;
			_m_lRespectNextLogicTimeMS = _time;
		}
	}

	/// <summary>
	/// -1 marks "no confirmed window", which makes _t_battleTick idle in network mode.
	/// </summary>
	protected void _resetAddSpeedTime()
	{
		_m_lRespectLogicTimeMS = -1;
		_m_lRespectNextLogicTimeMS = -1;
	}

	/// <summary>
	/// 逻辑线程等待信号
	/// </summary>
	protected internal void _waitThreadSingle()
	{
		_m_sLogicEvent.WaitOne();
	}

	protected bool _m_bNeedResetView = false; // 是否需要再刷新战斗视野

	/// <summary>
	/// 设置整个战斗地图需要再刷新（只刷新视野表现效果）
	/// </summary>
	public void setNeedResetView()
	{
		_m_bNeedResetView = true;
	}

	/// <summary>
	/// 是否需要重置视图
	/// </summary>
	public bool needResetView { get { return _m_bNeedResetView; } }

	/// <summary>
	/// 线程中再整体刷新角色视野（当设置角色的视野表现画布表现相关状态后调用）
	/// </summary>
	protected void _checkRefreshView()
	{
		if (_m_bNeedResetView == false)
			return;

		resetOnlyView(Stage.isFogDisable, true);
		Map.reInitAreaFog();
		directRefreshAllActorView(Stage.judgeTeamCanSee);
		directRefreshAllTmpPoint();
		_m_bNeedResetView = false;
	}

	/// <summary>
	/// Runs at the start of each logic tick. Per-actor view refreshes are dropped when a full reset
	/// is pending, since _checkRefreshView redraws everything. Queued points are shown and moved to
	/// the shown list. Shown points expire from the front once 2000 ms old, and the scan stops at
	/// the first younger point, so this relies on points being appended in nondecreasing
	/// showTimeMS.
	/// </summary>
	protected void _logicCheckView()
	{
		int i = 0;
		if (_m_bNeedResetView == false)
		{
			for (i = 0; i < _m_lNeedRefreshViewList.Count; ++i)
			{
				_m_lNeedRefreshViewList[i].PosMechine.doRefreshView();
			}

			_m_lNeedRefreshViewList.Clear();
		}
		else
		{
			_m_lNeedRefreshViewList.Clear();
		}

		for (i = 0; i < _m_lNeedTmpShowPointList.Count; ++i)
		{
			_m_lNeedTmpShowPointList[i].tmpShow(_m_sBattleMap);
			_m_lTmpShowPointList.Add(_m_lNeedTmpShowPointList[i]);
		}
		_m_lNeedTmpShowPointList.Clear();

		// Example: at logic 10000, points shown at 7500, 7900 and 8200 give ages 2500, 2100 and
		// 1800. The first two are cleared and pooled, the loop stops with i = 2, and RemoveRange
		// drops them.
		for (i = 0; i < _m_lTmpShowPointList.Count; ++i)
		{
			if (_m_lLogicTimeMS - _m_lTmpShowPointList[i].showTimeMS >= 2000)
			{
				_m_lTmpShowPointList[i].clearTmpShow(_m_sBattleMap);
				_m_cTmpPointCache.pushBackCacheItem(_m_lTmpShowPointList[i]);
			}
			else
			{
				break;
			}
		}
		_m_lTmpShowPointList.RemoveRange(0, i);
	}

	/// <summary>
	/// Returns how many milliseconds to wait before the next call, or -1 when the battle is not
	/// running or the serial is stale. It first advances thread time from the wall clock, clamped
	/// and pulled toward the server window in network mode, then drains cached server commands. It
	/// then runs one 100 ms logic step for each full interval thread time is ahead.
	/// </summary>
	protected internal int _t_battleTick(long _logicBattleSerialize) // 战斗逻辑独立于场景线程中执行TICK
	{
		if (!_m_bIsBattleStart)
			return -1;

		_m_mLogicMutex.WaitOne();
		try
		{
			if (_logicBattleSerialize != battleSerialize)
				return -1;

			_logicCheckView();

			_m_mTimeMutex.WaitOne();
			try
			{
				long _curTimeMs = ALCommon.getNowTimeMill();

				// While paused, the wall-clock base and thread time are pinned to logic time, so
				// resuming does not fast-forward through the paused period.
				if (_m_bPause)
				{
					_m_lLastFrameTimeMS = _curTimeMs;
					_m_lThreadLogicTimeMS = _m_lLogicTimeMS;

					return 10;
				}

				// Example: 50 real ms at time scale 2 adds 100 ms of thread time, enough for one
				// step.
				_m_lThreadLogicTimeMS += (long)((_curTimeMs - _m_lLastFrameTimeMS) * _m_fTimeScale);
				_m_lLastFrameTimeMS = _curTimeMs;

				if (Stage.IsNetwork)
				{
					if (_m_lRespectLogicTimeMS <= 0)
					{
						return 10;
					}

					if (_m_lThreadLogicTimeMS >= _m_lRespectNextLogicTimeMS)
					{
						// Never runs ahead of the server: thread time is held just below the
						// window end, so logic time cannot reach the next unconfirmed step.
						_m_lThreadLogicTimeMS = _m_lRespectNextLogicTimeMS - 1;
					}
					else if (_m_lThreadLogicTimeMS < _m_lRespectLogicTimeMS)
					{
						// Lagging far behind, by more than 5000 ms plus average ping, is treated
						// as a timeline error. The error handler is posted to the main thread, and
						// the battle is paused if the stage asks for that.
						if (_m_lRespectLogicTimeMS - _m_lThreadLogicTimeMS > _m_lNeedReloadTimeMS + WCGFpsAndPingMgr.instance.avgRoomPingMS)
						{
							WCGCommonActionMonoTask.dealAction(_AWCGGStageBattle.instance.onTimeLineError);

							if (_AWCGGStageBattle.instance.needPauseWhenTimeLineErr)
								Pause();

							return 10;
						}

						// Catch-up closes a tenth of the gap per tick. Example: respect 7900 and
						// thread 6900 give a gap of 1000, so thread time becomes 7000; gaps of 100
						// ms or less are left to normal advance.
						if (_m_lRespectLogicTimeMS - _m_lThreadLogicTimeMS > tickIntervalMs)
						{
							_m_lThreadLogicTimeMS += (_m_lRespectLogicTimeMS - _m_lThreadLogicTimeMS) / 10;
						}
					}
				}
			}
			finally
			{
				_m_mTimeMutex.ReleaseMutex();
			}

			// Server commands arrive on other threads into this locked cache and only enter
			// serverCommandMgr here, inside the logic mutex.
			lock (_m_lCacheServerCommand)
			{
				for (int i = 0; i < _m_lCacheServerCommand.Count; ++i)
				{
					serverCommandMgr.AddServerCommand(_m_lCacheServerCommand[i], _m_lCacheServerCommand[i].Timeline);
				}

				_m_lCacheServerCommand.Clear();
			}

			// Runs one step per full 100 ms of lag. Example: logic 5000 and thread 5250 run two
			// steps to 5200. A pause set during a step stops the remaining steps.
			while (_m_lThreadLogicTimeMS - _m_lLogicTimeMS >= tickIntervalMs)
			{
				if (_m_bPause)
					break;

				_m_mTimeMutex.WaitOne();
				try
				{
					_m_lLogicTimeMS += tickIntervalMs;
					_m_lMaxViewTimeMS = _m_lLogicTimeMS + tickIntervalMs;
				}
				finally
				{
					_m_mTimeMutex.ReleaseMutex();
				}

				// The per-step death serial starts at 0, so the checkpoint comparison below only
				// sees deaths recorded in this step.
				resetLastCheckDieInfo();

				// Step order is fixed: server commands, then local commands, state and position
				// machines, operations, skills, buffs, bullets, team ticks, AI, properties (teams,
				// then camps, then actors), per-actor frame logic, team task managers, camp ticks
				// and finally removal. Every client must use the same order for results to match.
				serverCommandMgr.TickCommand(_m_lLogicTimeMS);
				commandMgr.TickCommand(_m_lLogicTimeMS);

				int i;

				for (i = 0; i < _m_lActorList.Count; ++i)
				{
					_m_lActorList[i].StateMechine.CheckState(_m_lLogicTimeMS);
				}

				for (i = 0; i < _m_lActorList.Count; ++i)
				{
					_m_lActorList[i].PosMechine.CheckState(_m_lLogicTimeMS);
				}

				for (i = 0; i < _m_lActorList.Count; ++i)
				{
					_m_lActorList[i].checkOperation(_m_lLogicTimeMS);
				}

				for (i = 0; i < _m_lActorList.Count; ++i)
				{
					_m_lActorList[i].SkillMgr.Tick(_m_lLogicTimeMS);
				}

				for (i = 0; i < _m_lActorList.Count; ++i)
				{
					_m_lActorList[i].BuffMgr.Tick(_m_lLogicTimeMS);
				}

				// The index only advances when the bullet stays, so removing one does not skip the
				// next. The bullet's Delete is posted to the main thread.
				for (i = 0; i < _m_lBulletList.Count;)
				{
					WCGBasicBullet bullet = _m_lBulletList[i];

					if (bullet.CheckEnd(_m_lLogicTimeMS))
					{
						WCGCommonActionMonoTask.dealAction(bullet.Delete);
						_m_lBulletList.RemoveAt(i);
						continue;
					}

					++i;
				}

				for (i = 0; i < _m_lTeamList.Count; ++i)
				{
					_m_lTeamList[i].Tick(_m_lLogicTimeMS);
				}

				for (i = 0; i < _m_lActorList.Count; ++i)
				{
					_m_lActorList[i].AI.Tick(_m_lLogicTimeMS);
				}

				for (i = 0; i < _m_lTeamList.Count; ++i)
				{
					_m_lTeamList[i].CalculateProperty();
				}

				for (i = 0; i < _m_lCampList.Count; ++i)
				{
					_m_lCampList[i].CalculateProperty();
				}

				for (i = 0; i < _m_lActorList.Count; ++i)
				{
					_m_lActorList[i].CalculateProperty();

					_m_lActorList[i].logicTickFrame(_m_lLogicTimeMS);
				}

				for (i = 0; i < _m_lTeamList.Count; ++i)
				{
					_m_lTeamList[i].BattleTaskMgr.tick(_m_lLogicTimeMS);
				}

				for (i = 0; i < _m_lCampList.Count; ++i)
				{
					_m_lCampList[i].tick(_m_lLogicTimeMS);
				}

				// Actors removed during this step leave _m_lActorList only here, after every loop
				// above has finished iterating it.
				_removeDisableActorData();

				// When logic time reaches a pending checkpoint exactly, the local death serial and
				// RNG state are compared with the server's, and any mismatch posts a notice and a
				// timeline error. A stored value of 0 skips its check. If logic time has already
				// passed the checkpoint, it is cleared without any comparison.
				if (_m_lLogicTimeMS >= _m_lNCLastDieCheckTimeTick)
				{
					if (_m_lLogicTimeMS == _m_lNCLastDieCheckTimeTick)
					{
						if (_m_lNCLastDieSid != 0 && lastDieSid != _m_lNCLastDieSid)
						{
							WCGCommonActionMonoTask.dealAction(() => {
								_AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*dataerr_synching"));
								_AWCGGStageBattle.instance.onTimeLineError();
							});
						}

						if (_m_lNCRandomSeed != 0 && _m_sRandSeed.Previous != _m_lNCRandomSeed)
						{
							WCGCommonActionMonoTask.dealAction(() => {
								_AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*dataerr_synching"));
								_AWCGGStageBattle.instance.onTimeLineError();
							});
						}
					}

					resetNCLastCheckDieInfo();
				}
			}

			// Time left until the next step, converted to real milliseconds by the time scale,
			// plus 1. Example: 30 ms of lag at scale 1 returns 71; at scale 2 it returns 36.
			return (int)((tickIntervalMs - (_m_lThreadLogicTimeMS - _m_lLogicTimeMS)) / _m_fTimeScale) + 1;
		}
		finally
		{
			_m_mLogicMutex.ReleaseMutex();
		}
	}

	/// <summary>
	/// 刷新战斗逻辑刷帧表现相关
	/// </summary>
	public void battleFrameTick()
	{
		if (!_m_bIsBattleStart)
			return;

		_m_mTimeMutex.WaitOne();
		try
		{
			frameTimeMS += Time.unscaledDeltaTime * 1000 * _m_fTimeScale;
			if (frameTimeMS >= _m_lMaxViewTimeMS)
			{
				frameTimeMS = _m_lMaxViewTimeMS - 1;
			}

			if (frameTimeMS < _m_lLogicTimeMS)
			{
				frameTimeMS = _m_lLogicTimeMS;
			}
		}
		finally
		{
			_m_mTimeMutex.ReleaseMutex();
		}

		WCGFieldOfViewMgr.instance.Render();
		_AWCGGStageBattle.instance.onTick();

		timerCheck();

		// A zero timeout means the frame never blocks on a running logic tick.
		if (_m_mLogicMutex.WaitOne(0))
		{
			_checkRefreshView();

			for (int i = 0; i < _m_lNeedRefreshAreaList.Count; ++i)
			{
				_m_lNeedRefreshAreaList[i].recheckAreaSeeState();
			}
			_m_lNeedRefreshAreaList.Clear();

			WCGBattleTeamRecOpMgr.instance.checkRecList();

			Vector3 cameraCenterPos = WCGSingleton<WCGBattleCameraControl>.instance.getCenterPos();

			try
			{
				for (int i = 0; i < _m_lTeamList.Count; ++i)
				{
					_m_lTeamList[i].ViewTick();
				}

				_allActorViewTickFrame(cameraCenterPos, frameTimeMS);

				_dealTickTask();
			}
			finally
			{
				_m_mLogicMutex.ReleaseMutex();
				// The event is set after the mutex is released, so a logic thread waiting in
				// _waitThreadSingle can take the mutex at once.
				_m_sLogicEvent.Set();
			}
		}

		// View removal uses its own lock, so it runs even on frames that skipped the logic
		// section.
		_removeDisableActorView();

		if (_m_bNeedRefreshAllAssistObj)
		{
			WCGAreaAssistOpMgr.instance.refreshAllAssistObjWithoutNotChgState(CheckAreaEnable);
			_m_bNeedRefreshAllAssistObj = false;
		}
	}

	/// <summary>
	/// 结束战斗
	/// </summary>
	public void end()
	{
		++_m_iBattleSerialize;

		_m_sLogicEvent.Set();
		_m_mLogicMutex.WaitOne();
		try
		{
			_m_lCacheServerCommand.Clear();
			_m_lCacheCommand.Clear();

			_m_bIsBattleStart = false;
		}
		finally
		{
			_m_mLogicMutex.ReleaseMutex();
		}
	}

	/// <summary>
	/// Each pool helper locks the shared singleton cache itself, because both the logic side and
	/// the frame side pop and push lists. Every popped list should be pushed back to the same pool
	/// when done, as GetRangeActorList does in a finally block.
	/// </summary>
	public List<WCGActorLogic> popNewActorList()
	{
		lock (WCGSingleton<WCGActorListCache>.instance)
		{
			return WCGSingleton<WCGActorListCache>.instance.popItem();
		}
	}

	public void pushBackActorList(List<WCGActorLogic> _list)
	{
		lock (WCGSingleton<WCGActorListCache>.instance)
		{
			WCGSingleton<WCGActorListCache>.instance.pushBackCacheItem(_list);
		}
	}

	public List<WCGPointInfo> popNewPointList()
	{
		lock (WCGSingleton<WCGPointInfoListCache>.instance)
		{
			return WCGSingleton<WCGPointInfoListCache>.instance.popItem();
		}
	}

	public void pushBackPointList(List<WCGPointInfo> _list)
	{
		lock (WCGSingleton<WCGPointInfoListCache>.instance)
		{
			WCGSingleton<WCGPointInfoListCache>.instance.pushBackCacheItem(_list);
		}
	}

	public List<_AWCGAIBasicTarInfo> popAITarList()
	{
		lock (WCGSingleton<WCGTarInfoCache>.instance)
		{
			return WCGSingleton<WCGTarInfoCache>.instance.popItem();
		}
	}

	public void pushBackAITarList(List<_AWCGAIBasicTarInfo> _list)
	{
		lock (WCGSingleton<WCGTarInfoCache>.instance)
		{
			WCGSingleton<WCGTarInfoCache>.instance.pushBackCacheItem(_list);
		}
	}

	public List<BuffObj> popBufList()
	{
		lock (WCGSingleton<WCGBufListCache>.instance)
		{
			return WCGSingleton<WCGBufListCache>.instance.popItem();
		}
	}

	public void pushBackBufList(List<BuffObj> _list)
	{
		lock (WCGSingleton<WCGBufListCache>.instance)
		{
			WCGSingleton<WCGBufListCache>.instance.pushBackCacheItem(_list);
		}
	}

	public List<DLMapPos> popNewMapPosList()
	{
		lock (WCGSingleton<WCGDLMapPosListCache>.instance)
		{
			return WCGSingleton<WCGDLMapPosListCache>.instance.popItem();
		}
	}

	public void pushBackMapPosList(List<DLMapPos> _list)
	{
		lock (WCGSingleton<WCGDLMapPosListCache>.instance)
		{
			WCGSingleton<WCGDLMapPosListCache>.instance.pushBackCacheItem(_list);
		}
	}

	public List<WCGActorCardMgr.WCGSoldierCount> popSoldierCountList()
	{
		lock (WCGSingleton<WCGSoldierCountListCache>.instance)
		{
			return WCGSingleton<WCGSoldierCountListCache>.instance.popItem();
		}
	}

	public void pushBackSoldierCountList(List<WCGActorCardMgr.WCGSoldierCount> _list)
	{
		lock (WCGSingleton<WCGSoldierCountListCache>.instance)
		{
			WCGSingleton<WCGSoldierCountListCache>.instance.pushBackCacheItem(_list);
		}
	}

	public List<WCGActorLogic.WCGOperationInfo> popOperationInfoList()
	{
		lock (WCGSingleton<WCGOperationInfoListCache>.instance)
		{
			return WCGSingleton<WCGOperationInfoListCache>.instance.popItem();
		}
	}

	public void pushBackOperationInfoList(List<WCGActorLogic.WCGOperationInfo> _list)
	{
		lock (WCGSingleton<WCGOperationInfoListCache>.instance)
		{
			WCGSingleton<WCGOperationInfoListCache>.instance.pushBackCacheItem(_list);
		}
	}

	public List<WCGActorOperation> popActorOperationList()
	{
		lock (WCGSingleton<WCGActorOperationListCache>.instance)
		{
			return WCGSingleton<WCGActorOperationListCache>.instance.popItem();
		}
	}

	public void pushBackActorOperationList(List<WCGActorOperation> _list)
	{
		lock (WCGSingleton<WCGActorOperationListCache>.instance)
		{
			WCGSingleton<WCGActorOperationListCache>.instance.pushBackCacheItem(_list);
		}
	}

	public List<bool> popBoolList()
	{
		lock (WCGSingleton<WCGBoolListCache>.instance)
		{
			return WCGSingleton<WCGBoolListCache>.instance.popItem();
		}
	}

	public void pushBackBoolList(List<bool> _list)
	{
		lock (WCGSingleton<WCGBoolListCache>.instance)
		{
			WCGSingleton<WCGBoolListCache>.instance.pushBackCacheItem(_list);
		}
	}

	/// <summary>
	/// Pools single SubControlState objects rather than lists, with the same locking rule as the
	/// list pools.
	/// </summary>
	public SubControlState popSubControl()
	{
		lock (WCGSingleton<WCGSubControlStateCache>.instance)
		{
			return WCGSingleton<WCGSubControlStateCache>.instance.popItem();
		}
	}

	public void pushBackSubControl(SubControlState _list)
	{
		lock (WCGSingleton<WCGSubControlStateCache>.instance)
		{
			WCGSingleton<WCGSubControlStateCache>.instance.pushBackCacheItem(_list);
		}
	}


	public List<SubControlState> popSubControlList()
	{
		lock (WCGSingleton<WCGSubControlListCache>.instance)
		{
			return WCGSingleton<WCGSubControlListCache>.instance.popItem();
		}
	}

	public void pushBackSubControlList(List<SubControlState> _list)
	{
		lock (WCGSingleton<WCGSubControlListCache>.instance)
		{
			WCGSingleton<WCGSubControlListCache>.instance.pushBackCacheItem(_list);
		}
	}

	public void setNeedRefreshAllAssistObj()
	{
		_m_bNeedRefreshAllAssistObj = true;
	}

	/// <summary>
	/// Not locked: this queue is filled and drained by the logic side and is drained in
	/// _logicCheckView.
	/// </summary>
	public void addNeedRefreshViewActor(WCGActorLogic _actor)
	{
		if (_actor == null)
			return;

		_m_lNeedRefreshViewList.Add(_actor);
	}

	/// <summary>
	/// Drained by battleFrameTick inside its logic-mutex section, where each area rechecks its see
	/// state.
	/// </summary>
	public void addNeedRefreshArea(WCGArea _arae)
	{
		if (_arae == null)
			return;

		_m_lNeedRefreshAreaList.Add(_arae);
	}

	/// <summary>
	/// Clears pending per-actor refreshes, since this redraws directly. Only actors whose
	/// RelationTeam passes the predicate are redrawn; a null predicate redraws nothing but still
	/// clears the queue.
	/// </summary>
	public void directRefreshAllActorView(Func<WCGBattleTeam, bool> _judgeFunc)
	{
		_m_lNeedRefreshViewList.Clear();

		if (_judgeFunc != null)
		{
			WCGActorLogic logic = null;

			for (int i = 0; i < _m_lActorList.Count; ++i)
			{
				logic = _m_lActorList[i];
				if (logic == null)
					continue;
				if (_judgeFunc(logic.RelationTeam))
				{
					_m_lActorList[i].PosMechine.directRefreshView();
				}
			}
		}
	}

	public void directRefreshAllTmpPoint()
	{
		for (int i = 0; i < _m_lTmpShowPointList.Count; ++i)
		{
			_m_lTmpShowPointList[i].tmpShow(_m_sBattleMap);
		}
	}

	/// <summary>
	/// Takes an item from the pool and queues it; the next logic tick shows it. A position with no
	/// point info is ignored and nothing is taken from the pool.
	/// </summary>
	public void addNeedTmpShowPoint(DLMapPos _pos, EWCGMoveType _moveType, long _timeline)
	{
		WCGPointInfo temppointInfo = _m_sBattleMap.GetPointInfo(_pos);
		if (temppointInfo == null)
			return;

		WCGBattleTmpShowPointInfo tmp = _m_cTmpPointCache.popItem();
		tmp.pointInfo = temppointInfo;
		tmp.moveType = _moveType;
		tmp.showTimeMS = _timeline;

		_m_lNeedTmpShowPointList.Add(tmp);
	}

	/// <summary>
	/// Unlike the tick's bullet removal, Delete runs directly on the caller's thread.
	/// </summary>
	public void clearAllBullet()
	{
		for (int i = 0; i < _m_lBulletList.Count; ++i)
		{
			_m_lBulletList[i].Delete();
		}
		_m_lBulletList.Clear();
	}

	/// <summary>
	/// Full teardown after the battle. Logic state is cleared under the logic mutex; then triggers,
	/// teams, camps, the map and the caches are discarded, callbacks are dropped and all clocks go
	/// back to initial values. Battle info is set to null, so initBattleData returns early until a
	/// new instance is provided.
	/// </summary>
	public void Clear()
	{
		_m_mLogicMutex.WaitOne();
		try
		{
			end();

			commandMgr.Clear();
			serverCommandMgr.Clear();
			clearAllBullet();
			clearActor();
			resetAllView(true);
			WCGSingleton<WCGPlayerOperationMgr>.instance.Clear();
		}
		finally
		{
			_m_mLogicMutex.ReleaseMutex();
		}

		battleTriggerMgr.discard();

		for (int i = 0; i < _m_lTeamList.Count; ++i)
		{
			_m_lTeamList[i].discard();
		}

		_m_lTeamList.Clear();

		for (int i = 0; i < _m_lCampList.Count; ++i)
		{
			_m_lCampList[i].discard();
		}

		_m_lCampList.Clear();

		_m_sBattleMap.Clear();

		_m_sBattleInfo = null;

		_m_dOnSelfGroupChg = null;
		_m_dAutoResurrectChg = null;

		_m_sActorCacheMgr.discard();
		_m_cmCacheMgr.discard();
		_m_sPreloadMgr.ClearCache();
		_m_sSfxMgr.discard();

		_m_fJudgeCanSee = null;
		_m_lStartTime = 0;
		_m_lLogicTimeMS = 0;
		_m_iBattleStageLevel = 0;
		_m_lRespectLogicTimeMS = -1;
		_m_lRespectNextLogicTimeMS = -1;
		_m_lThreadLogicTimeMS = 0;
		_m_lLastFrameTimeMS = 0;
		_m_lMaxViewTimeMS = 0;
	}

	/// <summary>
	/// Expects a positive value; _t_battleTick multiplies and divides by it, and unlike the
	/// constructor there is no fallback here.
	/// </summary>
	internal void setBattleSpeed(float v)
	{
		_m_fTimeScale = v;
	}

	/// <summary>
	/// Only sets the flag. The running tick pins its clocks on the next call, and any remaining
	/// step loop stops before its next step.
	/// </summary>
	public void Pause()
	{
		_m_bPause = true;
	}

	public void Start()
	{
		_m_bPause = false;
	}

	/// <summary>
	/// Live actors discard both data and view at once. Pending-delete actors are simply dropped,
	/// and temporary show points return to the pool.
	/// </summary>
	public void clearActor()
	{
		for (int i = 0; i < _m_lTeamList.Count; ++i)
		{
			_m_lTeamList[i].ActorMgr.Clear();
		}

		_m_lNeedDelList.Clear();

		for (int i = 0; i < _m_lActorList.Count; ++i)
		{
			_m_lActorList[i].discardData();
			_m_lActorList[i].discardView();
		}
		_m_lActorList.Clear();

		_m_lNeedRefreshViewList.Clear();

		for (int i = 0; i < _m_lNeedTmpShowPointList.Count; ++i)
		{
			_m_cTmpPointCache.pushBackCacheItem(_m_lNeedTmpShowPointList[i]);
		}
		_m_lNeedTmpShowPointList.Clear();

		for (int i = 0; i < _m_lTmpShowPointList.Count; ++i)
		{
			_m_cTmpPointCache.pushBackCacheItem(_m_lTmpShowPointList[i]);
		}
		_m_lTmpShowPointList.Clear();
	}

	public void resetAllView(bool _isFogDisable, bool _isForceNoDeepFog = true)
	{
		_m_sBattleMap.resetAllView(_isFogDisable, _isForceNoDeepFog);
	}

	public void resetOnlyView(bool _isFogDisable, bool _isForceNoDeepFog = true)
	{
		_m_sBattleMap.resetOnlyView(_isFogDisable, _isForceNoDeepFog);
	}

	public void AddCommand(_ABasicCommand _command, long _timeline)
	{
		commandMgr.AddCommand(_command, _timeline);
	}

	/// <summary>
	/// Before the start, commands are cached and replayed by onBattleStart. After it, they go into
	/// a locked cache drained by the next tick; in a replay, commands timed at or before the
	/// current logic time are dropped.
	/// </summary>
	public void AddServerCommand(_ABasicCommand _command)
	{
		if (_m_bIsBattleStart)
		{
			if (_AWCGGStageBattle.instance.IsReplay && _command.Timeline <= _logicTimeMS)
				return;

			lock (_m_lCacheServerCommand)
				_m_lCacheServerCommand.Add(_command);
		}
		else
		{
			_m_lCacheCommand.Add(_command);
		}
	}

	/// <summary>
	/// Each call advances the shared generator, so calls must happen in the same order on every
	/// client to keep Previous in step with the server seed check. _range must not be 0.
	/// </summary>
	public int Random(int _range, long _timeline)
	{
		return (int)(_m_sRandSeed.rand() % _range);
	}

	public void GetSingeleActor(WCGActorLogic _actor, List<WCGActorLogic> _actorList)
	{
		_actorList.Clear();
		_actorList.Add(_actor);
	}

	/// <summary>
	/// With the SELF relation, the result is only _actor; otherwise each live actor is tested
	/// against _relationActor.
	/// </summary>
	public void GetActorList(WCGActorLogic _actor, WCGActorLogic _relationActor, int _relationShip, List<WCGActorLogic> _actorList)
	{
		_actorList.Clear();
		if (_relationShip == WCGResCommon.WCG_C_RELATION_SELF)
		{
			_actorList.Add(_actor);
			return;
		}

		WCGActorLogic nPer;
		for (int i = 0; i < _m_lActorList.Count; ++i)
		{
			nPer = _m_lActorList[i];
			if (WCGBattleCommon.IsRelationship(_relationActor, nPer, _relationShip))
			{
				_actorList.Add(nPer);
			}
		}
	}

	public void GetActorList(WCGBattleTeam _relationTeam, int _relationShip, List<WCGActorLogic> _actorList)
	{
		_actorList.Clear();
		WCGActorLogic nPer;
		for (int i = 0; i < _m_lActorList.Count; ++i)
		{
			nPer = _m_lActorList[i];
			if (WCGBattleCommon.IsRelationship(_relationTeam, nPer.RelationTeam, _relationShip))
			{
				_actorList.Add(nPer);
			}
		}
	}

	/// <summary>
	/// Matches by owning team and configured actor id, not by relation team.
	/// </summary>
	public void GetActorList(WCGBattleTeam _team, long _actorID, List<WCGActorLogic> _actorList)
	{
		_actorList.Clear();
		WCGActorLogic nPer;
		for (int i = 0; i < _m_lActorList.Count; ++i)
		{
			nPer = _m_lActorList[i];
			if (nPer.BelongTeam == _team && nPer.ActorRef.id == _actorID)
			{
				_actorList.Add(nPer);
			}
		}
	}

	public void GetActorList(List<WCGActorLogic> _actorList)
	{
		_actorList.Clear();

		_actorList.AddRange(_m_lActorList);
	}

	/// <summary>
	/// Collects the team's actors that are running an operation of type NORMAL. Actors with no
	/// operation info or none in progress are skipped.
	/// </summary>
	public void getOperationDoingActorList(WCGBattleTeam _team, List<WCGActorLogic> _actorList)
	{
		_actorList.Clear();
		WCGActorLogic nPer;
		for (int i = 0; i < _m_lActorList.Count; ++i)
		{
			nPer = _m_lActorList[i];

			if (nPer.BelongTeam != _team || nPer.OperationInfo == null || !nPer.OperationInfo.isOpIng)
				continue;

			if (nPer.OperationInfo.CurOperation.operation_type != EWCGOperationType.NORMAL)
				continue;

			_actorList.Add(nPer);
		}
	}

	/// <summary>
	/// Fills actorListOut with the actors hit by an effect shape. For most shapes, areaMgr first
	/// gathers nearby candidates by relation into a pooled list, and a shape test then narrows
	/// them. The relation is judged from the target when is_target_rel is set and a target exists,
	/// and from the caster otherwise. The pooled list is returned in finally, even if a query
	/// throws.
	/// </summary>
	public void GetRangeActorList(WCGActorLogic _caster, WCGActorLogic _target, LANRARIAEffectRefObj _effectObj, DLMapPos _checkPos, DLMapPos _forward, List<WCGActorLogic> actorListOut)
	{
		List<WCGActorLogic> _tempList = popNewActorList();

		WCGActorLogic tmp = _caster;
		if (_effectObj.is_target_rel && _target != null)
			tmp = _target;

		try
		{
			actorListOut.Clear();
			if (_effectObj.range_type == EWCGEffectRangeType.SINGLE)
			{
				// INS and INS_POS put the caster itself in the list with no relation check.
				if (_effectObj.range_pos == EWCGEffectRangeSelectPos.INS || _effectObj.range_pos == EWCGEffectRangeSelectPos.INS_POS)
				{
					actorListOut.Add(_caster);
				}
				else
				{
					if (_target != null)
					{
						if (WCGBattleCommon.IsRelationship(tmp, _target, _effectObj.relation_type))
						{
							actorListOut.Add(_target);
						}
					}
				}
			}
			else if (_effectObj.range_type == EWCGEffectRangeType.CIRCLE)
			{
				areaMgr.getStaticActorLogics(_caster, tmp, _checkPos, _effectObj.height, _effectObj.relation_type, _tempList);
				WCGBattleCommon.GetCircleActorList(_tempList, _checkPos, _effectObj.height, actorListOut);
			}
			else if (_effectObj.range_type == EWCGEffectRangeType.RECT)
			{
				areaMgr.getStaticActorLogics(_caster, tmp, _checkPos, Math.Max(_effectObj.width, _effectObj.height), _effectObj.relation_type, _tempList);
				WCGBattleCommon.GetRectActorList(_tempList, _checkPos,
					_forward.normalized,
					WCGFloatValue.makeFromValue(_effectObj.width), WCGFloatValue.makeFromValue(_effectObj.height), actorListOut);
			}
			else if (_effectObj.range_type == EWCGEffectRangeType.LIMIT_RECT)
			{
				// Squared distance is multiplied by 10000, which is 100 squared, to match the
				// scale of height. Example: distance 3 gives 90000. Against height 400 (160000),
				// the target is within range, so the rectangle's length becomes the actual
				// distance; distance 5 (250000) uses the full height.
				long _sqrDis1 = DLMapPos.SqrDistance(_caster.CenterPos, _checkPos) * 10000;
				long _sqrDis2 = _effectObj.height * _effectObj.height;

				if (_sqrDis1 > _sqrDis2)
				{
					areaMgr.getStaticActorLogics(_caster, tmp, _checkPos, Math.Max(_effectObj.width, _effectObj.height),
						_effectObj.relation_type, _tempList);
					WCGBattleCommon.GetRectActorList(_tempList, _checkPos,
						_forward.normalized,
						WCGFloatValue.makeFromValue(_effectObj.width), WCGFloatValue.makeFromValue(_effectObj.height), actorListOut);
				}
				else
				{
					WCGFloatValue curDis = DLMapPos.Distance(_caster.CenterPos, _checkPos);

					// The candidate radius uses the actual distance scaled by the same 100, plus
					// 100 of margin, but never less than the width.
					areaMgr.getStaticActorLogics(_caster, tmp, _checkPos,
						Math.Max(_effectObj.width, curDis.iV * tickIntervalMs + tickIntervalMs),
						_effectObj.relation_type, _tempList);
					WCGBattleCommon.GetRectActorList(_tempList, _checkPos,
						_forward.normalized,
						WCGFloatValue.makeFromValue(_effectObj.width), curDis, actorListOut);
				}
			}
			else if (_effectObj.range_type == EWCGEffectRangeType.SECTOR)
			{
				areaMgr.getStaticActorLogics(_caster, tmp, _checkPos, _effectObj.height, _effectObj.relation_type, _tempList);
				WCGBattleCommon.GetSectorActorList(_tempList,
					_checkPos,
					_forward.normalized,
					WCGFloatValue.makeFromValue(_effectObj.width),
					_caster.radius,
					_effectObj.height,
					actorListOut);
			}
			else if (_effectObj.range_type == EWCGEffectRangeType.LIMIT_SECTOR)
			{
				long _sqrDis1 = DLMapPos.SqrDistance(_caster.CenterPos, _checkPos) * 10000;
				long _sqrDis2 = _effectObj.height * _effectObj.height;

				if (_sqrDis1 > _sqrDis2)
				{
					areaMgr.getStaticActorLogics(_caster, tmp, _checkPos, _effectObj.height, _effectObj.relation_type, _tempList);
					WCGBattleCommon.GetSectorActorList(_tempList,
						_checkPos,
						_forward.normalized,
						WCGFloatValue.makeFromValue(_effectObj.width),
						_caster.radius,
						_effectObj.height,
						actorListOut);
				}
				else
				{
					WCGFloatValue curDis = DLMapPos.Distance(_caster.CenterPos, _checkPos);

					areaMgr.getStaticActorLogics(_caster, tmp, _checkPos, curDis.iV * tickIntervalMs + tickIntervalMs, _effectObj.relation_type, _tempList);
					WCGBattleCommon.GetSectorActorList(_tempList,
						_checkPos,
						_forward.normalized,
						WCGFloatValue.makeFromValue(_effectObj.width),
						_caster.radius,
						curDis.v,
						actorListOut);
				}
			}
			else if (_effectObj.range_type == EWCGEffectRangeType.ALL)
			{
				this.GetActorList(_caster, tmp, _effectObj.relation_type, actorListOut);
			}
		}
		finally
		{
			pushBackActorList(_tempList);
		}
	}

	/// <summary>
	/// A team-relative variant with no area pre-filter: candidates are every live actor related to
	/// the team, and sectors use radius 0. Range types not listed here leave _actorList unchanged.
	/// </summary>
	public void GetRangeActorList(WCGBattleTeam _relationTeam, LANRARIAEffectRefObj _effectObj, DLMapPos _targetPos, WCGVector _forward, List<WCGActorLogic> _actorList)
	{
		List<WCGActorLogic> _tempList = null;
		if (_effectObj.range_type == EWCGEffectRangeType.CIRCLE)
		{
			_tempList = popNewActorList();

			GetActorList(_relationTeam, _effectObj.relation_type, _tempList);
			WCGBattleCommon.GetCircleActorList(_tempList, _targetPos, _effectObj.height, _actorList);

			pushBackActorList(_tempList);
			_tempList = null;
		}
		else if (_effectObj.range_type == EWCGEffectRangeType.LIMIT_RECT || _effectObj.range_type == EWCGEffectRangeType.RECT)
		{
			_tempList = popNewActorList();

			GetActorList(_relationTeam, _effectObj.relation_type, _tempList);
			WCGBattleCommon.GetRectActorList(_tempList, _targetPos,
				_forward.normalized,
				WCGFloatValue.makeFromValue(_effectObj.width), WCGFloatValue.makeFromValue(_effectObj.height), _actorList);

			pushBackActorList(_tempList);
			_tempList = null;
		}
		else if (_effectObj.range_type == EWCGEffectRangeType.LIMIT_SECTOR || _effectObj.range_type == EWCGEffectRangeType.SECTOR)
		{
			_tempList = popNewActorList();

			GetActorList(_relationTeam, _effectObj.relation_type, _tempList);
			WCGBattleCommon.GetSectorActorList(_tempList,
				_targetPos,
				_forward.normalized,
				WCGFloatValue.makeFromValue(_effectObj.width),
				0,
				_effectObj.height,
				_actorList);

			pushBackActorList(_tempList);
			_tempList = null;
		}
		else if (_effectObj.range_type == EWCGEffectRangeType.ALL)
		{
			GetActorList(_relationTeam, _effectObj.relation_type, _actorList);
		}
	}

	/// <summary>
	/// Linear search by group id. Returns null when no team matches.
	/// </summary>
	public WCGBattleTeam GetTeam(int _groupId)
	{
		for (int i = 0; i < _m_lTeamList.Count; i++)
		{
			if (_m_lTeamList[i].GroupObj.id == _groupId)
				return _m_lTeamList[i];
		}
		return null;
	}

	/// <summary>
	/// The actor leaves its old team before its owner changes, so RemoveActor sees the original
	/// team; the new team adds it at the given depth.
	/// </summary>
	public void switchActorTeam(WCGActorLogic _actor, WCGBattleTeam _targetTeam, int _deep, long _timeline)
	{
		if (_actor == null || _targetTeam == null)
			return;

		_actor.BelongTeam.RemoveActor(_actor, _timeline);
		_actor.setBelongTeam(_targetTeam);
		_targetTeam.AddActor(_actor, _deep, _timeline);
	}

	/// <summary>
	/// Searches live actors first, then pending-delete ones, so a removed but still referenced
	/// actor can still be found by sid.
	/// </summary>
	public WCGActorLogic GetActor(long _sid)
	{
		WCGActorLogic logic = null;
		for (int i = 0; i < _m_lActorList.Count; i++)
		{
			logic = _m_lActorList[i];
			if (logic.Sid == _sid)
			{
				return logic;
			}
		}
		for (int i = 0; i < _m_lNeedDelList.Count; i++)
		{
			logic = _m_lNeedDelList[i];
			if (logic.Sid == _sid)
				return logic;
		}
		return null;
	}

	public void InitActorSid(long _sid)
	{
		g_lActorSid = _sid;
	}

	public void InitBuffSid(long _sid)
	{
		g_lBuffSerialize = _sid;
	}

	public void IniActionSid(long _sid)
	{
		g_lActionSerialize = _sid;
	}

	public long GetBuffSerialize()
	{
		return g_lBuffSerialize++;
	}

	public long GetActionSerialize()
	{
		return g_lActionSerialize++;
	}

	public long GetNewActorSid()
	{
		return g_lActorSid++;
	}

	public long GetOperationSerialize()
	{
		return g_lOperationSerialize++;
	}

	protected int	  _m_iBattleSerialize = 0;	// 战斗序列ID

	/// <summary>
	/// Data is discarded at once. The actor leaves _m_lActorList at the end of the current logic
	/// step, and its view is discarded on the next frame tick.
	/// </summary>
	public void RemoveActor(WCGActorLogic _actor, long _timeline)
	{
		_actor.discardData();

		lock (_m_lTempRemoveList)
		{
			_m_lTempRemoveList.Add(_actor);
		}

		_m_lTempRemoveDataList.Add(_actor);
		_actor.BelongTeam.RemoveActor(_actor, _timeline);
	}

	/// <summary>
	/// 角色被击杀处理（自动复活时重新生产）
	/// </summary>
	public void onActorKilled(WCGActorLogic _killer, WCGActorLogic _actor, long _timeline)
	{
		if (!_m_bIsAutoResurrectActor || _actor.BelongTeam != SelfTeam || SelfTeam.CardMgr.GetProduce(_actor.ActorRef.id) == null)
			return;

		WCGCommonActionMonoTask.dealAction(delegate ()
		{
			WCGBattleTeam curSelfTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;

			if (!curSelfTeam.ResourceMgr.OperationEnough(_actor.ActorLevel.produce_cost))
			{
				_AWCGGStageBattle.instance.noticeResNotEnough(curSelfTeam.ResourceMgr.notEnoughResouceType(_actor.ActorLevel.produce_cost));
				return;
			}

			if (curSelfTeam.surplusPopulation <= 0)
			{
				_AWCGGStageBattle.instance.noticePopulationNotEnough();
				return;
			}

			WCGSingleton<WCGBattleInteract>.instance.AddProduceActor(_actor.ActorRef, _actor.ActorLevel, SelfTeam, 1);
		});
	}

	/// <summary>
	/// 设置自动复活状态
	/// </summary>
	public void setAutoResurrectState(bool _isOpenAutoResurrect)
	{
		_m_bIsAutoResurrectActor = _isOpenAutoResurrect;

		if (_m_dAutoResurrectChg != null)
		{
			_m_dAutoResurrectChg(_m_bIsAutoResurrectActor);
		}
	}

	/// <summary>
	/// Removed actors whose ReferenceCount is above 0 move to the pending-delete list. The
	/// pending-delete list is then purged of actors whose count has dropped to 0. Example: counts
	/// 2, 0, 1 keep entries 0 and 2.
	/// </summary>
	protected void _removeDisableActorData()
	{
		WCGActorLogic actor = null;
		for (int i = 0; i < _m_lTempRemoveDataList.Count; ++i)
		{
			actor = _m_lTempRemoveDataList[i];
			if (actor.ReferenceCount > 0)
			{
				_m_lNeedDelList.Add(actor);
			}
			_m_lActorList.Remove(actor);
		}
		_m_lTempRemoveDataList.Clear();

		int idx = 0;
		while (idx < _m_lNeedDelList.Count)
		{
			actor = _m_lNeedDelList[idx];
			if (actor.ReferenceCount > 0)
			{
				++idx;
				continue;
			}
			else
			{
				_m_lNeedDelList.RemoveAt(idx);
				continue;
			}
		}
	}

	protected void _removeDisableActorView()
	{
		lock (_m_lTempRemoveList)
		{
			WCGActorLogic actor = null;
			for (int i = 0; i < _m_lTempRemoveList.Count; ++i)
			{
				actor = _m_lTempRemoveList[i];
				actor.discardView();
			}
			_m_lTempRemoveList.Clear();
		}
	}

	/// <summary>
	/// Data-only actor for a restored pending-delete entry; it never joins the live list.
	/// </summary>
	private WCGActorLogic _addNeedDelActor(long _sid,
		WCGBattleTeam _team, WCGActorRefObj _actorRef, int _level, WCGMobInstanceRef _mobObj,
		WCGMobRef _mobRef, WCGActorLogic _owner, long _skinPropertyID)
	{
		WCGActorLogic logic = WCGActorLogic.InitOnlyData(_sid, _team, _mobObj, _mobRef, _actorRef, _level, _skinPropertyID);
		_m_lNeedDelList.Add(logic);

		return logic;
	}

	/// <summary>
	/// Pre-initialised only: InitLogic, AI and birth are left to beginBattle or to fromInerActor
	/// during a restore.
	/// </summary>
	private WCGActorLogic _preAddActor(long _sid,
		WCGBattleTeam _team, WCGActorRefObj _actorRef, int _level, WCGMobInstanceRef _mobObj,
		WCGMobRef _mobRef, WCGActorLogic _owner, long _skinPropertyID)
	{
		WCGActorLogic logic = WCGActorLogic.PreInit(_sid, _team, _mobObj, _mobRef, _actorRef, _level, _skinPropertyID);
		_m_lActorList.Add(logic);

		return logic;
	}

	/// <summary>
	/// Creates a fully running actor: PreInit, AI lookup, InitLogic, list insertion, AI init, then
	/// birth at the given time. A skin id of 0 is replaced by the owner's skin for this actor id
	/// when the owner has skin info.
	/// </summary>
	private WCGActorLogic _addActor(long _sid,
		WCGBattleTeam _team, WCGActorRefObj _actorRef, int _level, long _skinPropertyID, DLMapPos _pos, WCGMobInstanceRef _mobObj,
		WCGMobRef _mobRef, WCGActorLogic _owner, EWCGActorOpState _opState, int _deep, long _timeline)
	{
		if (_skinPropertyID == 0 && _actorRef != null && _owner != null && _owner.SkinPropertyInfo != null)
		{
			_skinPropertyID = _owner.SkinPropertyInfo.getReplaceActorSkinID(_actorRef.id);
		}

		WCGActorLogic logic = WCGActorLogic.PreInit(_sid, _team, _mobObj, _mobRef, _actorRef, _level, _skinPropertyID);
		WCGMainAIRef AI = _m_sPreloadMgr.GetAI(logic.aiId, true);
		WCGMainAIRef defenceAI = _m_sPreloadMgr.GetAI(logic.defenceAiId, true);

		logic.InitLogic(_pos, AI, defenceAI, _owner, _opState, _deep, _timeline);
		_m_lActorList.Add(logic);
		logic.AI.initAI(_timeline);
		logic.OnBirth(_deep, _timeline);

		if (logic != null)
		{
			ActorInfoLog.AddLog(_timeline, logic, ActorInfoLog.LogType.INFO);
		}

		return logic;
	}

	/// <summary>
	/// Returns null for actor id 0, an unknown actor, or a level missing from its configuration.
	/// </summary>
	public WCGActorLogic CreateNeedDelActor(long _sid, WCGBattleTeam _team, long _actorId, int _level, WCGMobInstanceRef _mobObj,
		WCGMobRef _mobRef, long _skinPropertyID)
	{
		if (_actorId == 0)
		{
			return null;
		}

		WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_actorId);
		if (actorRef == null)
		{
			return null;
		}

		WCGActorLevel lvlInfo = actorRef.GetLevelInfo(_level);

		if (lvlInfo == null)
		{
			return null;
		}
		
		WCGActorLogic data = _addNeedDelActor(_sid, _team, actorRef, _level, _mobObj, _mobRef, null, _skinPropertyID);

		return data;
	}

	/// <summary>
	/// The new sid is taken before validation, so the counter still advances when creation returns
	/// null.
	/// </summary>
	public WCGActorLogic PreCreateActor(WCGBattleTeam _team, long _actorId, int _level, WCGMobInstanceRef _mobObj,
		WCGMobRef _mobRef, long _skinPropertyID)
	{
		return PreCreateActor(GetNewActorSid(), _team, _actorId, _level, _mobObj, _mobRef, _skinPropertyID);
	}

	/// <summary>
	/// Same validation as CreateNeedDelActor, but the result is added to the live list.
	/// </summary>
	public WCGActorLogic PreCreateActor(long _sid, WCGBattleTeam _team, long _actorId, int _level, WCGMobInstanceRef _mobObj,
		WCGMobRef _mobRef, long _skinPropertyID)
	{
		if (_actorId == 0)
		{
			return null;
		}

		WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_actorId);
		if (actorRef == null)
		{
			return null;
		}

		WCGActorLevel lvlInfo = actorRef.GetLevelInfo(_level);

		if (lvlInfo == null)
		{
			return null;
		}

		WCGActorLogic data = _preAddActor(_sid, _team, actorRef, _level, _mobObj, _mobRef, null, _skinPropertyID);

		return data;
	}

	public void CreateActor(DLMapPos _pos, WCGBattleTeam _team, long _actorId, int _level, long _skinPropertyID,
		WCGActorLogic _owner, EWCGActorOpState _opState, int _deep, long _timeline)
	{
		CreateActor(_pos, _team, _actorId, _level, _skinPropertyID, (WCGMobRef)null, _owner, _opState, _deep, _timeline);
	}

	public void CreateActor(DLMapPos _pos, WCGBattleTeam _team, WCGActorRefObj _actorRef, int _level, long _skinPropertyID,
		WCGActorLogic _owner, EWCGActorOpState _opState, int _deep, long _timeline)
	{
		CreateActor(_pos, _team, _actorRef, _level, _skinPropertyID, (WCGMobRef)null, _owner, _opState, _deep, _timeline);
	}

	public void CreateActor(DLMapPos _pos, WCGBattleTeam _team, long _actorId, int _level, long _skinPropertyID,
		WCGMobRef _mobRef, WCGActorLogic _owner, EWCGActorOpState _opState, int _deep, long _timeline)
	{
		WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_actorId);
		if (actorRef == null)
		{
			return;
		}

		WCGActorLevel lvlInfo = actorRef.GetLevelInfo(_level);

		if (lvlInfo == null)
		{
			return;
		}

		CreateActor(_pos, _team, actorRef, _level, _skinPropertyID, _mobRef, _owner, _opState, _deep, _timeline);
	}

	/// <summary>
	/// Resolves the skin from the owner when none is given and plays the birth effect, if any, at
	/// the display point. With a birth delay, a seat actor is created now and a
	/// ReplaceSeatActorCommand scheduled at timeline + delay brings in the real actor; otherwise
	/// the actor is created at once.
	/// </summary>
	public void CreateActor(DLMapPos _pos, WCGBattleTeam _team, WCGActorRefObj _actorRef, int _level, long _skinPropertyID,
		WCGMobRef _mobRef, WCGActorLogic _owner, EWCGActorOpState _opState, int _deep, long _timeline)
	{
		if (_actorRef == null)
		{
			return;
		}

		if (_skinPropertyID == 0 && _owner != null && _owner.SkinPropertyInfo != null)
		{
			_skinPropertyID = _owner.getReplaceActorSkinIDForSkin(_actorRef.id);
		}

		if (_actorRef.birth_sfx_id != 0)
		{
			UnityEngine.Vector3 birthPos = _pos.ToVector3();
			// Odd footprints are centred by half a cell: width 3 adds 0.5 and width 2 adds 0.
			// Height is the map's show height divided by 100.
			birthPos.x += _actorRef.width % 2 / 2f;
			birthPos.y = Map.getShowPointHeight(_pos) / 100f;
			birthPos.z += _actorRef.length % 2 / 2f;

			WCGSkinPropertyRefObj skinRef = _actorRef.getSkinPropertyInfo(_skinPropertyID);

			WCGPlayTimerSfxMonoTask.dealAction(birthPos, skinRef == null ? _actorRef.birth_sfx_id : skinRef.getReplaceSfxID(_actorRef.id), _team);
		}

		if (_actorRef.birth_delay_create_time_ms > 0)
		{
			WCGActorLogic repSeatActor = RealCreateActor(_pos, _team, _actorRef.seat_actor_id, _actorRef.seat_actor_level, null, null, _owner, _opState, _deep, _timeline, _skinPropertyID);


			AddCommand(new ReplaceSeatActorCommand(_timeline + _actorRef.birth_delay_create_time_ms,
				_team.GroupObj.id, _pos, repSeatActor, _actorRef, _level, _mobRef, _owner, _opState), _timeline);
		}
		else
		{
			RealCreateActor(_pos, _team, _actorRef, _level, _skinPropertyID, null, _mobRef, _owner, _opState, _deep, _timeline);
		}
	}

	/// <summary>
	/// Like CreateActor, but it copies the AI path from _pathActor instead of using an owner. The
	/// path is taken only when that actor is NORMAL or HERO and has an AI; the delayed path uses
	/// ReplaceSeatActorDupPathCommand.
	/// </summary>
	public void CreateActorWithPath(DLMapPos _pos, WCGBattleTeam _team, WCGActorRefObj _actorRef, int _level, long _skinPropertyID,
		WCGMobRef _mobRef, WCGActorLogic _pathActor, EWCGActorOpState _opState, int _deep, long _timeline)
	{
		if (_actorRef == null)
		{
			return;
		}

		WCGSkinPropertyRefObj skinRef = _actorRef.getSkinPropertyInfo(_skinPropertyID);

		if (_actorRef.birth_sfx_id != 0)
		{
			UnityEngine.Vector3 birthPos = _pos.ToVector3();
			birthPos.x += _actorRef.width % 2 / 2f;
			birthPos.y = Map.getShowPointHeight(_pos) / 100f;
			birthPos.z += _actorRef.length % 2 / 2f;
			WCGPlayTimerSfxMonoTask.dealAction(birthPos, skinRef == null ? _actorRef.birth_sfx_id : skinRef.getReplaceSfxID(_actorRef.birth_sfx_id), _team);
		}

		if (_actorRef.birth_delay_create_time_ms > 0)
		{
			WCGActorLogic repSeatActor = RealCreateActor(_pos, _team, _actorRef.seat_actor_id, _actorRef.seat_actor_level, null, null, _pathActor, _opState, _deep, _timeline, _skinPropertyID);


			AddCommand(new ReplaceSeatActorDupPathCommand(_timeline + _actorRef.birth_delay_create_time_ms,
				_team.GroupObj.id, _pos, repSeatActor, _actorRef, _level, _mobRef, _pathActor, _opState), _timeline);
		}
		else
		{
			WCGActorPath actorPath = null;

			if (_pathActor != null)
			{
				if (_pathActor.ActorRef.actor_type == EWCGActorType.NORMAL || _pathActor.ActorRef.actor_type == EWCGActorType.HERO)
				{
					actorPath = _pathActor == null || _pathActor.AI == null ? null : _pathActor.AI.ActorPath;
				}
			}

			RealCreateActorWithPath(_pos, _team, _actorRef, _level, _skinPropertyID, null, _mobRef, actorPath, _opState, _deep, _timeline);
		}
	}

	public WCGActorLogic RealCreateActor(DLMapPos _pos, WCGBattleTeam _team, long _actorId, int _level,
		WCGActorLogic _owner, EWCGActorOpState _opState, int _deep, long _timeline, long _skinPropertyID = 0)
	{
		return RealCreateActor(_pos, _team, _actorId, _level, null, null, _owner, _opState, _deep, _timeline, _skinPropertyID);
	}

	public WCGActorLogic RealCreateActor(DLMapPos _pos, WCGBattleTeam _team, WCGActorRefObj _actorRef, int _level,
		WCGActorLogic _owner, EWCGActorOpState _opState, int _deep, long _timeline, long _skinPropertyID = 0)
	{
		return RealCreateActor(_pos, _team, _actorRef, _level, _skinPropertyID, null, null, _owner, _opState, _deep, _timeline);
	}

	public WCGActorLogic RealCreateActor(DLMapPos _pos, WCGBattleTeam _team, long _actorId, int _level, WCGMobInstanceRef _mobObj,
		WCGMobRef _mobRef, WCGActorLogic _owner, EWCGActorOpState _opState, int _deep, long _timeline, long _skinPropertyID)
	{
		WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_actorId);
		if (actorRef == null)
		{
			return null;
		}

		return RealCreateActor(_pos, _team, actorRef, _level, _skinPropertyID, _mobObj, _mobRef, _owner, _opState, _deep, _timeline);
	}

	/// <summary>
	/// When the owner is NORMAL or HERO, the new actor's AI path copies the owner's path.
	/// </summary>
	public WCGActorLogic RealCreateActor(DLMapPos _pos, WCGBattleTeam _team, WCGActorRefObj _actorRef, int _level, long _skinPropertyID,
		WCGMobInstanceRef _mobObj, WCGMobRef _mobRef, WCGActorLogic _owner, EWCGActorOpState _opState, int _deep, long _timeline)
	{
		if (_actorRef == null)
		{
			return null;
		}

		WCGActorLogic _actor = _addActor(GetNewActorSid(), _team, _actorRef, _level, _skinPropertyID, _pos, _mobObj, _mobRef, _owner, _opState, _deep, _timeline);
		if (_owner != null)
		{
			if (_owner.ActorRef.actor_type == EWCGActorType.NORMAL || _owner.ActorRef.actor_type == EWCGActorType.HERO)
			{
				_actor.AI.ActorPath.duplicate(_owner.AI.ActorPath);
			}
		}

		return _actor;
	}

	public WCGActorLogic RealCreateActorWithPath(DLMapPos _pos, WCGBattleTeam _team, WCGActorRefObj _actorRef, int _level, long _skinPropertyID,
		WCGMobInstanceRef _mobObj, WCGMobRef _mobRef, WCGActorPath _path, EWCGActorOpState _opState, int _deep, long _timeline)
	{
		if (_actorRef == null)
		{
			return null;
		}

		WCGActorLogic _actor = _addActor(GetNewActorSid(), _team, _actorRef, _level, _skinPropertyID, _pos, _mobObj, _mobRef, null, _opState, _deep, _timeline);

		if (_path != null)
		{
			_actor.AI.ActorPath.duplicate(_path);
		}

		return _actor;
	}

	public WCGActorLogic CreateHero(DLMapPos _pos, WCGBattleTeam _team, WCGActorHeroMgr.WCGActorHeroInfo _heroInfo, WCGActorLogic _owner,
		EWCGActorOpState _opState, long _skinPropertyID, int _deep, long _timeline)
	{
		return CreateHero(_pos, _team, _heroInfo, null, null, _owner, _opState, _skinPropertyID, _deep, _timeline);
	}

	public WCGActorLogic CreateHero(DLMapPos _pos, WCGBattleTeam _team, WCGActorHeroMgr.WCGActorHeroInfo _heroInfo, WCGMobInstanceRef _mobObj,
		WCGMobRef _mobRef, WCGActorLogic _owner, EWCGActorOpState _opState, long _skinPropertyID, int _deep, long _timeline)
	{
		if (_heroInfo == null)
			return null;

		WCGActorLogic _actor = _addActor(GetNewActorSid(), _team, _heroInfo.actorRef, _heroInfo.level,
			_skinPropertyID, _pos, _mobObj, _mobRef, _owner, _opState, _deep, _timeline);
		return _actor;
	}

	/// <summary>
	/// Uses an explicit sid without consuming the counter, and creates an actor with no AI, mob
	/// refs or owner, born in the DEFENCE state.
	/// </summary>
	public WCGActorLogic CreateActorNoneAI(long _sid, DLMapPos _pos, WCGBattleTeam _team, long _actorId, int _level, int _deep, long _timeline)
	{
		WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_actorId);
		if (actorRef == null)
		{
			return null;
		}

		WCGActorLogic _actor = WCGActorLogic.PreInit(_sid, _team, actorRef, _level, 0);
		_actor.InitLogic(_pos, null, null, null, EWCGActorOpState.DEFENCE, _deep, _timeline);
		_m_lActorList.Add(_actor);
		_actor.OnBirth(_deep, _timeline);

		if (_actor != null)
		{
			ActorInfoLog.AddLog(_timeline, _actor, ActorInfoLog.LogType.INFO);
		}

		return _actor;
	}

	/// <summary>
	/// Resolves a unit for a team and creates it. PRE_MOB ids are looked up as dungeon mobs, which
	/// must not themselves be PRE_MOB, and use the mob's level. Buildings and non-colliding actors
	/// are placed at the given point; others move to the nearest empty point for their move type
	/// and are dropped if none exists.
	/// </summary>
	public void createTeamUnity(WCGBattleTeam _team, EWCGUnitType _unityType, long _id, int _level,
		long _propertyID, WCGActorLogic _owner, EWCGActorOpState _initState, DLMapPos _pos, int _deep, long _timeline)
	{
		if (_team == null) return;

		if (object.ReferenceEquals(null, _pos)) return;

		if (_unityType == EWCGUnitType.PRE_MOB)
		{
			WCGMobRef mobObj = DungeonRef.getMobObj(_id);

			if (mobObj == null)
				return;

			if (mobObj.unit_type == EWCGUnitType.PRE_MOB)
			{
				return;
			}

			long actorId = _team.getActorId(mobObj.unit_type, mobObj.mobId);

			if (actorId == 0)
				return;

			WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(actorId);

			if (actorRef == null)
				return;

			if (actorRef.actor_type == EWCGActorType.BUILDING || actorRef.ignore_collide)
			{
				CreateActor(_pos, _team, actorRef, mobObj.level,
					_propertyID, mobObj, _owner, _initState, _deep, _timeline);
			}
			else
			{
				DLMapPos _expPoint = WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.tryGetSingleExpandEmptyPoint(_m_sBattleMap, _pos.x, _pos.z, actorRef.move_type);
				if (object.ReferenceEquals(null, _expPoint))
				{
					Debug.LogError("Get Empty Point Err! pos: " + _pos.ToString());
					return;
				}
				CreateActor(_expPoint, _team, actorRef, mobObj.level,
					_propertyID, mobObj, _owner, _initState, _deep, _timeline);
			}
		}
		else
		{
			long actorId = _team.getActorId(_unityType, _id);

			if (actorId == 0)
				return;

			WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(actorId);

			if (actorRef == null)
				return;

			if (actorRef.actor_type == EWCGActorType.BUILDING || actorRef.ignore_collide)
			{
				_team.BattleMgr.CreateActor(_pos, _team, actorRef, _level, _propertyID, _owner, _initState, _deep, _timeline);
			}
			else
			{
				DLMapPos _expPoint = WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.tryGetSingleExpandEmptyPoint(Map, _pos.x, _pos.z, actorRef.move_type);

				if (object.ReferenceEquals(null, _expPoint))
				{
					return;
				}

				_team.BattleMgr.CreateActor(_expPoint, _team, actorRef, _level, _propertyID, _owner, _initState, _deep, _timeline);
			}

		}
	}

	/// <summary>
	/// Same resolution as createTeamUnity, but the skin comes from the team's player, and the path
	/// is copied from _pathActor through CreateActorWithPath.
	/// </summary>
	public void createTeamUnitByPath(WCGBattleTeam _team, EWCGUnitType _unityType, long _id, int _level, WCGActorLogic _pathActor,
		EWCGActorOpState _initState, DLMapPos _pos, int _deep, long _timeline)
	{
		if (_team == null) return;

		if (object.ReferenceEquals(null, _pos))
		{
			Debug.LogError("pos is empty");
			return;
		}

		if (_unityType == EWCGUnitType.PRE_MOB)
		{
			WCGMobRef mobObj = DungeonRef.getMobObj(_id);

			if (mobObj == null)
			{
				Debug.LogError("can not find mob: " + _id);
				return;
			}

			if (mobObj.unit_type == EWCGUnitType.PRE_MOB)
			{
				Debug.LogError("can not create mob for a premob type: " + _id);
				return;
			}

			long actorId = _team.getActorId(mobObj.unit_type, mobObj.mobId);

			if (actorId == 0)
				return;

			WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(actorId);

			if (actorRef == null)
			{
				Debug.LogError("配置角色不存在 id: " + actorId);
				return;
			}

			long skinId = 0;
			if (_team.Player != null)
			{
				skinId = _team.Player.getActorSkinID(actorId);
			}

			if (actorRef.actor_type == EWCGActorType.BUILDING || actorRef.ignore_collide)
			{
				CreateActorWithPath(_pos, _team, actorRef, mobObj.level,
					skinId, mobObj, _pathActor, _initState, _deep, _timeline);
			}
			else
			{
				DLMapPos _expPoint = WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.tryGetSingleExpandEmptyPoint(_m_sBattleMap, _pos.x, _pos.z, actorRef.move_type);
				if (object.ReferenceEquals(null, _expPoint))
				{
					Debug.LogError("Get Empty Point Err! pos: " + _pos.ToString());
					return;
				}
				CreateActorWithPath(_expPoint, _team, actorRef, mobObj.level,
					skinId, mobObj, _pathActor, _initState, _deep, _timeline);
			}
		}
		else
		{
			long actorId = _team.getActorId(_unityType, _id);

			if (actorId == 0)
				return;

			WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(actorId);

			if (actorRef == null)
			{
				Debug.LogError("配置角色不存在 id: " + actorId);
				return;
			}

			long skinId = 0;
			if (_team.Player != null)
			{
				skinId = _team.Player.getActorSkinID(actorId);
			}

			if (actorRef.actor_type == EWCGActorType.BUILDING || actorRef.ignore_collide)
			{
				CreateActorWithPath(_pos, _team, actorRef, _level, skinId, null, _pathActor, _initState, _deep, _timeline);
			}
			else
			{
				DLMapPos _expPoint = WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.tryGetSingleExpandEmptyPoint(Map, _pos.x, _pos.z, actorRef.move_type);

				if (object.ReferenceEquals(null, _expPoint))
				{
					Debug.LogError("Get Empty Point Err! pos: " + _pos.ToString());
					return;
				}

				CreateActorWithPath(_expPoint, _team, actorRef, _level, skinId, null, _pathActor, _initState, _deep, _timeline);
			}
		}
	}

	/// <summary>
	/// Spawns at the caster's centre with the caster as sender. Only a created bullet is registered
	/// and ticked.
	/// </summary>
	public WCGBasicBullet CreateBullet(long _bulletId, WCGActorLogic _caster, _AWCGAIBasicTarInfo _target, long _timeline)
	{
		WCGBasicBullet bullet = WCGBasicBullet.CreateBullet(_bulletId, _caster, _target, _caster.CenterPos, _caster, _timeline);
		if (bullet == null)
			return null;

		bullet.New();
		_m_lBulletList.Add(bullet);

		return bullet;
	}

	public WCGBasicBullet CreateBullet(LANRARIABulletRefObj _bulletRef, WCGActorLogic _caster, _AWCGAIBasicTarInfo _target, DLMapPos _createBulletPos, WCGActorLogic _sender, long _timeline)
	{
		WCGBasicBullet bullet = WCGBasicBullet.CreateBullet(_bulletRef, _caster, _target, _createBulletPos, _sender, _timeline);

		if (bullet == null)
			return null;

		bullet.New();
		_m_lBulletList.Add(bullet);

		return bullet;
	}

	/// <summary>
	/// Marks the group lost, then counts camps that still have a team not in LOSE. Teams that
	/// cannot be found are skipped, so a camp whose teams are all missing counts as lost. If
	/// exactly one camp remains, its teams win and local end handling runs.
	/// </summary>
	public void Defeat(int _groupId, long _timeline)
	{
		WCGBattleTeam team = GetTeam(_groupId);

		if (team == null)
			return;

		team.TeamState = EWCGTeamState.LOSE;

		Debug.Log("输了:" + team.GroupObj.id);

		List<WCGCampObj> leftCampList = new List<WCGCampObj>();
		WCGCampObj campObj = null;

		for (int i = 0; i < _m_sDungeonRef.camp_list.Count; ++i)
		{
			campObj = _m_sDungeonRef.camp_list[i];

			bool isAllLose = true;
			for (int j = 0; j < campObj.group_list.Count; ++j)
			{
				team = GetTeam(campObj.group_list[j]);
				if (team == null)
					continue;

				if (team.TeamState != EWCGTeamState.LOSE)
				{
					isAllLose = false;
					break;
				}
			}

			if (!isAllLose)
			{
				leftCampList.Add(campObj);
			}
		}

		if (leftCampList.Count == 1)
		{
			campObj = leftCampList[0];

			for (int i = 0; i < campObj.group_list.Count; ++i)
			{
				team = GetTeam(campObj.group_list[i]);

				if (team == null)
					continue;

				Debug.Log("赢了:" + team.GroupObj.id);

				team.TeamState = EWCGTeamState.WIN;
			}

			onLocalBattleEnd(_timeline);
		}
	}

	/// <summary>
	/// Teams in any camp containing the group win and all others lose, and the battle ends whether
	/// or not other camps are still fighting.
	/// </summary>
	public void Victory(int _groupId, long _timeline)
	{
		WCGBattleTeam team = null;
		WCGCampObj campObj = null;

		for (int j = 0; j < _m_sDungeonRef.camp_list.Count; ++j)
		{
			campObj = _m_sDungeonRef.camp_list[j];

			bool isWin = campObj.group_list.Contains(_groupId);

			for (int i = 0; i < campObj.group_list.Count; ++i)
			{
				team = GetTeam(campObj.group_list[i]);

				if (team == null)
					continue;

				Debug.LogError((isWin ? "赢了:" : "输了:") + team.GroupObj.id);

				team.TeamState = isWin ? EWCGTeamState.WIN : EWCGTeamState.LOSE;

			}
		}

		onLocalBattleEnd(_timeline);
	}

	public void Draw(long _timeline)
	{
		WCGBattleTeam team = null;
		WCGCampObj campObj = null;
		for (int j = 0; j < _m_sDungeonRef.camp_list.Count; ++j)
		{
			campObj = _m_sDungeonRef.camp_list[j];

			for (int i = 0; i < campObj.group_list.Count; ++i)
			{
				team = GetTeam(campObj.group_list[i]);

				if (team == null)
					continue;

				Debug.Log("平局" + team.GroupObj.id);

				team.TeamState = EWCGTeamState.DRAW;
			}
		}

		onLocalBattleEnd(_timeline);
	}

	/// <summary>
	/// Each team's actors receive Defeat for LOSE or DRAW and Victory for any other state,
	/// including FIGHTING. Actors are walked from the last index down, so indices stay valid if an
	/// actor leaves ActorMgr during the call. The battle is then paused and the end callbacks are
	/// posted to the main thread.
	/// </summary>
	public void onLocalBattleEnd(long _timeline)
	{
		for (int i = 0; i < _m_lTeamList.Count; ++i)
		{
			WCGBattleTeam team = _m_lTeamList[i];

			if (team == null)
				continue;

			for (int j = team.ActorMgr.Count - 1; j >= 0; --j)
			{
				WCGActorLogic logic = team.ActorMgr[j];

				if (logic == null)
					continue;
				if (team.TeamState == EWCGTeamState.LOSE || team.TeamState == EWCGTeamState.DRAW)
				{
					logic.Defeat(_timeline);
				}
				else
				{
					logic.Victory(_timeline);
				}
			}
		}
		Pause();
		WCGCommonActionMonoTask.dealAction(_AWCGGStageBattle.instance.onBattleEndUIFunc);
		WCGCommonActionMonoTask.dealAction(_AWCGGStageBattle.instance.doLocalBattleEnd);
	}

	/// <summary>
	/// 战斗AI hosting操作处理
	/// </summary>
	/// <param name="_groupID"></param>
	/// <param name="_isAIHosting"></param>
	public void battleAIhostingDeal(int _groupID, bool _isAIHosting)
	{
		WCGBattleTeam _team = GetTeam(_groupID);

		if (_team == null || _team.Player == null || _team.IsShareTeam || _team.Player.IsAi)
			return;

		_team.Player.IsAiControl = _isAIHosting;

		if (_team == SelfTeam)
		{
			if (_isAIHosting)
			{
				if (!_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneAiHosting>.instance.isEntered)
				{
					_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneAiHosting>.instance.enterScene();
				}
			}
			else
			{
				if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneAiHosting>.instance.isEntered)
				{
					_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneAiHosting>.instance.quitScene();
				}
			}
		}
		else
		{
			if (_team.campInfo != null)
			{
				WCGBattleTeam pTeamSibling = null;
				for (int i = 0; i < _team.campInfo.teamCount; i++)
				{
					pTeamSibling = _team.campInfo.getTeamWithIndex(i);

					if (pTeamSibling == null || pTeamSibling.IsShareTeam || pTeamSibling.Player == null || pTeamSibling == _team)
						continue;

					if (pTeamSibling == SelfTeam)
					{
						// The bool is appended through its ToString, so the key ends in True or
						// False.
						_AWCGGStageBattle.instance.noticeTextInfo(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*aiHosting_" + _isAIHosting), _team.Player.playerName));
						return;
					}
				}
			}
		}
	}

	/// <summary>
	/// Matches either the actor's main object or its collider object. Actors without a view object
	/// are skipped.
	/// </summary>
	public WCGActorLogic GetActorLogic(GameObject _go)
	{
		WCGActorLogic logic = null;
		for (int i = 0; i < _m_lActorList.Count; ++i)
		{
			logic = _m_lActorList[i];
			if (logic.ActorView == null || logic.ActorView.Go == null)
				continue;

			if (logic.ActorView.Go == _go)
			{
				return logic;
			}

			if (logic.ActorView.ColliderGo == _go)
			{
				return logic;
			}
		}
		return null;
	}

	/// <summary>
	/// Moves to the next team, wrapping by opponent count. If the current team is not in the list,
	/// IndexOf gives -1, so the first team is chosen.
	/// </summary>
	public void ChangeSelfGroup()
	{
		int idx = _m_lTeamList.IndexOf(_m_tSelfTeam);

		_setSelfTeam(++idx);
	}

	WCGBattleTeam _m_tSelfTeam;
	public WCGBattleTeam SelfTeam { get { return _m_tSelfTeam; } }

	Action _m_dOnSelfGroupChg = null;
	public Action onSelfGroupChg { get { return _m_dOnSelfGroupChg; } set { _m_dOnSelfGroupChg = value; } }

	public bool checkSelfCam(int _campId)
	{
		if (SelfTeam == null)
			return false;
		return SelfTeam.campInfo.CampID == _campId;
	}

	/// <summary>
	/// Unlike judgeArea, there is no null check on SelfTeam here.
	/// </summary>
	public bool CheckAreaEnable(int _areaId)
	{
		return _m_sBattleMap.AreaEnable(_areaId, SelfTeam.GroupObj.id);
	}

	public bool judgeArea(int _areaId)
	{
		if (_m_tSelfTeam == null)
			return false;

		return Map.AreaEnable(_areaId, _m_tSelfTeam.GroupObj.id);
	}

	/// <summary>
	/// Only the first opponentList.Count teams can be chosen. Example: 4 teams with 2 opponents and
	/// index 2 gives team 0.
	/// </summary>
	protected void _setSelfTeam(int _selfIdx)
	{
		_m_tSelfTeam = _m_lTeamList[_selfIdx % (_m_sBattleInfo.opponentList.Count)];

		if (_m_dOnSelfGroupChg != null)
		{
			_m_dOnSelfGroupChg();
		}
	}

	/// <summary>
	/// Uses the interpolated frame time, so views move smoothly between 100 ms logic steps.
	/// </summary>
	protected void _allActorViewTickFrame(Vector3 _cameraCenterPos, double _frameTimeMS)
	{
		for (int i = 0; i < _m_lActorList.Count; ++i)
		{
			_m_lActorList[i].ViewTickFrame(_cameraCenterPos, _frameTimeMS);
		}

		for (int i = 0; i < _m_lBulletList.Count; ++i)
		{
			_m_lBulletList[i].TickFrame(_frameTimeMS);
		}
	}

	public void setAllActorTDUIScale(float _scale)
	{
		for (int i = 0; i < _m_lActorList.Count; ++i)
		{
			_m_lActorList[i].setTDUIScale(_scale);
		}
	}

	/// <summary>
	/// The accumulators are reset to 0 when they fire, so any overshoot is discarded and the next
	/// interval starts from zero.
	/// </summary>
	private void timerCheck()
	{
		_m_fTimerCheckTag += Time.unscaledDeltaTime;
		_m_fShowTimerCheckTag += Time.fixedUnscaledDeltaTime;

		if (_m_fTimerCheckTag >= _m_fTimerCheckDuration)
		{
			_m_fTimerCheckTag = 0;
			_AWCGGStageBattle.instance.onTimerCheck();
		}

		if (_m_fShowTimerCheckTag >= _m_fShowTimerCheckDuration)
		{
			_m_fShowTimerCheckTag = 0;
			_AWCGGStageBattle.instance.onShowTimerCheck();
		}
	}
}
