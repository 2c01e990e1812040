/*
 * Defines the actor action states that a state machine switches between: move, attack, idle and
 * dying, all derived from AWCGActionState. Each state carries its actor, begin time and a serial
 * number. A new state takes that number from the battle manager in createInfo; a state rebuilt
 * from data takes it through setInfo together with a byte payload produced by toByteBuff. The
 * machine polls CheckState each tick: null keeps the current state, any other value is the next
 * state. canEnterState says whether the current state accepts a given next state. OnEnter and
 * OnExit wrap the subclass hooks, which queue view work on the battle tick through mono tasks, and
 * discard returns an instance to its type's cache.
 */
using UnityEngine;
using PelneVia;

/// <summary>
/// 角色动作状态基类
/// </summary>
public abstract class AWCGActionState
{
    /// <summary>
    /// 序列号
    /// </summary>
    private long _m_lSerialize;
    /// <summary>
    /// 开始时间
    /// </summary>
    private long _m_lBeginTime;
    /// <summary>
    /// 所属角色
    /// </summary>
    public WCGActorLogic _m_alActor;

    /// <summary>
    /// 获得状态类型
    /// </summary>
    public abstract EWCGActorState State
    {
        get;
    }

    /// <summary>
    /// Subclass exit hook; _caster is the actor that caused the change and may be null.
    /// </summary>
    public abstract void _onExit(WCGActorLogic _caster, long _timeline);
    public abstract void _onEnter(WCGActorLogic _caster, long _timeline);
    /// <summary>
    /// 状态转换检测
    /// </summary>
    public abstract bool canEnterState(AWCGActionState _state);
    /// <summary>
    /// 状态检测
    /// </summary>
    public abstract AWCGActionState CheckState(long _timeline);
    /// <summary>
    /// Returns the instance to its type's cache; callers should not use it afterwards.
    /// </summary>
    public abstract void discard();
    /// <summary>
    /// Subclass payload that the matching setInfo overload reads back in the same order.
    /// </summary>
    public abstract byte[] toByteBuff();

    /// <summary>
    /// 构造函数
    /// </summary>
    public AWCGActionState()
    {
        _m_alActor = null;
        _m_lBeginTime = 0;
        _m_lSerialize = 0;
    }

    protected AWCGActionState(WCGActorLogic _actor, long _beginTime)
    {
        _m_alActor = _actor;
        _m_lBeginTime = _beginTime;
        // A new serial number is drawn from the actor's battle manager, so the actor must already
        // belong to a team.
        _m_lSerialize = _m_alActor.BelongTeam.BattleMgr.GetActionSerialize();
    }

    /// <summary>
    /// Restoring constructor: keeps a given serial number instead of drawing a new one.
    /// </summary>
    protected AWCGActionState(WCGActorLogic _actor, long _beginTime, long _serialize)
    {
        _m_alActor = _actor;
        _m_lBeginTime = _beginTime;
        _m_lSerialize = _serialize;
    }

    /// <summary>
    /// 创建信息
    /// </summary>
    public void createInfo(WCGActorLogic _actor, long _beginTime)
    {
        _m_alActor = _actor;
        _m_lBeginTime = _beginTime;
        // Draws a fresh serial number, like the actor constructor; setInfo is the variant that
        // keeps an existing one.
        _m_lSerialize = _m_alActor.BelongTeam.BattleMgr.GetActionSerialize();
    }

    /// <summary>
    /// 设置信息
    /// </summary>
    public void setInfo(WCGActorLogic _actor, long _beginTime, long _serialize)
    {
        _m_alActor = _actor;
        _m_lBeginTime = _beginTime;
        _m_lSerialize = _serialize;
    }

    /// <summary>
    /// 重置信息
    /// </summary>
    public void reset()
    {
        _m_alActor = null;
        _m_lBeginTime = 0;
        _m_lSerialize = 0;
    }

    /// <summary>
    /// 序列号
    /// </summary>
    public long Serialize
    {
        get { return _m_lSerialize; }
    }

    /// <summary>
    /// 开始时间
    /// </summary>
    public long BeginTime
    {
        get { return _m_lBeginTime; }
    }

    public void OnEnter(WCGActorLogic _caster, long _timeline)
    {
        _onEnter(_caster, _timeline);
        // The action log entry is written after the subclass hook runs.
        ActorInfoLog.AddLog(_timeline, _m_alActor, ActorInfoLog.LogType.ACTION);
    }

