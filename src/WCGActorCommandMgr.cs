/*
 * Keeps battle commands in a queue ordered by their start time, runs each command once the battle
 * timeline reaches it, and turns the queue into protocol info entries and back. Commands enter
 * through AddCommandCore, which calls New and inserts in time order; TickCommand later runs them
 * in that order, logs them and calls Delete. _ABasicCommand supplies the start time, type,
 * execution and byte-payload contract shared by every command. ActiveSkillCommand is one such
 * command: it holds a reference on its target while queued and only acts if the casting actor is
 * still in the state that issued it.
 */
using System.Collections.Generic;
using PelneVia;
using ZALSALIO.p010_BattleOp;

/// <summary>
/// Owns the pending command list for one battle manager. The list stays sorted ascending by
/// Timeline because every insertion goes through AddCommandCore, and TickCommand depends on that to
/// stop at the first command that is not yet due.
/// </summary>
public class WCGActorCommandMgr
{
    /**
     * 战斗管理器
     */
    private WCGBattleMgr _m_sBattleMgr;

    /**
     * 命令列表
     */
    private List<_ABasicCommand> commandList = new List<_ABasicCommand>();

    /**
     * 构造函数
     */
    public WCGActorCommandMgr(WCGBattleMgr _mgr)
    {
        // This manager is passed to every Do call and to several command constructors in
        // fromCommandInfoList.
        _m_sBattleMgr = _mgr;
    }

    /**
     * 命令轴
     */
    public void TickCommand(long _timeLineMS)
    {
        // Nothing is queued, so there is nothing to run or trim.
        if (commandList.Count == 0)
        {
            return;
        }

        _ABasicCommand tmpCommand = null;
        // Walks the sorted list from the front, running every command whose time has arrived. The
        // first command still in the future ends the walk, and only the processed prefix is
        // removed.
        for (int i = 0; i < commandList.Count; ++i)
        {
            tmpCommand = commandList[i];
            if (tmpCommand == null) continue;
            if (_timeLineMS >= tmpCommand.Timeline)
            {
                //时间线错误:现实时间超过命令时间100毫秒
                if (_timeLineMS - tmpCommand.Timeline >= 100)
                {
                    // A command 100 ms or more late is reported. For example, Timeline 5000 at
                    // tick 5100 gives a difference of 100 and is reported, while tick 5099 runs it
                    // normally. The notice and the error handler are handed to
                    // WCGCommonActionMonoTask.dealAction as a lambda instead of being called here.
                    WCGCommonActionMonoTask.dealAction(()=> {
                        _AWCGGStageBattle.instance.noticeTextInfo("Time Line Error! " + tmpCommand.Timeline + " when timeline is: " + _timeLineMS);
                        _AWCGGStageBattle.instance.onTimeLineError();
                    });

                    // Pausing depends on the stage setting. A stage that pauses leaves the loop
                    // with the late command and those after it still queued; any other stage runs
                    // the late command now.
                    if(_AWCGGStageBattle.instance.needPauseWhenTimeLineErr)
                    {
                        // RemoveRange drops only the commands already run in this tick. For
                        // example, with i = 2 the entries at 0 and 1 go, and the late command
                        // stays at the front.
                        _m_sBattleMgr.Pause();
                        if (i > 0)
                        {
                            commandList.RemoveRange(0, i);
                        }
                        return;
                    }
                }

                // Do runs before Delete, so any reference New took, such as on an
                // ActiveSkillCommand target, is still held while the command executes. The entry
                // is then logged and released.
                tmpCommand.Do(_m_sBattleMgr, _timeLineMS);
                CommandLog.AddLog(tmpCommand);
                tmpCommand.Delete();
            }
            else
            {
                // With i = 0 nothing ran, so the list is left as is. With tick 300 and commands at
                // 100, 200 and 400, the first two run, RemoveRange(0, 2) removes them, and the
                // command at 400 stays.
                if (i > 0)
                {
                    // 将第i个元素以前的都删除
                    commandList.RemoveRange(0, i);
                }
                return;
            }
        }
        // Reached when every entry was due.
        commandList.Clear();
    }

    /**
     * 往主逻辑线中加入服务器发过来的命令
     */
    public void AddServerCommand(_ABasicCommand _command, long _timeline)
    {
        // Server commands skip the debug logging that AddCommand does and go straight to the
        // ordered insert.
        AddCommandCore(_command, _timeline);
    }

