/*
 * Reports an actor's cancelled or completed operation to the stage through pooled tick tasks
 * instead of calling the stage directly. Each dealAction pops a task from its own cache, stores
 * the actor and operation, and queues the task with addTickTask. When dealt, the cancel task calls
 * onActorOperationCancel. The complete task calls onActorOperationComplete on the stage and then
 * on the actor's team DataAnalysisMgr. discard returns each task to the cache it came from.
 */
using UnityEngine;

using GarvaFen;

using LitJson;

//================================================================
//  WCGStageActorOperationCancelMonoTask
//
/// <summary>
/// [TICK逻辑模块] 角色取消操作 任务（使用了缓存）
/// </summary>
public class WCGStageActorOperationCancelMonoTask : _AWCGBasicTickMonoTask
{
    /// <summary>
    /// Actor and operation are stored by reference and read only in _deal; reset nulls them.
    /// </summary>
    private WCGActorLogic       _m_aActor = null;
    private WCGActorOperation   _m_opOperation = null;

    public WCGStageActorOperationCancelMonoTask()
    {
        _m_aActor = null;
        _m_opOperation = null;
    }

    /// <summary>
    /// If the pop fails, the error is logged and the cancel is not queued, so the stage never hears
    /// of it.
    /// </summary>
    public static void dealAction(WCGActorLogic _caster, WCGActorOperation _operation)
    {
        WCGStageActorOperationCancelMonoTask actor = WCGSingleton<WCGStageActorOperationCancelTaskCache>.instance.popItem();
        if (null == actor)
        {
            Debug.LogError("WCGStageOperationCompleteMonoTask pop Error!");
            return;
        }

        actor.setInfo(_caster, _operation);

        _AWCGGStageBattle.instance.BattleMgr.addTickTask(actor);
    }

    public void setInfo(WCGActorLogic _caster, WCGActorOperation _operation)
    {
        _m_aActor = _caster;
        _m_opOperation = _operation;
    }

    public void reset()
    {
        _m_aActor = null;
        _m_opOperation = null;
    }

    /// <summary>
    /// The stage receives the stored pair when the task is dealt, not when dealAction was called.
    /// </summary>
    protected override void _deal()
    {
        _AWCGGStageBattle.instance.onActorOperationCancel(_m_aActor, _m_opOperation);
    }

    public override void discard()
    {
        WCGSingleton<WCGStageActorOperationCancelTaskCache>.instance.pushBackCacheItem(this);
    }
}

//================================================================
//  WCGStageOperationCompleteMonoTask
//
/// <summary>
/// [TICK逻辑模块] 角色完成操作 任务（使用了缓存）
/// </summary>
public class WCGStageOperationCompleteMonoTask : _AWCGBasicTickMonoTask
{
    private WCGActorLogic       _m_aActor = null;
    private WCGActorOperation   _m_opOperation = null;

    public WCGStageOperationCompleteMonoTask()
    {
        _m_aActor = null;
        _m_opOperation = null;
    }

    /// <summary>
    /// Same pop, fill and queue sequence as the cancel task, but it draws from
    /// WCGStageOperationCompleteTaskCache.
    /// </summary>
    public static void dealAction(WCGActorLogic _caster, WCGActorOperation _operation)
    {
        WCGStageOperationCompleteMonoTask actor = WCGSingleton<WCGStageOperationCompleteTaskCache>.instance.popItem();
        if (null == actor)
        {
            Debug.LogError("WCGStageOperationCompleteMonoTask pop Error!");
            return;
        }

        actor.setInfo(_caster, _operation);

        _AWCGGStageBattle.instance.BattleMgr.addTickTask(actor);
    }

    public void setInfo(WCGActorLogic _caster, WCGActorOperation _operation)
    {
        _m_aActor = _caster;
        _m_opOperation = _operation;
    }

    public void reset()
    {
        _m_aActor = null;
        _m_opOperation = null;
    }

    /// <summary>
    /// The stage is notified before the team's analysis manager. _m_aActor must be non-null and
    /// have a BelongTeam, because the second call dereferences it.
    /// </summary>
    protected override void _deal()
    {
        _AWCGGStageBattle.instance.onActorOperationComplete(_m_aActor, _m_opOperation);

        _m_aActor.BelongTeam.DataAnalysisMgr.onActorOperationComplete(_m_aActor, _m_opOperation);
    }

    public override void discard()
    {
        WCGSingleton<WCGStageOperationCompleteTaskCache>.instance.pushBackCacheItem(this);
    }
}