    public void OnExit(WCGActorLogic _caster, long _timeline)
    {
        // No log entry on exit, unlike OnEnter.
        _onExit(_caster, _timeline);
    }
}

/// <summary>
/// 移动状态
/// </summary>
public class MoveActionState : AWCGActionState
{
    /// <summary>
    /// 移动方向
    /// </summary>
    private DLMapPos _m_vDirection;

    /// <summary>
    /// 移动速度（-1表示遵循原速）
    /// </summary>
    private int _m_fMoveSpeed;

    /// <summary>
    /// 结束时间
    /// </summary>
    private long _m_lEndTime;

    /// <summary>
    /// 构造函数
    /// </summary>
    public MoveActionState()
    {
        // Move state: runs until its end time, then CheckState hands over to the actor's default
        // state.
        _m_lEndTime = 0;
        _m_fMoveSpeed = 0;
        _m_vDirection = DLMapPos.zero;
    }
    /// <summary>
    /// 获得状态类型
    /// </summary>
    public override EWCGActorState State
    {
        get{return EWCGActorState.MOVE; }
    }

    /// <summary>
    /// 创建信息
    /// </summary>
    public void createInfo(WCGActorLogic _actor, long _beginTime,long _endTime, int _moveSpeed, DLMapPos _direction)
    {
        // The base createInfo runs first, so the serial number is drawn before the move fields are
        // set.
        createInfo(_actor, _beginTime);
        _m_lEndTime = _endTime;
        _m_fMoveSpeed = _moveSpeed;
        _m_vDirection = _direction;
    }

    public void setInfo(WCGActorLogic _actor, long _beginTime, long _serialize, byte[] _buff)
    {
        setInfo(_actor, _beginTime, _serialize);
        // Payload order is end time, speed, then direction x and z, as toByteBuff writes it.
        ALProtocolBuf recBuf = new ALProtocolBuf(_buff);
        _m_lEndTime = recBuf.getLong();
        _m_fMoveSpeed = recBuf.getInt();
        _m_vDirection = new DLMapPos(recBuf.getInt(), recBuf.getInt());
    }

    /// <summary>
    /// 重置信息
    /// </summary>
    public void reset()
    {
        // Clears the move fields and then the base fields.
        _m_lEndTime = 0;
        _m_fMoveSpeed = 0;
        _m_vDirection = DLMapPos.zero;
        base.reset();
    }

    /// <summary>
    /// 状态检测
    /// </summary>
    public override AWCGActionState CheckState(long _timeline)
    {
        // End time is exclusive: at or past it the actor's default state is returned as the next
        // state.
        if (_timeline >= _m_lEndTime)
        {
            return _m_alActor.StateMechine.getDefaultState(_timeline);
        }

        return null;
    }

    public override void _onEnter(WCGActorLogic _caster, long _timeline)
    {
        // Moving the view is deferred to the battle tick; the state's fields are read when the
        // task runs.
        WCGCommonActionMonoTask.dealAction(_moveActor);
    }

    protected void _moveActor()
    {
        if (_m_alActor == null || _m_alActor.ActorView == null)
        {
            return;
        }

        if (_m_alActor.ActorView != null)
        {
            // A non-negative speed sets the move animation rate to that speed over the actor's
            // MOVE_SPEED property, e.g. 600 over 300 plays at 2x; a negative speed plays at 1x.
            if (_m_fMoveSpeed >= 0)
            {
                long _speed = _m_alActor.basicPropertyContainer.getValue(EWCGPropertyType.MOVE_SPEED);
                _m_alActor.ActorView.ChageAnimSpeed(EWCGActorState.MOVE, _m_fMoveSpeed * 1.0f / _speed);
            }
            else
            {
                _m_alActor.ActorView.ChageAnimSpeed(EWCGActorState.MOVE, 1);
            }
        }
        // Direction is turned into a Vector3 with y of 0.
        _m_alActor.ActorView.MoveTo(true, _m_vDirection.ToVector3(0f));
    }


    /// <summary>
    /// 状态转换检测
    /// </summary>
    public override bool canEnterState(AWCGActionState _state)
    {
        // Returns true for any state but idle.
        if (_state.State != EWCGActorState.IDLE)
        {
            return true;
        }

        return false;
    }

    public override void _onExit(WCGActorLogic _caster, long _timeline)
    {
        if (_m_alActor != null && _m_alActor.ActorView != null)
        {
            // Stopping movement is deferred; with no actor or view nothing is queued.
            WCGCommonActionMonoTask.dealAction(_m_alActor.ActorView.stopMoveAct);
        }
    }

