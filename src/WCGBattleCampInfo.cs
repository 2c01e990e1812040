/*
 * Holds the battle-time state of one camp. This covers its teams, its shared team, its property
 * and resource managers, a running count of mineral actors, and a timed surrender vote. Teams join
 * through addTeam, which also subscribes to their actor changes; mineral counts gathered there are
 * pushed to every team on the next tick. A surrender vote opens with startSurrender and lasts
 * until a show-time deadline. Each FIGHTING or LOSE team votes once through acceptSurrender or
 * disacceptSurrender, and every vote checks whether all groups have answered. toProtocol and
 * fromProtocol copy the vote times, voter group IDs and resource values in a fixed order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// 战役 - 阵营的数据
/// </summary>
public class WCGBattleCampInfo
{
    // 战役对象
    private WCGBattleMgr                    _m_bmBattleMgr;

    /// <summary>
    /// Camp configuration; camp_id, share_group and group_list are read from it, so it must be
    /// non-null for CampID, addTeam and the vote-completion check.
    /// </summary>
    private WCGCampObj                      _m_coCampObj;
    // 共享小队
    private WCGBattleTeam                   _m_tShareTeam;
    // 小队列表
    private List<WCGBattleTeam>             _m_lTeamList;

    // 阵营投降的时间线
    private long                            _m_lStartSurrenderTime;
    // 阵营投降的开通时间（倒计时）
    private long                            _m_lSurrenderDisableTime;
    // 阵营投降的CD冷却时间
    private long                            _m_lSurrenderCDTime;
    // 接受投降小队
    private List<WCGBattleTeam>             _m_lSurrenderTeamList;
    // 拒绝投降的小队
    private List<WCGBattleTeam>             _m_lDissurrenderTeamList;

    // 阵营属性管理器
    private WCGCampPropertyMgr          _m_sCampProperty;
    // 基础属性容器（计算用）
    private WCGCampPropertyContainer    _m_sBasicProperty;

    // 战败标识
    private bool                        _m_bIsDefeated;
    // 真实
    private int                         _m_iRealTeamMemberNum;

    /// <summary>
    /// 有没有投降开始/结束
    /// 参数：阵营信息， bool = true 开始投降  =false 投降结束
    /// 参数：阵营信息， bool = true 接受 =false 拒绝
    /// </summary>
    public System.Action<bool, WCGBattleTeam>   onSurrenderChg;
    /// <summary>
    /// Invoked with true once accept plus refuse votes reach the camp's group count; nothing here
    /// invokes it with false.
    /// </summary>
    public System.Action<bool>                  onSurrenderDoneChg;

    /// <summary>
    /// Built with this camp as owner; its per-index values are what toProtocol writes and
    /// fromProtocol restores.
    /// </summary>
    private WCGCampResourceMgr                  _m_sResourceMgr;

	/// <summary>
	/// Raised whenever the mineral count changes and cleared by tick after the count has been
	/// pushed to the teams, so several changes between ticks cause one push.
	/// </summary>
	private bool _m_bNeedCheckData =false;
	/// <summary>
	/// Running number of mineral-type actors across all teams of this camp. It goes up on ADD and
	/// down on REMOVE events.
	/// </summary>
	private int _m_lMaxMineralBudilding =0;

    /// <summary>
    /// The basic container is registered with the property manager here, before initCampInfo or
    /// CalculateProperty can compute anything. The surrender start and window times are left at 0,
    /// which the vote methods read as no vote open.
    /// </summary>
    public WCGBattleCampInfo(WCGBattleMgr _battleMgr, WCGCampObj _campObj)
    {
        _m_bmBattleMgr = _battleMgr;
        _m_coCampObj = _campObj;
        _m_lTeamList = new List<WCGBattleTeam>();
        _m_lSurrenderCDTime = 0;
        _m_lSurrenderTeamList = new List<WCGBattleTeam>();
        _m_lDissurrenderTeamList = new List<WCGBattleTeam>();

        _m_sCampProperty = new WCGCampPropertyMgr();
        _m_sBasicProperty = new WCGCampPropertyContainer();
        _m_sCampProperty.regPropertyContainer(_m_sBasicProperty);

        _m_sResourceMgr = new WCGCampResourceMgr(this);

        _m_iRealTeamMemberNum = 0;
        _m_bNeedCheckData = false;
        _m_lMaxMineralBudilding = 0;
    }

    /// <summary>
    /// 小队的数量
    /// </summary>
    public int teamCount
    {
        get
        {
            return null == _m_lTeamList ? 0 : _m_lTeamList.Count;
        }
    }

    /// <summary>
    /// 共享小队
    /// </summary>
    public WCGBattleTeam ShareTeam
    {
        get { return _m_tShareTeam; }
    }

    /// <summary>
    /// 获取阵营属性管理器
    /// </summary>
    public WCGCampPropertyMgr CampPropertyMgr
    {
        get
        {
            return _m_sCampProperty;
        }
    }

    /// <summary>
    /// 资源管理器
    /// </summary>
    public WCGCampResourceMgr ResourceMgr
    {
        get { return _m_sResourceMgr; }
    }

    /// <summary>
    /// 战败
    /// </summary>
    public bool IsDefeated
    {
        get { return _m_bIsDefeated; }
        set { _m_bIsDefeated = value; }
    }

    public WCGCampPropertyContainer campPropertyContainer
    {
        get { return _m_sBasicProperty; }
    }

    public List<WCGBattleTeam> SurrenderTeamList
    {
        get { return _m_lSurrenderTeamList; }
    }

    public List<WCGBattleTeam> DissurrenderTeamList
    {
        get { return _m_lDissurrenderTeamList; }
    }

    /// <summary>
    /// 真实的队伍数量
    /// </summary>
    public int RealTeamMemberNum
    {
        get { return _m_iRealTeamMemberNum; }
    }


    public WCGBattleMgr battleMgr
    {
        get
        {
            return _m_bmBattleMgr;
        }
    }

    public WCGCampObj campObj
    {
        get
        {
            return _m_coCampObj;
        }
    }

    public int CampID
    {
        get
        {
            return _m_coCampObj.camp_id;
        }
    }

    /// <summary>
    /// 初始化阵营信息
    /// </summary>
    /// <param name="_timeline"></param>
    public void initCampInfo(long _timeline)
    {
        // Properties are initialised before the surrender cooldown is set; the two steps do not
        // depend on each other.
        _m_sCampProperty.initProperties();

        // The cooldown end is an absolute time. For example, a timeline of 5000 and a map
        // surrender_time of 60000 give 65000. The map is read through the global
        // _AWCGGStageBattle.instance, not through _m_bmBattleMgr.
        _m_lSurrenderCDTime = _AWCGGStageBattle.instance.BattleMgr.MapRef.surrender_time + _timeline;
    }

    /// <summary>
    /// 获取小队
    /// </summary>
    /// <returns></returns>
    public WCGBattleTeam getTeamWithIndex(int _index)
    {
        // Returns null when the list is missing or the index is past the last entry; with 3 teams,
        // index 3 gives null and index 2 gives the third team.
        return _m_lTeamList == null || _index > _m_lTeamList.Count - 1 ? null : _m_lTeamList[_index];
    }

    /// <summary>
    /// 阵营是否有共享小队，且选择正确
    /// </summary>
    /// <param name="_team"></param>
    /// <returns></returns>
    public bool CheckShareTeam(WCGBattleTeam _team)
    {
        if (_team == null)
        {
            return false;
        }

        // The share team is recognised only by its group ID equalling the camp's share_group; no
        // other property is compared.
        return _team.GroupObj.id == campObj.share_group;
    }

    /// <summary>
    /// 添加小队
    /// </summary>
    /// <param name="_team">添加的小队</param>
    public void addTeam(WCGBattleTeam _team)
    {
        if (_team == null)
        {
            return;
        }

        // A team bound to another camp is logged and refused. A team already bound to this camp
        // passes, so adding it again lists it, counts it and subscribes to it a second time.
        if (_team.campInfo != null && _team.campInfo != this)
        {
            Debug.LogError("team: " + _team.GroupObj.id + " Belong to multi camp!! camp id: " + campObj.camp_id);
            return;
        }

        _m_lTeamList.Add(_team);
        _team.setCamp(this);
        // The share team stays in _m_lTeamList, so teamCount includes it, but it is kept out of
        // _m_iRealTeamMemberNum; every other team adds one there.
        if (_team.GroupObj.id == _m_coCampObj.share_group)
        {
            _m_tShareTeam = _team;
        }
        else
        {
            ++_m_iRealTeamMemberNum;
        }

        // This subscription is what feeds _m_lMaxMineralBudilding; actor changes in a team added
        // any other way are not counted.
        _team._m_dActorListChg += onTeamMemberActorChg;
    }

	/// <summary>
	/// Only ADD and REMOVE of mineral-type actors change anything; other actor types and change
	/// kinds are ignored. For example, two mineral ADD events followed by one REMOVE leave the
	/// count at 1 and the flag raised.
	/// </summary>
	private void onTeamMemberActorChg( WCGActorLogic _actor ,EWCGActorChgType _type)
	{
		if(EWCGActorChgType.ADD == _type)
		{
			if(null == _actor || null == _actor.ActorRef){return;}
			if(_actor.ActorRef.actor_unit_type== EWCGActorUnitType.MINERAL)
			{
				++_m_lMaxMineralBudilding;
				_m_bNeedCheckData =true;
				return;
			}
		}
		else if(EWCGActorChgType.REMOVE == _type)
		{
			if( _actor.ActorRef.actor_unit_type == EWCGActorUnitType.MINERAL)
			{
				--_m_lMaxMineralBudilding;
				_m_bNeedCheckData =true;
				return;
			}
		}
	}

    /// <summary>
    /// 开启投降
    /// </summary>
    /// <param name="_instigator"></param>
    public bool startSurrender(WCGBattleTeam _instigator, long _timeline)
    {
        // An expired vote is swept first, so a window that has already ended does not block a new
        // one.
        _checkSurrender(_timeline);

        // 禁用中
        if (_m_lSurrenderDisableTime > 0)
        {
            // A vote is still open, so no second one can start until its window has passed.
            return false;
        }

        _m_lStartSurrenderTime = _timeline;
        // The vote window closes at the current time plus the global surrender_show_time; for
        // example, 10000 plus 30000 closes it after 40000.
        _m_lSurrenderDisableTime = _timeline + WCGSingleton<WCGRefCoreMgr>.instance.general.surrender_show_time;
        // The cooldown end is restarted from the map's surrender_cd. This method reads only the
        // window time before starting, not this value.
        _m_lSurrenderCDTime = _timeline + _AWCGGStageBattle.instance.BattleMgr.MapRef.surrender_cd;

        // 默认接受
        acceptSurrender(_instigator, _timeline);

        // True means the window was opened, even if the instigator's automatic acceptance was
        // refused because its team state is neither FIGHTING nor LOSE.
        return true;
    }

    /// <summary>
    /// Records one team's acceptance. It fails for teams not in FIGHTING or LOSE state, when no
    /// window is open after the expiry sweep, or when the team has already voted either way. The
    /// listener call is handed to WCGCommonActionMonoTask.dealAction instead of being run inline.
    /// The completion check runs last so this vote is included.
    /// </summary>
    public bool acceptSurrender(WCGBattleTeam _instigator, long _timeline)
    {
        // 状态下 几种情况才有用
        if (_instigator.TeamState != EWCGTeamState.FIGHTING &&
            _instigator.TeamState != EWCGTeamState.LOSE)
        {
            return false;
        }

        _checkSurrender(_timeline);

        if (_m_lSurrenderDisableTime <= 0)
        {
            return false;
        }

        // Each team gets one vote in total; a team that refused cannot later accept, and the
        // reverse also holds.
        if (_m_lSurrenderTeamList.Contains(_instigator) || _m_lDissurrenderTeamList.Contains(_instigator))
        {
            return false;
        }

        _m_lSurrenderTeamList.Add(_instigator);

        WCGCommonActionMonoTask.dealAction(() => { if (onSurrenderChg != null) onSurrenderChg(true, _instigator); });

        // This vote may be the last one needed, which fires the done callback and possibly queues
        // the surrender command.
        _checkSurrenderDone(_timeline);

        return true;
    }

    // 帧循环
	public void tick(long _timeline)
	{
		// Runs only after a mineral change, then passes the current mineral count to every
		// non-null team's DataAnalysisMgr.
		if(_m_bNeedCheckData && null != _m_lTeamList)
		{
			for(int i =0; i <_m_lTeamList.Count;++i)
			{
				WCGBattleTeam team = _m_lTeamList[i];
				if(null == team)
				{
					continue;
				}
				team.DataAnalysisMgr.tick(_m_lMaxMineralBudilding, _timeline);
			}
			// Cleared after the loop, so a change arriving during the push is folded into this
			// push rather than triggering another.
			_m_bNeedCheckData = false;
		}
	}

    /// <summary>
    /// 拒绝
    /// </summary>
    /// <param name="_instigator"></param>
    public bool disacceptSurrender(WCGBattleTeam _instigator, long _timeline)
    {
        // 状态下 几种情况才有用
        if (_instigator.TeamState != EWCGTeamState.FIGHTING &&
            _instigator.TeamState != EWCGTeamState.LOSE)
        {
            return false;
        }

        _checkSurrender(_timeline);

        if (_m_lSurrenderDisableTime <= 0)
        {
            return false;
        }

        if (_m_lDissurrenderTeamList.Contains(_instigator) || _m_lSurrenderTeamList.Contains(_instigator))
        {
            return false;
        }

        _m_lDissurrenderTeamList.Add(_instigator);

        WCGCommonActionMonoTask.dealAction(() => { if (onSurrenderChg != null) onSurrenderChg(false, _instigator); });

        _checkSurrenderDone(_timeline);

        return true;
    }

    /// <summary>
    /// Reports whether a group accepted, but only while a window is recorded. No expiry sweep runs
    /// here, so votes in a window that has passed but was not yet swept still count until the next
    /// start or vote call.
    /// </summary>
    public bool getGroupIsSurrender(int _groudID)
    {
        if (_m_lSurrenderDisableTime <= 0)
        {
            return false;
        }

        WCGBattleTeam team = null;
        for (int i = 0; i < _m_lSurrenderTeamList.Count; ++i)
        {
            team = _m_lSurrenderTeamList[i];
            if (team == null)
            {
                continue;
            }

            if (team.GroupObj.id == _groudID)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same lookup as getGroupIsSurrender over the refusal list, with the same reliance on the last
    /// expiry sweep.
    /// </summary>
    public bool getGroupIsDissurrender(int _groudID)
    {
        if (_m_lSurrenderDisableTime <= 0)
        {
            return false;
        }

        WCGBattleTeam team = null;
        for (int i = 0; i < _m_lDissurrenderTeamList.Count; ++i)
        {
            team = _m_lDissurrenderTeamList[i];
            if (team == null)
            {
                continue;
            }

            if (team.GroupObj.id == _groudID)
            {
                return true;
            }
        }

        return false;
    }

    public long getSurrenderDisableTime()
    {
        return _m_lSurrenderDisableTime;
    }

    public long getSurrenderCDTime()
    {
        return _m_lSurrenderCDTime;
    }

    /// <summary>
    /// Clears both vote lists and drops all listeners; the vote and cooldown times are left as they
    /// are.
    /// </summary>
    public void discard()
    {
        _m_lSurrenderTeamList.Clear();
        _m_lDissurrenderTeamList.Clear();
        onSurrenderChg = null;
        onSurrenderDoneChg = null;
    }

    /// <summary>
    /// Packs the vote times, then one resource value per index from 0 to g_ResourceTypeCount - 1 in
    /// that order, then the group IDs of accepting and refusing teams, skipping null entries.
    /// </summary>
    public ZALSALIO_010_002_Iner_Camp toProtocol()
    {
        ZALSALIO_010_002_Iner_Camp camp_info = new ZALSALIO_010_002_Iner_Camp();
        camp_info.setStartSurrenderTime(_m_lStartSurrenderTime);
        camp_info.setSurrenderDisableTime(_m_lSurrenderDisableTime);
        camp_info.setSurrenderCDTime(_m_lSurrenderCDTime);
        
        for (int i = 0; i < WCGCampResourceMgr.g_ResourceTypeCount; ++i)
        {
            camp_info.addResourceList(_m_sResourceMgr.GetValue(i));
        }

        for (int i = 0; i < _m_lSurrenderTeamList.Count; ++i)
        {
            if (_m_lSurrenderTeamList[i] == null) continue;
            camp_info.getSurrenderTeamList().Add(_m_lSurrenderTeamList[i].GroupObj.id);
        }

        for (int i = 0; i < _m_lDissurrenderTeamList.Count; ++i)
        {
            if (_m_lDissurrenderTeamList[i] == null) continue;
            camp_info.getDissurrenderTeamList().Add(_m_lDissurrenderTeamList[i].GroupObj.id);
        }

        return camp_info;
    }

    /// <summary>
    /// Restores the state packed by toProtocol. Group IDs are turned back into teams through
    /// GetTeam, and any null result is stored; the vote and export loops skip null entries. The
    /// resource list is read by index, so it must hold at least g_ResourceTypeCount values in
    /// toProtocol's order.
    /// </summary>
    public void fromProtocol(ZALSALIO_010_002_Iner_Camp _protocol)
    {
        _m_lStartSurrenderTime = _protocol.getStartSurrenderTime();
        _m_lSurrenderDisableTime = _protocol.getSurrenderDisableTime();
        _m_lSurrenderCDTime = _protocol.getSurrenderCDTime();

        _m_lSurrenderTeamList.Clear();
        _m_lDissurrenderTeamList.Clear();
        for(int i = 0; i < _protocol.getSurrenderTeamList().Count; ++i){
            _m_lSurrenderTeamList.Add(_m_bmBattleMgr.GetTeam(_protocol.getSurrenderTeamList()[i]));
        }

        for (int i = 0; i < _protocol.getDissurrenderTeamList().Count; ++i)
        {
            _m_lDissurrenderTeamList.Add(_m_bmBattleMgr.GetTeam(_protocol.getDissurrenderTeamList()[i]));
        }

        // Resources are reset before the loop so that values not covered by the indices do not
        // keep their old state.
        _m_sResourceMgr.resetResourceInfo();
        for (int i = 0; i < WCGCampResourceMgr.g_ResourceTypeCount; ++i)
        {
            _m_sResourceMgr.SetValue(i, _protocol.getResourceList()[i]);
        }
    }

    /// <summary>
    /// The window expires only when the time is strictly past the deadline; at exactly the deadline
    /// it is still open. Expiry clears both vote lists but leaves the cooldown time alone.
    /// </summary>
    protected void _checkSurrender(long _timeline)
    {
        if (_m_lSurrenderDisableTime > 0 &&
            _timeline > (_m_lSurrenderDisableTime))
        {
            _m_lStartSurrenderTime = 0;
            _m_lSurrenderDisableTime = 0;
            _m_lSurrenderTeamList.Clear();
            _m_lDissurrenderTeamList.Clear();
        }
    }

    /// <summary>
    /// Done means the accept and refuse votes together reach the number of groups in the camp's
    /// configuration. For example, with 3 groups, 2 accepts and 1 refusal fire the done callback
    /// only, while 3 accepts also queue the surrender command.
    /// </summary>
    protected void _checkSurrenderDone(long _timeline)
    {
        int all_camp_count = campObj.group_list.Count;
        if (_m_lSurrenderTeamList.Count +
            _m_lDissurrenderTeamList.Count >= all_camp_count)
        {
            WCGCommonActionMonoTask.dealAction(
                () =>
                {
                    if (onSurrenderDoneChg != null)
                    {
                        onSurrenderDoneChg(true);
                    }
                }
                );

            if (_m_lSurrenderTeamList.Count >= all_camp_count)
            {
                // The surrender command is scheduled 1000 time units after the deciding vote, not
                // applied immediately.
                _m_bmBattleMgr.AddCommand(new SurrenderDoneCommand(_timeline + 1000, _m_coCampObj.camp_id), _timeline);
            }
        }
    }

    /// <summary>
    /// 计算属性(所有变化属性)
    /// </summary>
    public void CalculateProperty()
    {
        // Recomputes only the properties the manager has marked as changed; GetProperty returns
        // values from the last such calculation.
        _m_sCampProperty.calculateChgProperties();
    }

    /// <summary>
    /// 获取属性
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public long GetProperty(EWCGCampPropertyType _type)
    {
        return _m_sCampProperty.getValue(_type);
    }
}
