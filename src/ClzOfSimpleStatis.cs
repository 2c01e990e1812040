/*
 * Turns a configuration string into a list of battle task progress counters, one per condition,
 * and keeps each counter's progress and completion state. readTaskList splits the string on ';',
 * reads the type name before the first ':' and passes the rest to getSimpleTask, which builds the
 * matching subclass. Game events reach the counters through each subclass's own addCount or deal
 * method, and checkIsDone then copies the comparison of current against target into the shared
 * done flag. Two subclasses read state from the task manager instead of counting events.
 * formTaskTargetInfo and toTaskTargetInfo read and write each counter's progress as a small binary
 * record so it can be restored later.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using LitJson;
using ZALSALIO;
using p010_BattleOp = ZALSALIO.p010_BattleOp;

// 征服世界 -> 任务检查器/完成统计 -> WCG专用任务检查/完成统计器

// battleTask完成条件SimpleCondition简单实现接口
public abstract class _AWCGBattleSimpleTaskStatis : _ISimpleTaskStatis
{
    /// <summary>
    /// Completion flag. It starts false and changes only through setDoneState, so each subclass
    /// decides when it flips.
    /// </summary>
    private bool _m_bIsDone;
    /// <summary>
    /// Human-readable text taken from the last field of the parameter string. It stays null when
    /// parsing stops before that field, and also for the task-ID subclass, which never sets it.
    /// </summary>
    protected string _m_sStatisDesc;
    /// <summary>
    /// Owning manager passed to every constructor. The team-value and task-ID subclasses use it to
    /// read live state when progress is checked.
    /// </summary>
    protected WCGBattleTaskMgr _m_tTaskMgr;

    public abstract EWCGBattleTaskType TaskType { get;}

    /// <summary>
    /// Recomputes IsDone from the counter's current state. _timeline is the battle time of the
    /// check; among the overrides, only the task-ID subclass uses it.
    /// </summary>
    public abstract void checkIsDone(long _timeline);

    /// <summary>
    /// Restores progress from a saved record. Every override ignores a null record or a record
    /// whose target type differs from its own TaskType.
    /// </summary>
    public abstract void formTaskTargetInfo(p010_BattleOp.ZALSALIO_010_002_Iner_TaskTarget _taskTaeget);

    /// <summary>
    /// Serialises exactly what formTaskTargetInfo reads back, so the two overrides in a subclass
    /// must agree on field type and byte width.
    /// </summary>
    public abstract byte[] toTaskTargetInfo();

    protected _AWCGBattleSimpleTaskStatis(WCGBattleTaskMgr _taskMgr)
    {
        _m_bIsDone = false;
        _m_tTaskMgr = _taskMgr;
    }

    public void setDoneState(bool _isDone)
    {
        _m_bIsDone = _isDone;
    }

    public string StatisDesc
    {
        get { return _m_sStatisDesc; }
    }
    public bool IsDone
    {
        get { return _m_bIsDone; }
    }

    /// <summary>
    /// Target and current progress for display. For most subclasses CurStep can grow past AllStep,
    /// because counting continues after the target is reached.
    /// </summary>
    public abstract long AllStep { get; }

    public abstract long CurStep { get; }

    // 根据任务类型生成对应的统计器
    public static _AWCGBattleSimpleTaskStatis getSimpleTask(EWCGBattleTaskType _conditionType, string _infoStr, WCGBattleTaskMgr _taskMgr)
    {
        // Each listed enum value maps to one subclass, which receives the text after the first
        // ':'. NONE and any value not listed return null, so callers must handle null entries.
        switch (_conditionType)
        {
            case EWCGBattleTaskType.NONE:
                return null;
            case EWCGBattleTaskType.CREATE_ACTOR:
                return new SimpleCreateActor(_infoStr, _taskMgr);
            case EWCGBattleTaskType.DISPATCH_ARMY:
                return new SimpleDisPatchArmy(_infoStr, _taskMgr);
            case EWCGBattleTaskType.GET_SKILL:
                return new SimpleGetTeamSkillTask(_infoStr, _taskMgr);
            case EWCGBattleTaskType.HERO_SKILL:
                return new SimpleReleaseHeroSkillTask(_infoStr, _taskMgr);
            case EWCGBattleTaskType.KILL_ENEMY:
                return new SimpleKillEnemyActorTask(_infoStr, _taskMgr);
            case EWCGBattleTaskType.OPERATION:
                return new SimpleDoOperationTask(_infoStr, _taskMgr);
            case EWCGBattleTaskType.PRODUCE_ARMY:
                return new SimpleProduceArmyTask(_infoStr, _taskMgr);
            case EWCGBattleTaskType.TEAM_SKILL:
                return new SimpleUseTeamSkillTask(_infoStr, _taskMgr);
            case EWCGBattleTaskType.COMPETELE_RETASK:
                return new SimpleCompeleteWithTaskIDTask(_infoStr, _taskMgr);
            case EWCGBattleTaskType.TEAM_V_RNG:
                return new SimpleTeamValueRangeTask(_infoStr, _taskMgr);
            case EWCGBattleTaskType.PRODUCE_ARMY_DONE:
                return new SimpleProduceArmyDoneTask(_infoStr, _taskMgr);
        }

        return null;
    }

    // 解析任务列表
    public static List<_AWCGBattleSimpleTaskStatis> readTaskList(string _str, WCGBattleTaskMgr _taskMgr)
    {
        // A null or empty string gives null rather than an empty list.
        if (_str == null || _str == string.Empty)
        {
            return null;
        }
        // 任务列表
        List<_AWCGBattleSimpleTaskStatis> taskList = new List<_AWCGBattleSimpleTaskStatis>();

        // Example: "HERO_SKILL:7:2:Use skill;TEAM_SKILL:-1:3:Any skill" yields two entries. A
        // trailing ';' produces an empty entry, and Enum.Parse rejects it with an exception.
        string[] taskArr = _str.Split(';');

        // 遍历每一个任务
        foreach (string strPart in taskArr)
        {
            // The limit of 2 keeps all later colons inside parts[1] for the constructor. For
            // example, "HERO_SKILL:7:2:Use skill" becomes "HERO_SKILL" and "7:2:Use skill".
            string[] parts = strPart.Split(new char[] { ':' }, 2);
            if (parts.Length < 1)
            {
                continue;
            }
            // Matches the enum name case-insensitively. An unknown name throws and aborts building
            // the whole list.
            EWCGBattleTaskType type = (EWCGBattleTaskType)Enum.Parse(typeof(EWCGBattleTaskType), parts[0], true);
            // An entry with no ':' passes null as the parameter string, and the constructors then
            // split or parse that null.
            _AWCGBattleSimpleTaskStatis simpleTaskStatis = _AWCGBattleSimpleTaskStatis.getSimpleTask(type, parts.Length >= 2 ? parts[1] : null, _taskMgr);

            // Null results are added as well, so list positions follow entry order in the string.
            taskList.Add(simpleTaskStatis);
        }

        return taskList;
    }
}

// 创造Actor的条件检查和统计
public class SimpleCreateActor : _AWCGBattleSimpleTaskStatis
{
    /// <summary>
    /// Actor to count, or -1 to count any actor.
    /// </summary>
    private long _m_lActorID;
    private int _m_iCount;
    /// <summary>
    /// Bit mask of accepted unit types from WCGResCommon.readActorUnitTypeValue. Bit n stands for
    /// unit type n, and 0 accepts every type.
    /// </summary>
    private int _m_iActorUnitTypeList;
    private int _m_iCurCount;

    public SimpleCreateActor(string _param, WCGBattleTaskMgr _taskMgr)
        : base(_taskMgr)
    {
        // The split has no limit, so a ':' inside the description cuts it off at the fourth field.
        string[] strs = _param.Split(new char[] { ':' });

        // With fewer than four fields every number stays 0. AllStep is then 0, and the first
        // checkIsDone marks the task done.
        if (strs.Length < 4)
        {
            Debug.LogError("Error Format for SimpleCreateActor -  example: " +
                "_m_lActorID:_m_iCount:actorUnitTypeList:_m_sStatisDesc....");
            return;
        }
        // Exceptions are logged and swallowed, so fields parsed before the bad one keep their
        // values.
        try
        {
            _m_lActorID = Int64.Parse(strs[0]);
            _m_iCount = Int32.Parse(strs[1]);
            _m_iActorUnitTypeList = WCGResCommon.readActorUnitTypeValue(strs[2]);
            _m_sStatisDesc = strs[3];
        }
        catch (Exception)
        {
            Debug.LogError("Error Format for SimpleCreateActor -  example: " +
                "_m_lActorID:_m_iCount:actorUnitTypeList:_m_sStatisDesc....");
        }
        _m_iCurCount = 0;
    }
    public override long AllStep
    {
        get { return _m_iCount; }
    }

    public override long CurStep
    {
        get { return _m_iCurCount; }
    }
    public override EWCGBattleTaskType TaskType { get { return EWCGBattleTaskType.CREATE_ACTOR; } }

    public override void checkIsDone(long _timeline)
    {
        setDoneState(_m_iCurCount >= _m_iCount);
    }

    /// <summary>
    /// Adds _count when the actor matches (or the task accepts any actor) and the unit type's bit
    /// is set in the mask. Example: mask 5 has bits 0 and 2. Type 2 gives 1L&lt;&lt;2 = 4, and 4
    /// &amp; 5 = 4, so it counts. Type 1 gives 2 &amp; 5 = 0, so it is skipped.
    /// </summary>
    public void addCount(long _actorID, int _count, long _timeline, EWCGActorUnitType _actorUnitType)
    {
        if (_actorID == _m_lActorID || _m_lActorID == -1)
        {
            if (_m_iActorUnitTypeList == 0
                     || (_m_iActorUnitTypeList & (1L << (int)_actorUnitType)) != 0)
            {
                _m_iCurCount += _count;
            }
        }
    }

    public override void formTaskTargetInfo(p010_BattleOp.ZALSALIO_010_002_Iner_TaskTarget _taskTaeget)
    {
        if (_taskTaeget == null || _taskTaeget.getTargetType() != (int)TaskType)
        {
            return;
        }
        PelneVia.ALProtocolBuf buf
            = new PelneVia.ALProtocolBuf(_taskTaeget.getData());
        // Restores only the count; IsDone is recomputed at the next checkIsDone.
        _m_iCurCount = buf.getInt();
    }

    public override byte[] toTaskTargetInfo()
    {
        // Four bytes hold the single int that formTaskTargetInfo reads with getInt.
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(4);
        buf.putInt(_m_iCurCount);
        return buf.getBuf();
    }
}

/// <summary>
/// Completes when a live team value reaches a target. The value is read from the task manager's
/// team on each check rather than counted from events.
/// </summary>
public class SimpleTeamValueRangeTask : _AWCGBattleSimpleTaskStatis
{
    private EWCGTeamValueType _m_eTeamValueType;
    private long _m_lTargetPorduceNum;

    public SimpleTeamValueRangeTask(string _param, WCGBattleTaskMgr _taskMgr)
        : base(_taskMgr)
    {
        // Expects type:target:description. The split has no limit, so the description ends at the
        // next ':'.
        string[] strs = _param.Split(new char[] { ':' });

        // With fewer than three fields the target stays 0 and the value type stays at the enum's
        // default.
        if (strs.Length < 3)
        {
            Debug.LogError("Error Format for SimpleResEnoughTask -  example: WCCGResourceType:_m_iCount....");
            return;
        }
        try
        {
            // Matches the value type name case-insensitively.
            _m_eTeamValueType = (EWCGTeamValueType)Enum.Parse(typeof(EWCGTeamValueType), strs[0], true);
            _m_lTargetPorduceNum = Int64.Parse(strs[1]);
            _m_sStatisDesc = strs[2];
        }
        catch (Exception)
        {
            Debug.LogError("Error Format for SimpleResEnoughTask -  example: WCCGResourceType:_m_iCount....");
            return;
        }
    }

    public override long AllStep
    {
        get
        {
            // Integer division scales the display to hundreds and truncates. For example, a target
            // of 250 gives AllStep 2.
            return _m_lTargetPorduceNum / 100;
        }
    }

    public override long CurStep
    {
        get
        {
            return _m_tTaskMgr.Team.GetValue(_m_eTeamValueType) / 100;
        }
    }

    public override EWCGBattleTaskType TaskType { get { return EWCGBattleTaskType.TEAM_V_RNG; } }

    public override void checkIsDone(long _timeline)
    {
        // Compares the unscaled values. With a target of 250 and a team value of 249, CurStep and
        // AllStep both read 2, yet the task is not done. A null manager counts as not done.
        setDoneState((_m_tTaskMgr == null ? false :
            _m_tTaskMgr.Team.GetValue(_m_eTeamValueType) >= _m_lTargetPorduceNum));
    }

    public override void formTaskTargetInfo(p010_BattleOp.ZALSALIO_010_002_Iner_TaskTarget _taskTaeget)
    {
        if (_taskTaeget == null || _taskTaeget.getTargetType() != (int)TaskType)
        {
            return;
        }
        PelneVia.ALProtocolBuf buf
            = new PelneVia.ALProtocolBuf(_taskTaeget.getData());
        // Restores the selected value type, not progress. Progress needs no storage because it is
        // read live from the team.
        _m_eTeamValueType = (EWCGTeamValueType)buf.getInt();
    }

    public override byte[] toTaskTargetInfo()
    {
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(4);
        // Writes the value type enum as a 4-byte int, matching getInt above.
        buf.putInt((int)_m_eTeamValueType);
        return buf.getBuf();
    }
}

// 生产军队的条件检查和统计
public class SimpleProduceArmyTask : _AWCGBattleSimpleTaskStatis
{
    /// <summary>
    /// Producer to count, or -1 to count any producer.
    /// </summary>
    private long _m_lProduceID;
    private long _m_lProduceNum;
    private long _m_lTargetPorduceNum;

    public SimpleProduceArmyTask(string _param, WCGBattleTaskMgr _taskMgr)
        : base(_taskMgr)
    {
        try
        {
            // The limit of 3 keeps colons inside the description. For example, "12:30:Build:fast"
            // gives producer 12, target 30 and description "Build:fast".
            string[] strs = _param.Split(new char[] { ':' }, 3);
            if (strs.Length < 3)
            {
                Debug.LogError("SimpleProduceArmyTask not set or singleConditionGroup not set!");
                // Returning here skips the reset below, but the count and target are already 0 by
                // default.
                return;
            }

            _m_lProduceID = Int64.Parse(strs[0]);
            _m_lTargetPorduceNum = Int64.Parse(strs[1]);
            _m_sStatisDesc = strs[2];
        }
        catch (Exception e)
        {
            // Parse errors go back to the caller, so readTaskList stops at this entry.
            throw e;
        }
        _m_lProduceNum = 0;
    }

    public override long AllStep
    {
        get { return _m_lTargetPorduceNum; }
    }

    public override long CurStep
    {
        get { return _m_lProduceNum; }
    }

    public override void checkIsDone(long _timeline)
    {
        setDoneState(_m_lProduceNum >= _m_lTargetPorduceNum);
    }

    public override EWCGBattleTaskType TaskType { get { return EWCGBattleTaskType.PRODUCE_ARMY; } }

    /// <summary>
    /// Adds the produced amount for a matching producer, or for any producer when the ID is -1. It
    /// keeps adding after the target is reached.
    /// </summary>
    public void addCount(long _produceID, long _produceNum, long _timeline)
    {
        if (_produceID == _m_lProduceID || _m_lProduceID == -1)
        {
            _m_lProduceNum += _produceNum;
        }
    }

    public override void formTaskTargetInfo(p010_BattleOp.ZALSALIO_010_002_Iner_TaskTarget _taskTaeget)
    {
        if (_taskTaeget == null || _taskTaeget.getTargetType() != (int)TaskType)
        {
            return;
        }
        PelneVia.ALProtocolBuf buf
            = new PelneVia.ALProtocolBuf(_taskTaeget.getData());
        // Restores only the count; IsDone is recomputed at the next checkIsDone.
        _m_lProduceNum = buf.getLong();
    }

    public override byte[] toTaskTargetInfo()
    {
        // Eight bytes hold the long that formTaskTargetInfo reads with getLong.
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(8);
        buf.putLong(_m_lProduceNum);
        return buf.getBuf();
    }
}

// 派发军队的条件检查和统计
public class SimpleDisPatchArmy : _AWCGBattleSimpleTaskStatis
{
    /// <summary>
    /// Dispatcher to count, or -1 to count any.
    /// </summary>
    private long _m_lActorID;
    private long _m_lTotalDispatchNum;
    private long _m_lTargetDispatchNum;

    public SimpleDisPatchArmy(string _param, WCGBattleTaskMgr _taskMgr)
        : base(_taskMgr)
    {
        try
        {
            string[] strs = _param.Split(new char[] { ':' }, 3);
            if (strs.Length < 3)
            {
                Debug.LogError("SimpleDisPatchArmy not set or singleConditionGroup not set!");
                return;
            }

            _m_lActorID = Int64.Parse(strs[0]);
            _m_lTargetDispatchNum = Int64.Parse(strs[1]);
            _m_sStatisDesc = strs[2];
        }
        catch (Exception e)
        {
            throw e;
        }
        _m_lTotalDispatchNum = 0;
    }

    public override long AllStep
    {
        get { return _m_lTargetDispatchNum; }
    }

    public override long CurStep
    {
        get { return _m_lTotalDispatchNum; }
    }

    public override void checkIsDone(long _timeline)
    {
        setDoneState(_m_lTotalDispatchNum >= _m_lTargetDispatchNum);
    }

    public override EWCGBattleTaskType TaskType { get { return EWCGBattleTaskType.DISPATCH_ARMY; } }

    /// <summary>
    /// Example: with a target of 10, two matching calls of 6 give 12. The next checkIsDone sets
    /// done, and CurStep 12 then exceeds AllStep 10.
    /// </summary>
    public void deal(long _dispatchID, long _produceNum, long _timeline)
    {
        if (_dispatchID == _m_lActorID || _m_lActorID == -1)
        {
            _m_lTotalDispatchNum += _produceNum;
        }
    }

    public override void formTaskTargetInfo(p010_BattleOp.ZALSALIO_010_002_Iner_TaskTarget _taskTaeget)
    {
        if (_taskTaeget == null || _taskTaeget.getTargetType() != (int)TaskType)
        {
            return;
        }
        PelneVia.ALProtocolBuf buf
            = new PelneVia.ALProtocolBuf(_taskTaeget.getData());
        // Restores only the total; IsDone is recomputed at the next checkIsDone.
        _m_lTotalDispatchNum = buf.getLong();
    }

    public override byte[] toTaskTargetInfo()
    {
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(8);
        buf.putLong(_m_lTotalDispatchNum);
        return buf.getBuf();
    }
}

// 执行操作的条件检查和统计
public class SimpleDoOperationTask : _AWCGBattleSimpleTaskStatis
{
    /// <summary>
    /// Operation to count, or -1 to count any operation. The actor field below uses -1 the same
    /// way.
    /// </summary>
    private long _m_lOperationID;
    private long _m_lActorID;
    private int _m_iTargetTimes;
    private int _m_iNowTimes;

    public SimpleDoOperationTask(string _param, WCGBattleTaskMgr _taskMgr)
        : base(_taskMgr)
    {
        try
        {
            // Expects four fields: operation:actor:times:description.
            string[] strs = _param.Split(new char[] { ':' }, 4);
            if (strs.Length < 4)
            {
                Debug.LogError("SimpleDoOperationTask not set or singleConditionGroup not set!");
                return;
            }

            _m_lOperationID = Int64.Parse(strs[0]);
            _m_lActorID = Int64.Parse(strs[1]);
            _m_iTargetTimes = Int32.Parse(strs[2]);
            _m_sStatisDesc = strs[3];
        }
        catch (Exception e)
        {
            throw e;
        }
        _m_iNowTimes = 0;
    }

    public override long AllStep
    {
        get { return _m_iTargetTimes; }
    }

    public override long CurStep
    {
        get { return _m_iNowTimes; }
    }

    public override void checkIsDone(long _timeline)
    {
        setDoneState(_m_iNowTimes >= _m_iTargetTimes);
    }

    public override EWCGBattleTaskType TaskType { get { return EWCGBattleTaskType.OPERATION; } }

    public void deal(long _operationID, long _timeline, long _actorID, EWCGOperationType _operation_type)
    {
        // Only NORMAL operations count. Counting also stops once IsDone is set, but IsDone changes
        // only in checkIsDone, so calls made before the next check still count.
        if (IsDone || _operation_type != EWCGOperationType.NORMAL)
        {
            return;
        }
        // Both filters must pass. For example, operation 3 with actor -1 counts operation 3
        // performed by any actor, once per call.
        if (_m_lOperationID == _operationID || _m_lOperationID == -1)
        {
            if (_m_lActorID == -1 || (_m_lActorID == _actorID))
            {
                _m_iNowTimes++;
            }
        }
    }

    public override void formTaskTargetInfo(p010_BattleOp.ZALSALIO_010_002_Iner_TaskTarget _taskTaeget)
    {
        if (_taskTaeget == null || _taskTaeget.getTargetType() != (int)TaskType)
        {
            return;
        }
        PelneVia.ALProtocolBuf buf
            = new PelneVia.ALProtocolBuf(_taskTaeget.getData());
        // Restored as an int to match the 4-byte record written below.
        _m_iNowTimes = buf.getInt();
    }

    public override byte[] toTaskTargetInfo()
    {
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(4);
        buf.putInt(_m_iNowTimes);
        return buf.getBuf();
    }
}

// 击杀敌人的条件检查和统计
public class SimpleKillEnemyActorTask : _AWCGBattleSimpleTaskStatis
{
    /// <summary>
    /// Enemy actor to count, or -1 to count any enemy.
    /// </summary>
    private long _m_lEnemyActorID;
    private long _m_lKillEnemyNum;
    private long _m_lTargetKillNum;
    /// <summary>
    /// Unit type bit mask, as in SimpleCreateActor; 0 accepts every type.
    /// </summary>
    private int _m_iActorUnitTypeList;

    public SimpleKillEnemyActorTask(string _param, WCGBattleTaskMgr _taskMgr)
        : base(_taskMgr)
    {
        try
        {
            string[] strs = _param.Split(new char[] { ':' }, 4);
            if (strs.Length < 4)
            {
                Debug.LogError("SimpleKillEnemyActorTask not set or singleConditionGroup not set!");
                return;
            }

            _m_lEnemyActorID = Int64.Parse(strs[0]);
            _m_lTargetKillNum = Int64.Parse(strs[1]);
            _m_iActorUnitTypeList = WCGResCommon.readActorUnitTypeValue(strs[2]);
            _m_sStatisDesc = strs[3];
        }
        catch (Exception e)
        {
            throw e;
        }
        _m_lKillEnemyNum = 0;
    }

    public override long AllStep
    {
        get { return _m_lTargetKillNum; }
    }

    public override long CurStep
    {
        get { return _m_lKillEnemyNum; }
    }

    public override void checkIsDone(long _timeline)
    {
        setDoneState(_m_lKillEnemyNum >= _m_lTargetKillNum);
    }

    public override EWCGBattleTaskType TaskType { get { return EWCGBattleTaskType.KILL_ENEMY; } }

    public void deal(long _enemyActorID, long _killNum, long _timeline, EWCGActorUnitType _actorUnitType)
    {
        // && binds tighter than ||, so a kill is rejected when the actor does not match and is not
        // the -1 wildcard, or when a non-zero mask lacks the type's bit. Example: mask 6 accepts
        // types 1 and 2. Type 0 gives 1 & 6 = 0, so it is rejected.
        if ((_m_lEnemyActorID != _enemyActorID)
            && (_m_lEnemyActorID != -1)
            || ((_m_iActorUnitTypeList != 0)
                    && ((_m_iActorUnitTypeList & (1L << (int)_actorUnitType)) == 0)))
        {
            return;
        }
        // Adds _killNum rather than one, so a single event can report several kills.
        _m_lKillEnemyNum += _killNum;
    }

    public override void formTaskTargetInfo(p010_BattleOp.ZALSALIO_010_002_Iner_TaskTarget _taskTaeget)
    {
        if (_taskTaeget == null || _taskTaeget.getTargetType() != (int)TaskType)
        {
            return;
        }
        PelneVia.ALProtocolBuf buf
            = new PelneVia.ALProtocolBuf(_taskTaeget.getData());
        _m_lKillEnemyNum = buf.getLong();
    }

    public override byte[] toTaskTargetInfo()
    {
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(8);
        buf.putLong(_m_lKillEnemyNum);
        return buf.getBuf();
    }
}

// 操作将领的条件检查和统计
public class SimpleReleaseHeroSkillTask : _AWCGBattleSimpleTaskStatis
{
    /// <summary>
    /// Hero skill to count, or -1 to count any.
    /// </summary>
    private long _m_lHeroSkillID;
    private long _m_lReleaseNum;
    private long _m_lTargetReleaseNum;

    public SimpleReleaseHeroSkillTask(string _param, WCGBattleTaskMgr _taskMgr)
        : base(_taskMgr)
    {
        try
        {
            string[] strs = _param.Split(new char[] { ':' }, 3);
            if (strs.Length < 3)
            {
                Debug.LogError("SimpleReleaseHeroSkillTask not set or singleConditionGroup not set!");
                return;
            }

            _m_lHeroSkillID = Int64.Parse(strs[0]);
            _m_lTargetReleaseNum = Int64.Parse(strs[1]);
            _m_sStatisDesc = strs[2];
        }
    	catch (Exception e)
        {
            throw e;
        }
        _m_lReleaseNum = 0;
    }

    public override long AllStep
    {
        get { return _m_lTargetReleaseNum; }
    }

    public override long CurStep
    {
        get { return _m_lReleaseNum; }
    }

    public override void checkIsDone(long _timeline)
    {
        setDoneState(_m_lReleaseNum >= _m_lTargetReleaseNum);
    }

    public override EWCGBattleTaskType TaskType { get { return EWCGBattleTaskType.HERO_SKILL; } }

    /// <summary>
    /// Counts one per call; _timeline is not read.
    /// </summary>
    public void deal(long _heroSkillID, long _timeline)
    {
        if ((_m_lHeroSkillID != _heroSkillID) && (_m_lHeroSkillID != -1))
        {
            return;
        }
        _m_lReleaseNum ++;
    }

    public override void formTaskTargetInfo(p010_BattleOp.ZALSALIO_010_002_Iner_TaskTarget _taskTaeget)
    {
        if (_taskTaeget == null || _taskTaeget.getTargetType() != (int)TaskType)
        {
            return;
        }
        PelneVia.ALProtocolBuf buf
            = new PelneVia.ALProtocolBuf(_taskTaeget.getData());
        // Restores only the count; IsDone is recomputed at the next checkIsDone.
        _m_lReleaseNum = buf.getLong();
    }

    public override byte[] toTaskTargetInfo()
    {
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(8);
        buf.putLong(_m_lReleaseNum);
        return buf.getBuf();
    }

}

// 释放团队技能的条件检查和统计
public class SimpleUseTeamSkillTask : _AWCGBattleSimpleTaskStatis
{
    /// <summary>
    /// Team skill to count, or -1 to count any.
    /// </summary>
    private long _m_lTeamSkillID;
    private long _m_lReleaseNum;
    private long _m_lTargetReleaseNum;

    public SimpleUseTeamSkillTask(string _param, WCGBattleTaskMgr _taskMgr)
        : base(_taskMgr)
    {
        try
        {
            string[] strs = _param.Split(new char[] { ':' }, 3);
            if (strs.Length < 3)
            {
                Debug.LogError("SimpleUseTeamSkillTask not set or singleConditionGroup not set!");
                return;
            }

            _m_lTeamSkillID = Int64.Parse(strs[0]);
            _m_lTargetReleaseNum = Int64.Parse(strs[1]);
            _m_sStatisDesc = strs[2];
        }
        catch (Exception e)
        {
            throw e;
        }
        _m_lReleaseNum = 0;
    }

    public override long AllStep
    {
        get { return _m_lTargetReleaseNum; }
    }

    public override long CurStep
    {
        get { return _m_lReleaseNum; }
    }

    public override void checkIsDone(long _timeline)
    {
        setDoneState(_m_lReleaseNum >= _m_lTargetReleaseNum);
    }

    public override EWCGBattleTaskType TaskType { get { return EWCGBattleTaskType.TEAM_SKILL; } }

    /// <summary>
    /// Adds the passed amount, unlike the hero-skill counter, which adds one per call.
    /// </summary>
    public void deal(long _teamSkillID, long _releaselNum, long _timeline)
    {
        if ((_m_lTeamSkillID != -1) && (_m_lTeamSkillID != _teamSkillID))
        {
            return;
        }
        _m_lReleaseNum += _releaselNum;
    }

    public override void formTaskTargetInfo(p010_BattleOp.ZALSALIO_010_002_Iner_TaskTarget _taskTaeget)
    {
        if (_taskTaeget == null || _taskTaeget.getTargetType() != (int)TaskType)
        {
            return;
        }
        PelneVia.ALProtocolBuf buf
            = new PelneVia.ALProtocolBuf(_taskTaeget.getData());
        // Restores only the count; IsDone is recomputed at the next checkIsDone.
        _m_lReleaseNum = buf.getLong();
    }

    public override byte[] toTaskTargetInfo()
    {
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(8);
        buf.putLong(_m_lReleaseNum);
        return buf.getBuf();
    }

}

// 获得团队技能的条件检查和统计
public class SimpleGetTeamSkillTask : _AWCGBattleSimpleTaskStatis
{
    /// <summary>
    /// Team skill to count, or -1 to count any.
    /// </summary>
    private long _m_lTeamSkillID;
    private long _m_lGetNum;
    private long _m_lTargetGetNum;

    public SimpleGetTeamSkillTask(string _param, WCGBattleTaskMgr _taskMgr)
        : base(_taskMgr)
    {
        try
        {
            string[] strs = _param.Split(new char[] { ':' }, 3);
            if (strs.Length < 3)
            {
                Debug.LogError("SimpleGetTeamSkillTask not set or singleConditionGroup not set!");
                return;
            }

            _m_lTeamSkillID = Int64.Parse(strs[0]);
            _m_lTargetGetNum = Int64.Parse(strs[1]);
            _m_sStatisDesc = strs[2];
        }
        catch (Exception e)
        {
            throw e;
        }
        _m_lGetNum = 0;
    }

    public override long AllStep
    {
        get { return _m_lTargetGetNum; }
    }

    public override long CurStep
    {
        get { return _m_lGetNum; }
    }

    public override void checkIsDone(long _timeline)
    {
        setDoneState(_m_lGetNum >= _m_lTargetGetNum);
    }

    public override EWCGBattleTaskType TaskType { get { return EWCGBattleTaskType.GET_SKILL; } }

    /// <summary>
    /// Same ID filter as the other skill counters. It adds _getNum for each matching call.
    /// </summary>
    public void deal(long _teamSkillID, long _getNum, long _timeline)
    {
        if ((_m_lTeamSkillID != _teamSkillID) && (_m_lTeamSkillID != -1))
        {
            return;
        }
        _m_lGetNum += _getNum;
    }

    public override void formTaskTargetInfo(p010_BattleOp.ZALSALIO_010_002_Iner_TaskTarget _taskTaeget)
    {
        if (_taskTaeget == null || _taskTaeget.getTargetType() != (int)TaskType)
        {
            return;
        }
        PelneVia.ALProtocolBuf buf
            = new PelneVia.ALProtocolBuf(_taskTaeget.getData());
        // Restores only the count; IsDone is recomputed at the next checkIsDone.
        _m_lGetNum =  buf.getLong();
    }

    public override byte[] toTaskTargetInfo()
    {
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(8);
        buf.putLong(_m_lGetNum);
        return buf.getBuf();
    }

}

// 完成特定战役任务的条件检查和统计
public class SimpleCompeleteWithTaskIDTask : _AWCGBattleSimpleTaskStatis
{
    /// <summary>
    /// ID of the other battle task whose completion this condition waits for.
    /// </summary>
    private long _m_lBattleTaskID;

    public SimpleCompeleteWithTaskIDTask(string _param, WCGBattleTaskMgr _taskMgr)
        : base(_taskMgr)
    {
        // The whole parameter string must be one integer. There is no description field, so
        // StatisDesc stays null. A null or non-numeric string makes Int64.Parse throw.
        _m_lBattleTaskID = Int64.Parse(_param);
    }

    public override long AllStep
    {
        get { return 1; }
    }

    public override long CurStep
    {
        // Mirrors IsDone, so progress reads 0/1 or 1/1.
        get { return IsDone ? 1 : 0; }
    }

    public override void checkIsDone(long _timeline)
    {
        // Asks the manager for the watched task's state at the given timeline. This only ever sets
        // true, so a later change in the watched task does not clear it.
        if (_m_tTaskMgr.getTaskStateWithID(_m_lBattleTaskID, _timeline) == EWCGBattleTaskState.COMPELETE)
        {
            setDoneState(true);
        }
    }

    public override EWCGBattleTaskType TaskType { get { return EWCGBattleTaskType.COMPETELE_RETASK; }}

    public override void formTaskTargetInfo(p010_BattleOp.ZALSALIO_010_002_Iner_TaskTarget _taskTaeget)
    {
        if (_taskTaeget == null || _taskTaeget.getTargetType() != (int)TaskType)
        {
            return;
        }
        PelneVia.ALProtocolBuf buf
            = new PelneVia.ALProtocolBuf(_taskTaeget.getData());
        // Any stored value other than 1 restores as not done. This can clear a flag that
        // checkIsDone would never clear.
        setDoneState(((buf.getShort() == 1) ? true : false));
    }

    public override byte[] toTaskTargetInfo()
    {
        // Two bytes hold the done flag as a short, 1 or 0.
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(2);
        buf.putShort((short)(IsDone ? 1 : 0));
        return buf.getBuf();
    }

}

// 生产军队的条件检查和统计 不检查是否超过任务的值
public class SimpleProduceArmyDoneTask : _AWCGBattleSimpleTaskStatis
{
    /// <summary>
    /// Producer to count, or -1 to count any producer.
    /// </summary>
    private long _m_lProduceID;
    private long _m_lProduceNum;
    private long _m_lTargetPorduceNum;

    public SimpleProduceArmyDoneTask(string _param, WCGBattleTaskMgr _taskMgr)
        : base(_taskMgr)
    {
        try
        {
            string[] strs = _param.Split(new char[] { ':' }, 3);
            if (strs.Length < 3)
            {
                Debug.LogError("SimpleManualProduceArmyTask not set or singleConditionGroup not set!");
                return;
            }

            _m_lProduceID = Int64.Parse(strs[0]);
            _m_lTargetPorduceNum = Int64.Parse(strs[1]);
            _m_sStatisDesc = strs[2];
        }
        catch (Exception e)
        {
            throw e;
        }
        _m_lProduceNum = 0;
    }

    public override long AllStep
    {
        get { return _m_lTargetPorduceNum; }
    }

    public override long CurStep
    {
        get { return _m_lProduceNum; }
    }

    public override void checkIsDone(long _timeline)
    {
        // 不需要轮询检查
    }

    public override EWCGBattleTaskType TaskType { get { return EWCGBattleTaskType.PRODUCE_ARMY_DONE; } }

    /// <summary>
    /// Updates IsDone on every matching call, because checkIsDone does nothing here. Example: with
    /// a target of 5, adding 3 and then 2 reaches 5 &gt;= 5, so the task is done after the second
    /// call.
    /// </summary>
    public void addCount(long _produceID, long _produceNum, long _timeline)
    {
        if (_produceID != _m_lProduceID && _m_lProduceID != -1)
        {
            return;
        }
        _m_lProduceNum += _produceNum;
        setDoneState(_m_lProduceNum >= _m_lTargetPorduceNum);
    }

    public override void formTaskTargetInfo(p010_BattleOp.ZALSALIO_010_002_Iner_TaskTarget _taskTaeget)
    {
        if (_taskTaeget == null || _taskTaeget.getTargetType() != (int)TaskType)
        {
            return;
        }
        PelneVia.ALProtocolBuf buf
            = new PelneVia.ALProtocolBuf(_taskTaeget.getData());
        // Restores only the count. IsDone keeps its value until the next matching addCount
        // recomputes it.
        _m_lProduceNum = buf.getLong();
    }

    public override byte[] toTaskTargetInfo()
    {
        // Eight bytes hold the long that formTaskTargetInfo reads with getLong.
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(8);
        buf.putLong(_m_lProduceNum);
        return buf.getBuf();
    }
}