    public override void discard()
    {
        // Returns this instance to the move-state cache.
        WCGSingleton<WCGMoveActionStateCache>.instance.pushBackCacheItem(this);
    }
    /// <summary>
    /// 字符串转换
    /// </summary>
    public override string ToString()
    {
        return string.Format("移动状态, 序列号{0}",Serialize);
    }

    public override byte[] toByteBuff()
    {
        // The allocation of 20 matches one 8-byte long plus three 4-byte ints.
        ALProtocolBuf sendBuf = ALProtocolBuf.allocate(20);

        sendBuf.putLong(_m_lEndTime);
        sendBuf.putInt(_m_fMoveSpeed);
        sendBuf.putInt(_m_vDirection.x);
        sendBuf.putInt(_m_vDirection.z);

        return sendBuf.getBuf();
    }
}
/// <summary>
/// 攻击状态
/// </summary>
public class AttackState : AWCGActionState
{
    /// <summary>
    /// 动作时间
    /// </summary>
    private long _m_lActionTime;
    /// <summary>
    /// 技能打断结束时间
    /// </summary>
    private long _m_lBreakEndTime;
    /// <summary>
    /// 结束时间
    /// </summary>
    private long _m_lEndTime;
    /// <summary>
    /// 技能信息
    /// </summary>
    private LANRARIASkillRefObj _m_soSkillRefObj;
    /// <summary>
    /// 技能等级
    /// </summary>
    private int _m_iLevel;
    /// <summary>
    /// 技能等级信息
    /// </summary>
    private LANRARIASkillLevelObj _m_soSkillLevelObj;
    /// <summary>
    /// 声音指数
    /// </summary>
    private int _m_iAudioTimeLineIndex;
    /// <summary>
    /// 特效指数
    /// </summary>
    private int _m_iSfxIimeLineIndex;
    /// <summary>
    /// 播放速率
    /// </summary>
    private float _m_factionSpeed;

    /// <summary>
    /// 构造函数
    /// </summary>
    public AttackState()
    {
        _m_lActionTime = 0;
        _m_lBreakEndTime = 0;
        _m_lEndTime = 0;
        _m_soSkillRefObj = null;
        _m_iLevel = 0;
        _m_soSkillLevelObj = null;
        _m_factionSpeed = 0;
        _m_iAudioTimeLineIndex = 0;
        _m_iSfxIimeLineIndex = 0;
    }
    /// <summary>
    /// 获得状态类型
    /// </summary>
    public override EWCGActorState State
    {
        get { return EWCGActorState.ATTACK; }
    }

    /// <summary>
    /// 创建信息
    /// </summary>
    public void createInfo(WCGActorLogic _actor, LANRARIASkillRefObj _skillRef, int _level, long _beginTime, long _actionTime, long _breakTime)
    {
        // Break end is stored as an absolute time, e.g. begin 2000 with break 300 gives 2300; a
        // break of zero or less stores 0, which _onExit reads as no break window.
        createInfo(_actor, _beginTime);
        _m_lActionTime = _actionTime;
        if (_breakTime <= 0)
        {
            _m_lBreakEndTime = 0;
        }
        else
        {
            _m_lBreakEndTime = _beginTime + _breakTime;
        }
        // End time is begin plus action time, e.g. 2000 plus 800 ends at 2800.
        _m_lEndTime = _beginTime + _actionTime;
        _m_soSkillRefObj = _skillRef;
        _m_iLevel = _level;
        if (_m_soSkillRefObj != null)
        {
            _m_soSkillLevelObj = _m_soSkillRefObj.getLevelInfo(_m_iLevel);
        }

        // Playback rate is authored action time over actual action time, e.g. 1000 over 500 plays
        // at 2x; a null skill ref leaves the level object null and the rate stays 1.
        _m_factionSpeed = _m_lActionTime > 0 && _m_soSkillLevelObj != null ? _m_soSkillLevelObj.action_time * 1.0f / _m_lActionTime : 1.0f;
        // A new attack starts both cue indexes at 0 and plays every cue from the start.
        _m_iAudioTimeLineIndex = 0;
        _m_iSfxIimeLineIndex = 0;
    }


