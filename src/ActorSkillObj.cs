/*
 * Holds one actor's learned skill at a given level and runs its timing during battle. Attack speed
 * scales action, rolling and cooldown times as value × speed / 10000, so 10000 leaves a value
 * unchanged. With cd group 0 the skill keeps its own cooldown clock in _m_fTime and _m_fCDTime;
 * with a positive group, cooldowns are read and reset through the skill manager under that group
 * id. ActiveEffect resets the cooldown and turns each active-effect group into an
 * ActiveSkillCommand. TriggerEffect fires trigger groups through EffectCommand and
 * PosEffectCommand, and TickSkill advances the aura and cooldown clocks by 100 per call.
 * toSkillInfo and fromSkillInfo copy those clocks to and from a protocol record.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能
/// </summary>
public class ActorSkillObj
{
	//memeber
	private LANRARIASkillRefObj		_m_sSkillInfo;		//技能基础信息
	private LANRARIASkillLevelObj	_m_sSkillLevel;		//技能当前级别数据
	private int					_m_iLevel;			//当前等级了
	/// <summary>
	/// Cooldown total set from getCdTime on the last cast; _m_fTime below counts up by 100 per
	/// TickSkill, and the skill is ready once it reaches this total.
	/// </summary>
	private long				_m_fCDTime;			//当前CD总时间
	private long				_m_fTime;			//CD流逝时间
	/// <summary>
	/// Accumulates 100 per TickSkill; each time it reaches aura_interval, the interval trigger
	/// fires and the interval is subtracted, keeping the remainder.
	/// </summary>
	private long				_m_lIntervalTime;	//瞬间时间，主要为Tick光环间隔用的
    private WCGActorSkillMgr    _m_sSkillMgr;		//技能管理器
    /// <summary>
    /// Handles of aura effects started by _initSkillSfx, released by _clearAllSfx; the list is
    /// created when the first aura id is processed and stays null if there were none.
    /// </summary>
    private List<WCGPlaySfxMgr.WCGPlayerSfxObj> _m_sSfxObj; //挂接的特效

    /// <summary>
    /// Both cooldown clocks start at zero, so with cd group 0 checkCD reports ready until the first
    /// cast sets a total.
    /// </summary>
    public ActorSkillObj(WCGActorSkillMgr _skillMgr, LANRARIASkillRefObj _skill, LANRARIASkillLevelObj _skillLevel, int _level)
    {
        _m_sSkillMgr = _skillMgr;
        _m_sSkillInfo = _skill;
        _m_sSkillLevel = _skillLevel;
        _m_iLevel = _level;
        _m_iLevel = _level;
		
		_m_lIntervalTime = 0;
    }

    public LANRARIASkillRefObj skillRef
    {
        get{return _m_sSkillInfo;}
    }
	
	public LANRARIASkillLevelObj skillLevel
	{
		get{return _m_sSkillLevel;}
	}

    public string action_name
    {
        get { return _m_sSkillLevel.action_name; }
    }

    //等级属性
    public WCGPropertyModifier property
    {
        get { return _m_sSkillLevel.skill_property; }
    }

    //客户端测试专用，技能升级属性，正式环境不应该有
    public WCGPropertyModifier upProperty
    {
        get { return _m_sSkillLevel.skill_property_up; }
    }

    //队伍属性
    public WCGTeamPropertyModifier teamProperty
    {
        get { return _m_sSkillLevel.team_property; }
    }

    //当前级别
    public int Level
    {
        get { return _m_iLevel; }
    }

    //技能ID
    public long SkillId
    {
        get { return _m_sSkillInfo.id; }
    }

    //施法距离
    public long cast_distance
    {
        get { return _m_sSkillLevel.cast_distance; }
    }

    //获取动作时间，依照攻速而已
    public int getActionTime(long _atkSpeed)
    {
        // Example: action_time 1000 at speed 8000 gives 1000 × 8000 / 10000 = 800; the cast to
        // long before multiplying keeps the product in 64-bit.
        if (_atkSpeed > 0 && _m_sSkillLevel.relation_atk_speed)
            return (int)((long)_m_sSkillLevel.action_time * _atkSpeed / 10000);

        // Without speed scaling, the action never outlasts the cooldown: action_time 1500 with a
        // 1000 cooldown yields 1000. That cooldown is still speed-scaled when cd_rel_atk_speed is
        // set.
        return Mathf.Min(_m_sSkillLevel.action_time, (int)getCdTime(_atkSpeed));
    }

    public int getSkillRollingTime(long _atkSpeed)
    {
        if (_atkSpeed > 0 && _m_sSkillLevel.relation_atk_speed)
            return (int)((long)_m_sSkillLevel.skill_rolling_time * _atkSpeed / 10000);

        return _m_sSkillLevel.skill_rolling_time;
    }

    public long getCdTime(long _atkSpeed)
    {
        // Cooldown scales only when cd_rel_atk_speed is set and speed is positive, e.g. cdTime
        // 2000 at speed 5000 gives 1000.
        if (_atkSpeed <= 0 || !_m_sSkillLevel.cd_rel_atk_speed)
            return _m_sSkillLevel.cdTime;

        return _m_sSkillLevel.cdTime * _atkSpeed / 10000;
    }

    /// <summary>
    /// Starts the skill's aura effects on the owning actor and keeps their handles. Actors in the
    /// ENEMY group use enemy_aura_sfx_id when that list is non-empty; all others use aura_sfx_id.
    /// </summary>
    protected internal void _initSkillSfx()
    {
        if (_m_sSkillLevel == null)
            return;

        WCGPlaySfxMgr.WCGPlayerSfxObj _curPlayObj = null;
        List<long> auraSfxIds = _m_sSkillLevel.aura_sfx_id ;
        if (_m_sSkillMgr.Actor.GroupType == EWCGRelationType.ENEMY && _m_sSkillLevel.enemy_aura_sfx_id.Count >0)
        {
            auraSfxIds = _m_sSkillLevel.enemy_aura_sfx_id;
        }

        if (auraSfxIds != null)
        {
            if(auraSfxIds.Count > 0)
            {
                LANRARIASfxRefObj tmpSfxRef = null;
                for(int iSfx = 0; iSfx < auraSfxIds.Count; ++iSfx)
                {
                    if(_m_sSfxObj == null)
                        _m_sSfxObj = new List<WCGPlaySfxMgr.WCGPlayerSfxObj>();
                    // Each id is first mapped through the actor's skin replacement. Ids with no
                    // effect record are skipped, and effects that return no handle are not stored.
                    tmpSfxRef = WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(_m_sSkillMgr.Actor.getReplaceSfxIDForSkin(auraSfxIds[iSfx]));
                    if(tmpSfxRef == null)
                        continue;
                    _curPlayObj = _m_sSkillMgr.Actor.BelongTeam.BattleMgr.SfxMgr.PlaySfx(_m_sSkillMgr.Actor, tmpSfxRef);
                    if(_curPlayObj != null)
                        _m_sSfxObj.Add(_curPlayObj);
                }
            }
        }
    }

    //能否用，即CD到了否
    public bool checkCD()
    {
        //没有CD直接true
        if (_m_sSkillLevel.cd_group <= 0)
            return _m_fTime >= _m_fCDTime;

        // Grouped skills keep cooldown state in the manager under the group id, so any skill
        // resetting the same group blocks this one too.
        return _m_sSkillMgr.checkCD(_m_sSkillLevel.cd_group);
    }

    //获取进度
    public float getCDProgress()
    {
        // Ratio of elapsed to total, e.g. 300 of 1200 gives 0.25; the result is not clamped.
        if (_m_sSkillLevel.cd_group == 0)
            return (float)_m_fTime / (float)_m_fCDTime;

        return _m_sSkillMgr.getCDProgress(_m_sSkillLevel.cd_group);
    }

	//技能执行效果
	public void ActiveEffect(_AWCGAIBasicTarInfo _target, int _actionTime, long _timeline)
	{
        // Current state serial of the actor, carried unchanged into every command created below.
        long _curState = _m_sSkillMgr.Actor.StateMechine._m_sCurState.Serialize;
        //根据实际时间与策划配置时间的比值来缩放效果时间
        long _timelineFixScale = _actionTime > 0 ? (_m_sSkillLevel.action_time * 10000 / _actionTime) : 10000;

        //释放后重置CDTime，如果cd group为0，说明直接调用自身变量
        if (_m_sSkillLevel.cd_group == 0)
        {
            // The cooldown restarts at cast time using the actor's current attack speed, and the
            // total is stored, so a later speed change does not alter a cooldown already running.
            _m_fTime = 0;
            _m_fCDTime = getCdTime(_m_sSkillMgr.Actor.atk_speed);
        }
        else
            _m_sSkillMgr.ResetCD(_m_sSkillLevel.cd_group, getCdTime(_m_sSkillMgr.Actor.atk_speed));

        //播放效果
        LANRARIASkillActiveEffectGroup _group = null;
        // Example: configured action_time 1000 played in 500 gives scale 20000, so a group with
        // trigger_time 300 lands at timeline + 300 × 10000 / 20000 = timeline + 150; effect times
        // compress with the action.
        for (int i = 0; i < _m_sSkillLevel.active_effect_list_groups.Count; ++i)
        {
            _group = _m_sSkillLevel.active_effect_list_groups[i];
            //添加到命令队列中
            ActiveSkillCommand _skillCommdand = new ActiveSkillCommand(_m_sSkillMgr.Actor.Sid,
                                                                        _target,
                                                                        _m_sSkillInfo,
                                                                        Level,
                                                                        _group,
                                                                        _curState,
                                                                        _timeline + _group.trigger_time * 10000 / _timelineFixScale);
            // Groups with no delay run at once against the battle manager at their computed
            // timeline; delayed groups are queued there as commands.
            if (_group.trigger_time <= 0)
            {
                //需要立刻之间后台队列马上执行，现在输到后台队列执行
                _skillCommdand.Do(_m_sSkillMgr.Actor.BelongTeam.BattleMgr, _skillCommdand.Timeline);
            }
            else
                _m_sSkillMgr.Actor.BelongTeam.BattleMgr.AddCommand(_skillCommdand, _timeline);
        }
    }

	//触发效果
	public void TriggerEffect(EWCGSkillTriggerType _type, _AWCGAIBasicTarInfo _target, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
	{
		
		//查找trigger类型
		LANRARIASkillTriggerEffectGroup _g = null;
		// Every group that matches the trigger type and whose cd group is ready can fire in one
		// call, not only the first.
		for(int i = 0; i < _m_sSkillLevel.trigger_effect_list_groups.Count; ++i)
		{
			_g = _m_sSkillLevel.trigger_effect_list_groups[i];
			if(_g.trigger_type == _type && _m_sSkillMgr.checkCD(_g.cd_group))
			{
				// A null pick skips the group without starting its cooldown; a successful pick
				// starts the group cooldown before any effect is dispatched.
				LANRARIASkillTriggerEffect skillTrigger = _g.getRndItem(_m_sSkillMgr.Actor.BelongTeam.BattleMgr, _timeline);
				if(skillTrigger == null)
					continue;

				//立刻添加CD
				_m_sSkillMgr.ResetCD(_g.cd_group, _g.cdTime);
					
				//处理每个Effect
				EffectCommand.dealEffectList(_m_sSkillMgr.Actor, _target, 
					skillTrigger.trigger_effect_list, _variableInfo,
					skillTrigger.trigger_effect_delay_time, _deep, _timeline);

				// Position effects are dispatched separately against the target's position, with
				// their own delay but the same _variableInfo, _deep and timeline.
				PosEffectCommand.dealEffectList(_m_sSkillMgr.Actor, _target.tarPos,
				    skillTrigger.trigger_pos_effect_list, _variableInfo,
				    skillTrigger.trigger_pos_effect_delay_time, _deep, _timeline);
			}
		}
	}
	//光环
	public void TickSkill(long _timeLine)
	{
		// Each call stands for 100 time units. With aura_interval 250: 100, 200, then 300 fires
		// and leaves 50; 150, then 250 fires and leaves 0. At most one trigger fires per call.
		_m_lIntervalTime += 100;
		if(_m_lIntervalTime >= _m_sSkillLevel.aura_interval)
		{
			//发送交互，在本skill中的交互，才会叠加算到解析中
			WCGSingleton<WCGAITriggerDealerMgr>.instance.dealTrigger(_m_sSkillLevel.interval_trigger, null ,_m_sSkillMgr.Actor, 0, _timeLine);
			
			_m_lIntervalTime -= _m_sSkillLevel.aura_interval;
		}

        // The skill's own cooldown clock advances here, so checkCD and getCDProgress for cd group
        // 0 depend on TickSkill being called.
        _m_fTime += 100;
    }

    //脱离和当前
    protected void _clearAllSfx()
    {
        // Force-discards every stored aura effect and empties the list, so a repeated call
        // discards nothing more.
        if (_m_sSfxObj == null)
            return;

        for (int i = 0; i < _m_sSfxObj.Count; ++i)
            _m_sSfxObj[i].forceDiscard();

        _m_sSfxObj.Clear();
    }

    /// <summary>
    /// 回收对象
    /// </summary>
    public void discard()
    {
        //清除挂接的光环特效
        WCGCommonActionMonoTask.dealAction(_clearAllSfx);
    }

    /// <summary>
    /// Captures skill id, level and the three clocks of the skill's own cooldown and aura interval.
    /// </summary>
    public ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorSkillCDInfo toSkillInfo()
    {
        ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorSkillCDInfo _info = new ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorSkillCDInfo();
        _info.setSkillId(_m_sSkillInfo.id);
        _info.setLevel(_m_iLevel);
        _info.setCdTotalTime(_m_fCDTime);
        _info.setTime(_m_fTime);
        _info.setAuraIntervalTickTime(_m_lIntervalTime);
        return _info;
    }

    /// <summary>
    /// Restores only the three clocks; skill id and level come from the constructor.
    /// </summary>
    public void fromSkillInfo(ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorSkillCDInfo _info)
    {
        _m_fCDTime = _info.getCdTotalTime();
        _m_fTime = _info.getTime();
        _m_lIntervalTime = _info.getAuraIntervalTickTime();
    }
}