    /**
     * 往主逻辑线中加入指令
     */
    public void AddCommand(_ABasicCommand _command, long _timeline)
    {
        // Logging happens only when the game setting showDebug is on, and ClientOpSucCommand
        // entries are never logged. The entry is keyed by the _timeline argument and records the
        // command's own start time.
        if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug && !(_command is ClientOpSucCommand))
        {
            StringLog.AddLog(_timeline, string.Format("新加命令，执行时间{0},命令:{1}"
                , _command.Timeline, _command.ToString()));
        }

        AddCommandCore(_command, _timeline);
    }

    /**
     * 往主逻辑线中加入指令
     */
    public void AddCommandCore(_ABasicCommand _command, long _timeline)
    {
        // A null command is neither referenced nor queued.
        if (_command == null)
        {
            return;
        }

        // New is called once per queued command and is balanced by the Delete that TickCommand
        // calls after Do.
        _command.New();

        if (commandList.Count == 0)
        {
            commandList.Add(_command);
            return;
        }

        _ABasicCommand tmpCommand = null;
        // Scans from the back for the last entry whose time is less than or equal to the new one,
        // then inserts after it. Equal times therefore keep their arrival order. For example, a
        // new 200 added to 100, 200, 200, 300 lands at index 3, and a command later than all
        // others is appended after one comparison. The position comes from _command.Timeline.
        for (int i = commandList.Count - 1; i >= 0; --i)
        {
            tmpCommand = commandList[i];
            if (tmpCommand == null) continue;
            if (_command.Timeline >= tmpCommand.Timeline)
            {
                commandList.Insert(i + 1, _command);
                return;
            }
        }
        // The new command is earlier than every non-null entry, so it goes to the front.
        commandList.Insert(0, _command);
    }

    /**
     * 转换为发送列表
     */
    public void toCommandInfoList(List<ZALSALIO_010_002_Iner_BattleCommandInfo> _list)
    {
        // Appends one entry per non-null queued command to the caller's list, holding its start
        // time, its type as an int and its payload bytes. The queue itself is left unchanged.
        _ABasicCommand tmpCommand = null;
        for(int i = 0; i < commandList.Count; ++i)
        {
            tmpCommand = commandList[i];
            if (tmpCommand == null) continue;
            ZALSALIO_010_002_Iner_BattleCommandInfo info = new ZALSALIO_010_002_Iner_BattleCommandInfo();
            info.setStartTimeMS(tmpCommand.Timeline);
            info.setCommandType((int)(tmpCommand.CommandType));
            info.setCommandInfoBuffer(tmpCommand.toByteBuff());
            _list.Add(info);
        }
    }

    /**
     * 从发送列表转换过来
     */
    public void fromCommandInfoList(WCGBattleMgr _battleMgr, List<ZALSALIO_010_002_Iner_BattleCommandInfo> _list)
    {
        // Entries are appended in the order given, with no sorting. The input must already be
        // ordered by start time, as toCommandInfoList writes it, for TickCommand to run the
        // commands correctly.
        for(int i = 0; i < _list.Count; ++i)
        {
            ZALSALIO_010_002_Iner_BattleCommandInfo info = _list[i];
            // The int type written by toCommandInfoList selects the concrete command class. For
            // NONE or an unlisted type, newCommand stays null; that null is still added and is
            // later skipped by the loops that check for null.
            EWCGCommandType type = (EWCGCommandType)(info.getCommandType());
            _ABasicCommand newCommand = null;
            switch (type)
            {
                case EWCGCommandType.NONE:
                    break;
                case EWCGCommandType.ACTIVE_SKILL:
                    newCommand = new ActiveSkillCommand(_m_sBattleMgr, info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.EFFECT:
                    // Effect commands are taken from the battle manager's cache pool and filled
                    // through setInfo instead of being constructed.
                    EffectCommand effectCom = _battleMgr.cacheMgr.effectComCache.popItem();
                    effectCom.setInfo(_m_sBattleMgr, info.getStartTimeMS(), info.getCommandInfoBuffer());
                    newCommand = effectCom;
                    break;
                case EWCGCommandType.CLIENT_OP:
                    newCommand = new ClientOpSucCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.PUT_ACTOR:
                    newCommand = new PutActorCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.PUT_HERO:
                    newCommand = new PutHeroCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.PUT_PRE_BUILDING:
                    newCommand = new PutPreBuildingCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.PUT_HERO_BUILDING:
                    newCommand = new PutHeroBuildingCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.PUT_BUILDING:
                    newCommand = new PutBuildingCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.ADD_PRODUCE:
                    newCommand = new AddProduceCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.DEL_PRODUCE:
                    newCommand = new DelProduceCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.ACTOR_OP:
                    newCommand = new Actor3DOperationCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.CANCEL_OP:
                    newCommand = new Cancel3DOperationCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.TIMER_AI:
                    newCommand = new TimerAICommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.UNLOCK_HERO:
                    newCommand = new UnlockHeroCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.CANCEL_UNLOCK:
                    newCommand = new CancelUnlockHeroCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.RELIVE_HERO_NOW:
                    newCommand = new ReliveHeroNowCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.SKILL_TO_ACTOR:
                    newCommand = new UseTeamSkillToActorCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.SKILL_TO_POS:
                    newCommand = new UseTeamSkillToPosCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.EXCHANGE_CARD:
                    newCommand = new ExchangeCardCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.MINIMAP_REMARK:
                    newCommand = new MiniMapRemarkCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.REPLACE_SEAT_ACTOR:
                    // The seat replacement commands receive the _battleMgr argument, while
                    // ActiveSkillCommand and the effect commands receive the stored _m_sBattleMgr.
                    newCommand = new ReplaceSeatActorCommand(_battleMgr, info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.REPLACE_SEAT_ACTOR_DUP_PATH:
                    newCommand = new ReplaceSeatActorDupPathCommand(_battleMgr, info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.USE_HERO_SKILL:
                    newCommand = new UseHeroSkillToPosCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.SURRENDER_OP:
                    newCommand = new SurrenderCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.ACCEPTSURRENDER_OP:
                    newCommand = new AcceptSurrenderCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.SHARE_ACTOR_OP:
                    newCommand = new ShareActor3DOperationCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.CANCEL_SHARE_ACTOR_OP:
                    newCommand = new CancelShare3DOperationCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                case EWCGCommandType.POS_EFFECT:
                    PosEffectCommand posEffectCom = _battleMgr.cacheMgr.posEffectComCache.popItem();
                    posEffectCom.setInfo(_m_sBattleMgr, info.getStartTimeMS(), info.getCommandInfoBuffer());
                    newCommand = posEffectCom;
                    break;
                case EWCGCommandType.SURRENDER_DONE:
                     newCommand = new SurrenderDoneCommand(info.getStartTimeMS(), info.getCommandInfoBuffer());
                    break;
                default:
                    break;
            }
            // New is not called: the restored actors' reference counts, taken from the snapshot,
            // already hold what these commands took.
            commandList.Add(newCommand);
        }
    }

    /**
     * 清除所有命令
     */
    public void Clear()
    {
        // Drops every queued entry at once; Delete is not called on them.
        commandList.Clear();
    }

    /**
     * 清除某一个时间点之前的所有命令
     */
    public void ClearBeforeTime(long _timeline)
    {
        // Removes every command with Timeline less than or equal to _timeline and keeps the first
        // later command and everything after it. For example, with 100, 200, 300 and _timeline
        // 200, two entries go and 300 stays. If none is later, the list is emptied.
        for (int i = 0; i < commandList.Count; ++i)
        {
            _ABasicCommand tmpCommand = commandList[i];
            if (tmpCommand == null) continue;
            if (tmpCommand.Timeline > _timeline)
            {
                commandList.RemoveRange(0, i);
                return;
            }
        }
        commandList.Clear();
    }
}

/// <summary>
/// Base of every queued command. The manager calls New when the command is queued, calls Do when
/// its time arrives, and then calls Delete. CommandType and toByteBuff together describe the
/// command for toCommandInfoList.
/// </summary>
public abstract class _ABasicCommand
{
    //命令执行的时间点
    private long _m_lTimeLine;

    /// <summary>
    /// Written as an int by toCommandInfoList and read back by the switch in fromCommandInfoList to
    /// pick the class to build.
    /// </summary>
    public abstract EWCGCommandType CommandType
    {
        get;
    }

    /**
     * 执行指令的内容
     */
    public abstract void Do(WCGBattleMgr _mgr, long _timeLineMS);

    /**
     * 转换为字节流，用以发送
     */
    public abstract byte[] toByteBuff();

    /**
     * 构造函数
     */
    public _ABasicCommand(long _startTimeMS)
    {
        // The start time is read through Timeline and can be changed afterwards only by subclasses
        // through _resetTimeLine.
        _m_lTimeLine = _startTimeMS;
    }

    /**
     * 发动时间
     */
    public long Timeline
    {
        get
        {
            return _m_lTimeLine;
        }
    }

    /**
     * 重置命令的起始时间
     */
    protected void _resetTimeLine(long _timeline)
    {
        // The queue orders commands only when they are inserted, so changing the time after
        // AddCommandCore leaves the entry where it already was.
        _m_lTimeLine = _timeline;
    }

    /// <summary>
    /// Does nothing by default. AddCommandCore calls it once as the command is queued.
    /// </summary>
    public virtual void New()
    {
        
    }

    /// <summary>
    /// Does nothing by default. TickCommand calls it right after Do and the log entry.
    /// </summary>
    public virtual void Delete()
    {

    }
}

/// <summary>
/// A skill activation by the actor with a given sid toward a target. It carries the resolved skill
/// level and effect group, plus the serial of the actor state that issued it.
/// </summary>
public class ActiveSkillCommand : _ABasicCommand
{
    /**
     * 发动者的sid
     */
    private long _m_sActorSid;

    /**
     * 技能索引
     */
    private LANRARIASkillRefObj _m_srSkillRef;

    /**
     * 技能等级
     */
    private int _m_iLevel;

    /**
     * 技能等级信息
     */
    private LANRARIASkillLevelObj _m_sSkillLevel;

    /**
     * 技能效果组信息
     */
    private LANRARIASkillActiveEffectGroup _m_egGroupInfo;

    /**
     * 目标信息
     */
    private _AWCGAIBasicTarInfo _m_sTarget;

    /**
     * 序列号
     */
    private long _m_lSerialize;

    /**
     * 构造函数
     */
    public ActiveSkillCommand(long _actorSid, _AWCGAIBasicTarInfo _target, LANRARIASkillRefObj _skillRef, int _level, 
        LANRARIASkillActiveEffectGroup _effectGroup, long _serialize, long _startTimeMS)
        : base(_startTimeMS)
    {
        _m_sActorSid = _actorSid;
        _m_srSkillRef = _skillRef;
        _m_iLevel = _level;
        // Level info is looked up only when a skill ref is present; otherwise _m_sSkillLevel stays
        // null.
        if (_m_srSkillRef != null)
        {
            _m_sSkillLevel = _m_srSkillRef.getLevelInfo(_m_iLevel);
        }
        _m_egGroupInfo = _effectGroup;
        _m_sTarget = _target;
        _m_lSerialize = _serialize;
    }

    /**
     * 字节流构造函数
     */
    public ActiveSkillCommand(WCGBattleMgr _mgr, long _startTimeMS, byte[] _buff)
        :base(_startTimeMS)
    {
        // Fields are read in the order toByteBuff writes them: actor sid, skill id, level, effect
        // group id, target buffer and serial.
        ALProtocolBuf buf = new ALProtocolBuf(_buff);
        _m_sActorSid = buf.getLong();
        _m_srSkillRef = WCGSingleton<WCGRefCoreMgr>.instance.skillMap.getRef(buf.getLong());
        _m_iLevel = buf.getInt();
        if (_m_srSkillRef != null)
        {
            _m_sSkillLevel = _m_srSkillRef.getLevelInfo(_m_iLevel);
        }
        _m_egGroupInfo = _m_sSkillLevel.getActiveEffectGroupByGroupId(buf.getInt());
        _m_sTarget = _AWCGAIBasicTarInfo.readTarInfo(_mgr, buf.getByteBuffer());
        _m_lSerialize = buf.getLong();
    }

    /**
     * 命令类型
     */
    public override EWCGCommandType CommandType
    {
        get
        {
            return EWCGCommandType.ACTIVE_SKILL;
        }
    }

    public override void New()
    {
        // Targets without an instance take no reference; otherwise one reference is added here and
        // released by Delete.
        if(_m_sTarget.tarInstance != null)
            _m_sTarget.tarInstance.AddReference();
    }

    public override void Delete()
    {
        if (_m_sTarget.tarInstance != null)
            _m_sTarget.tarInstance.DelReference();
    }

    /**
     * 执行命令
     */
    public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
    {
        //Actor动作结束，无法释放
        WCGActorLogic tmpLogic = _mgr.GetActor(_m_sActorSid);
        // The skill acts only if the actor still exists and its current state carries the serial
        // captured at creation. For example, with a captured serial of 7 and the actor now in
        // state 8, Do returns without effect.
        if (tmpLogic == null || tmpLogic.StateMechine._m_sCurState.Serialize != _m_lSerialize)
        {
            return;
        }

        if (_m_egGroupInfo == null) return;
        //直接获取随机好的技能效果
        LANRARIASkillActiveEffect tmpEffect = _m_egGroupInfo.getRndItem(_mgr, _timeLineMS);
        if(tmpEffect == null) return;

        // Self effects play on the caster and target effects play at the target's view position.
        // Both sfx ids are first passed through the caster's skin replacement.
        for (int i = 0; i < tmpEffect.self_sfx_id.Count; ++i)
        {
            WCGPlayActorSfxMonoTask.dealAction(tmpLogic, tmpLogic.getReplaceSfxIDForSkin(tmpEffect.self_sfx_id[i]));
        }

        for (int i = 0; i < tmpEffect.target_sfx_Id.Count; ++i)
        {
            WCGPlayTimerSfxMonoTask.dealAction(_m_sTarget.tarViewPos, tmpLogic.getReplaceSfxIDForSkin(tmpEffect.target_sfx_Id[i]), null);
        }

        // SKILL_T fires on every successful run. ATK_SUC also fires when the effect group is
        // marked as an attack success and the skill is the actor level's default attack.
        tmpLogic.Trigger(EWCGSkillTriggerType.SKILL_T, _m_sTarget, 0, _timeLineMS);

        //如果命中判定成功则触发对应信息
        if (_m_egGroupInfo.is_atk_suc == true && tmpLogic.ActorLevel != null && _m_srSkillRef != null && tmpLogic.ActorLevel.isDefaultAtt(_m_srSkillRef.id))
            tmpLogic.Trigger(EWCGSkillTriggerType.ATK_SUC, _m_sTarget, 0, _timeLineMS);

        // A bullet is created only for a positive bullet id.
        if (tmpEffect.bullet_id > 0)
        {
            _mgr.CreateBullet(tmpEffect.bullet_id, tmpLogic, _m_sTarget, _timeLineMS);
        }

        //技能原本的效果
        if (tmpEffect.active_effect_list.Count > 0)
        {
            // The effect lists are passed with their configured delay times to the matching
            // dealEffectList helpers.
            EffectCommand.dealEffectList(tmpLogic, _m_sTarget, tmpEffect.active_effect_list, tmpEffect.active_effect_delay_time, 0, _timeLineMS);
        }

        if(tmpEffect.active_pos_effect_list.Count > 0)
        {
            PosEffectCommand.dealEffectList(tmpLogic, _m_sTarget.tarPos, tmpEffect.active_pos_effect_list, null, tmpEffect.active_pos_effect_delay_time, 0, _timeLineMS);
        }
    }

    /**
     * 字符串化
     */
    public override string ToString()
    {
        // This text is what AddCommand writes to the debug log.
        return string.Format("主动技能  技能id:{0}; 技能信息:({1}); 释放者,sid:{2}; 目标:({3}); 序列号:{4}", _m_sSkillLevel.id, _m_egGroupInfo.ToString()
            , _m_sActorSid, _m_sTarget.ToString(), _m_lSerialize);
    }

    /**
     * 转化为字节流
     */
    public override byte[] toByteBuff()
    {
        // The target is packaged first so its length is known when sizing the buffer. The
        // allocation is two longs, two ints, an int plus the target bytes for putByteBuffer, and a
        // final long. For example, a 20-byte target gives 16 + 8 + 24 + 8 = 56 bytes.
        byte[] targetBuff = _m_sTarget.toTarInfo().makePackage();
        ALProtocolBuf buf = ALProtocolBuf.allocate(sizeof(long) * 2 + sizeof(int) * 2 + (sizeof(int) + targetBuff.Length) + sizeof(long));
        buf.putLong(_m_sActorSid);
        buf.putLong(_m_srSkillRef.id);
        buf.putInt(_m_iLevel);
        buf.putInt(_m_egGroupInfo.group_id);
        buf.putByteBuffer(targetBuff);
        buf.putLong(_m_lSerialize);
        return buf.getBuf();
    }
}