    public void setInfo(WCGActorLogic _actor, long _beginTime, long _serialize, byte[] _buff)
    {
        setInfo(_actor, _beginTime, _serialize);
        ALProtocolBuf recBuf = new ALProtocolBuf(_buff);
        // Payload order is action time, break end, skill id and level; the break end is already
        // absolute, so it is not added to the begin time here.
        _m_lActionTime = recBuf.getLong();
        _m_lBreakEndTime = recBuf.getLong();
        _m_lEndTime = _beginTime + _m_lActionTime;
        long _skill_id = recBuf.getLong();
        int _skill_level = recBuf.getInt();
        _m_iLevel = _skill_level;
        // Skill is resolved by id from the skill table; an unknown id leaves the level object as
        // it was and the rate falls to 1.
        _m_soSkillRefObj = WCGSingleton<WCGRefCoreMgr>.instance.skillMap.getRef(_skill_id);
        if (_m_soSkillRefObj != null)
        {
            _m_soSkillLevelObj = _m_soSkillRefObj.getLevelInfo(_skill_level);
        }

        _m_factionSpeed = _m_lActionTime > 0 && _m_soSkillLevelObj != null ? _m_soSkillLevelObj.action_time * 1.0f / _m_lActionTime : 1.0f;
        // An index of -1 marks a restored attack: the first CheckState seeks into the cue lists
        // using the time already elapsed.
        _m_iAudioTimeLineIndex = -1;
        _m_iSfxIimeLineIndex = -1;
    }

    /// <summary>
    /// 重置信息
    /// </summary>
    public void reset()
    {
        _m_lActionTime = 0;
        _m_lBreakEndTime = 0;
        _m_lEndTime = 0;
        _m_soSkillRefObj = null;
        _m_iLevel = 0;
        _m_soSkillLevelObj = null;
        _m_factionSpeed = 0;
        _m_iAudioTimeLineIndex = 0;
        _m_iSfxIimeLineIndex = 0;
        // Clears the attack fields and then the base fields.
        base.reset();
    }

    public override void discard()
    {
        // Returns this instance to the attack-state cache.
        WCGSingleton<WCGAttackActionStateCache>.instance.pushBackCacheItem(this);
    }

    /// <summary>
    /// 状态检测
    /// </summary>
    public override AWCGActionState CheckState(long _timeline)
    {
        if (_timeline >= _m_lEndTime)
        {
            // Once the action time is used up, the actor's default state is returned as the next
            // state.
            return _m_alActor.StateMechine.getDefaultState(_timeline);
        }

        // Elapsed time since the attack began; cue times are authored times divided by the rate,
        // e.g. a cue at 400 with rate 2 fires at 200.
        long _actionTime = _timeline - BeginTime;

        // 声音过场
        if (_m_soSkillLevelObj != null && _m_soSkillLevelObj.aduio_time_line_list.Count > 0)
        {
            if (_m_iAudioTimeLineIndex == -1)
            {
                // The seek stops on the last cue strictly before now. With cues 100, 300 and 500,
                // rate 1 and 350 elapsed it stops on 300, so the loop below replays the cue at 300
                // once and skips 100. With no cue before now the index stays 0.
                _m_iAudioTimeLineIndex = 0;
                for (int i = 0; i < _m_soSkillLevelObj.aduio_time_line_list.Count; ++i)
                {
                    if (_m_soSkillLevelObj.aduio_time_line_list[i].timeLine / _m_factionSpeed < _actionTime)
                    {
                        _m_iAudioTimeLineIndex = i;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Plays every cue whose time has come, in order, and advances the index past each, so
            // each cue fires once per attack.
            while (_m_iAudioTimeLineIndex < _m_soSkillLevelObj.aduio_time_line_list.Count)
            {
                if (_m_soSkillLevelObj.aduio_time_line_list[_m_iAudioTimeLineIndex].timeLine / _m_factionSpeed <= _actionTime)
                {
                    // A random clip from the cue's audio list is played at the actor's view
                    // position with its skin data.
                    WCGBattlePlayOneAudioRandomMonoTask.dealAction(_m_soSkillLevelObj.aduio_time_line_list[_m_iAudioTimeLineIndex].audio_id_list,null,_m_alActor.ViewPos,_m_alActor.SkinPropertyInfo);
                    ++_m_iAudioTimeLineIndex;
                }
                else
                {
                    break;
                }
            }
        }

        // 特效过场
        if (_m_soSkillLevelObj != null && _m_soSkillLevelObj.sfx_time_line_list.Count > 0)
        {
            if (_m_iSfxIimeLineIndex == -1)
            {
                _m_iSfxIimeLineIndex = 0;
                for (int i = 0; i < _m_soSkillLevelObj.sfx_time_line_list.Count; ++i)
                {
                    if (_m_soSkillLevelObj.sfx_time_line_list[i].time_line / _m_factionSpeed < _actionTime)
                    {
                        _m_iSfxIimeLineIndex = i;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Same seek and play rules as the audio cues, for the effect timeline.
            while (_m_iSfxIimeLineIndex < _m_soSkillLevelObj.sfx_time_line_list.Count)
            {
                if (_m_soSkillLevelObj.sfx_time_line_list[_m_iSfxIimeLineIndex].time_line / _m_factionSpeed <= _actionTime)
                {
                    // Plays the cue's self effects on the actor with its skin data.
                    WCGPlayActorSfxMonoTask.dealAction(_m_alActor, _m_soSkillLevelObj.sfx_time_line_list[_m_iSfxIimeLineIndex].self_sfx_id_list,_m_alActor.SkinPropertyInfo);
                    ++_m_iSfxIimeLineIndex;
                }
                else
                {
                    break;
                }
            }
        }

        return null;
    }

    public override void _onEnter(WCGActorLogic _caster, long _timeline)
    {
        // Animation start is deferred to the battle tick.
        WCGCommonActionMonoTask.dealAction(_dealStateAction);
    }

    protected void _dealStateAction()
    {
        if (_m_alActor == null || _m_alActor.ActorView == null)
        {
            return;
        }

        // Animation rate is the playback rate set in createInfo or setInfo; with no level object
        // the animation name is empty.
        _m_alActor.ActorView.ChageAnimSpeed(EWCGActorState.ATTACK, _m_factionSpeed);
        _m_alActor.ActorView.AttackTo(_m_soSkillLevelObj == null ? string.Empty : _m_soSkillLevelObj.action_name, true, _m_alActor.Forward.ToVector3(0f));
    }

    /// <summary>
    /// 状态转换检测
    /// </summary>
    public override bool canEnterState(AWCGActionState _state)
    {
        // An attack can be left only for control, death or dying.
        if (_state.State == EWCGActorState.CONTROL
            || _state.State == EWCGActorState.DEATH
            || _state.State == EWCGActorState.DYING)
        {
            return true;
        }

        return false;
    }

    public override void _onExit(WCGActorLogic _caster, long _timeline)
    {
        // An exit at or before the break end counts as a break; the exit at the natural end lies
        // past the window unless the break time is at least the action time.
        if (_m_lBreakEndTime > 0 && _timeline <= _m_lBreakEndTime)
        {
            if (_m_alActor == null || _m_soSkillLevelObj == null || _m_soSkillLevelObj.skill_break_effect_list == null)
            {
                // Returning here also skips the deferred stop of the attack animation below.
                return;
            }

            WCGEffectVariableInfo _var = WCGSingleton<WCGEffectVariableCache>.instance.popItem();
            // Break effects receive the elapsed action time as the ACT_TIME variable; the variable
            // object is borrowed from its cache and handed back right after use.
            _var.addObj(EWCGEffectVariableType.ACT_TIME, _timeline - BeginTime);
            EffectCommand.directDealEffectList(_m_alActor, new WCGAITarAllInfoInstance(_m_alActor), _m_soSkillLevelObj.skill_break_effect_list, _var, 0, _timeline);
            WCGSingleton<WCGEffectVariableCache>.instance.pushBackCacheItem(_var);
            // Break statistics are recorded only for hero actors, on the actor's team and, when
            // known, on the caster's team.
            if (_m_alActor != null && _m_alActor.ActorRef != null && _m_alActor.ActorRef.actor_type == EWCGActorType.HERO)
            {
                _m_alActor.BelongTeam.DataAnalysisMgr.onHeroSkillBreakDown(_caster, _m_alActor, _timeline);
                if (_caster != null)
                {
                    _caster.BelongTeam.DataAnalysisMgr.onHeroSkillBreakDown(_caster, _m_alActor, _timeline);
                }
            }

            // The actor's break handler runs on the battle tick, after the effects above have been
            // applied.
            WCGCommonActionMonoTask.dealAction(_m_alActor.onSkillReleaseBreak);
        }

        // View and animation name are copied now, so the deferred call uses the values at exit
        // even if the fields change first.
        WCGActorView _actorView = _m_alActor.ActorView;
        string _actName = _m_soSkillLevelObj == null ? string.Empty : _m_soSkillLevelObj.action_name;
        WCGCommonActionMonoTask.dealAction(delegate
            {
                if (_actorView != null)
                {
                    _actorView.AttackTo(_actName, false, Vector3.zero);
                }
            });
    }
    /// <summary>
    /// 字符串转换
    /// </summary>
    public override string ToString()
    {
        if (_m_soSkillLevelObj == null)
        {
            return string.Format("攻击状态, 技能信息无效, 序列号{0}", Serialize);
        }
        else
        {
            return string.Format("攻击状态, 技能ID：{0} - {1}, 序列号{2}", _m_soSkillLevelObj.id, _m_soSkillLevelObj.minLevel, Serialize);
        }
    }

    public override byte[] toByteBuff()
    {
        // The allocation of 28 matches three 8-byte longs plus one 4-byte int.
        ALProtocolBuf sendBuf = ALProtocolBuf.allocate(28);

        sendBuf.putLong(_m_lActionTime);
        sendBuf.putLong(_m_lBreakEndTime);
        // Writes the level object's id, which setInfo looks up again in the skill table.
        sendBuf.putLong(_m_soSkillLevelObj.id);
        sendBuf.putInt(_m_iLevel);

        return sendBuf.getBuf();
    }
}

/// <summary>
/// 待机状态
/// </summary>
public class IdleActionState : AWCGActionState
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public IdleActionState()
    {
    }
    /// <summary>
    /// 获得状态类型
    /// </summary>
    public override EWCGActorState State
    {
        get { return EWCGActorState.IDLE; }
    }

    public void setInfo(WCGActorLogic _actor, long _beginTime, long _serialize, byte[] _buff)
    {
        // The payload is ignored; idle carries no data of its own.
        setInfo(_actor, _beginTime, _serialize);
    }

    /// <summary>
    /// 重置信息
    /// </summary>
    public void reset()
    {
        base.reset();
    }

    public override void discard()
    {
        // Returns this instance to the idle-state cache.
        WCGSingleton<WCGIdleActionStateCache>.instance.pushBackCacheItem(this);
    }
    /// <summary>
    /// 状态检测
    /// </summary>
    public override AWCGActionState CheckState(long _timeline)
    {
        // Idle never ends on its own; only an external change replaces it.
        return null;
    }

    public override void _onEnter(WCGActorLogic _caster, long _timeline)
    {
        
    }
    /// <summary>
    /// 状态转换检测
    /// </summary>
    public override bool canEnterState(AWCGActionState _state)
    {
        // Idle accepts any next state.
        return true;
    }

    public override void _onExit(WCGActorLogic _caster, long _timeline)
    {
        
    }
    /// <summary>
    /// 字符串转换
    /// </summary>
    public override string ToString()
    {
        return string.Format("待机状态, 序列号{0}", Serialize);
    }

    public override byte[] toByteBuff()
    {
        // Empty payload; the idle setInfo reads nothing from it.
        return new byte[0];
    }
}

/// <summary>
/// 临死状态(处理死亡技能)
/// </summary>
public class DyingActionState : AWCGActionState
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public DyingActionState()
    {
    }
    /// <summary>
    /// 获得状态类型
    /// </summary>
    public override EWCGActorState State
    {
        get { return EWCGActorState.DYING; }
    }

    public void setInfo(WCGActorLogic _actor, long _beginTime, long _serialize, byte[] _buff)
    {
        setInfo(_actor, _beginTime, _serialize);
    }
    /// <summary>
    /// 重置信息
    /// </summary>
    public void reset()
    {
        base.reset();
    }

    public override void discard()
    {
        // Returns this instance to the dying-state cache.
        WCGSingleton<WCGDyingActionStateCache>.instance.pushBackCacheItem(this);
    }
    /// <summary>
    /// 状态检测
    /// </summary>
    public override AWCGActionState CheckState(long _timeline)
    {
        // Dying never ends on its own; a death state must be set from outside.
        return null;
    }

    public override void _onEnter(WCGActorLogic _caster, long _timeline)
    {
        
    }
    /// <summary>
    /// 状态转换检测
    /// </summary>
    public override bool canEnterState(AWCGActionState _state)
    {
        // Dying can be left only for death.
        if (_state.State == EWCGActorState.DEATH)
        {
            return true;
        }

        return false;
    }

    public override void _onExit(WCGActorLogic _caster, long _timeline)
    {
        
    }
    /// <summary>
    /// 字符串转换
    /// </summary>
    public override string ToString()
    {
        return string.Format("临死状态, 序列号{0}", Serialize);
    }

    public override byte[] toByteBuff()
    {
        return new byte[0];
    }
}
