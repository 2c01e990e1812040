/*
 * Delivers a hero state change to a hero manager's onHeroStateChg callback through the battle
 * manager's tick queue, not at the moment of change. dealAction pops a pooled task, captures the
 * manager, the previous state and the hero info, and queues the task. _deal invokes the callback
 * with those captured values. discard returns the task to WCGHeroStateChgTaskCache, whose hooks
 * null the references and set the state back to NONE.
 */
using System;
using UnityEngine;

using GarvaFen;
using LitJson;

/// <summary>
/// 英雄状态变化 TICK任务
/// </summary>
public class WCGOnHeroStateChgMonoTask : _AWCGBasicTickMonoTask
{
    private WCGActorHeroMgr _m_hmHeroMgr;
    /// <summary>
    /// The state before the change; NONE marks an unused task.
    /// </summary>
    private EWCGHeroState _m_eLstState;
    private WCGActorHeroMgr.WCGActorHeroInfo _m_hiHeroInfo;

    public WCGOnHeroStateChgMonoTask()
    {
        _m_hmHeroMgr = null;
        _m_eLstState = EWCGHeroState.NONE;
        _m_hiHeroInfo = null;
    }

    /// <summary>
    /// The hero info is stored by reference. The callback therefore sees its fields as they are
    /// when the task is dealt, which can differ from their values at this call.
    /// </summary>
    public static void dealAction(WCGActorHeroMgr _heroMgr, EWCGHeroState _lstState, WCGActorHeroMgr.WCGActorHeroInfo _heroInfo)
    {
        WCGOnHeroStateChgMonoTask actor = WCGSingleton<WCGHeroStateChgTaskCache>.instance.popItem();
        if (null == actor)
        {
            Debug.LogError("WCGOnHeroStateChgMonoTask pop Error!");
            return;
        }
		
        actor.setInfo(_heroMgr, _lstState, _heroInfo);

        _AWCGGStageBattle.instance.BattleMgr.addTickTask(actor);
    }

	public void setInfo(WCGActorHeroMgr _heroMgr, EWCGHeroState _lstState, WCGActorHeroMgr.WCGActorHeroInfo _heroInfo) 
	{
        _m_hmHeroMgr = _heroMgr;
        _m_eLstState = _lstState;
        _m_hiHeroInfo = _heroInfo;
	}

	public void reset() 
	{
        _m_hmHeroMgr = null;
        _m_eLstState = EWCGHeroState.NONE;
        _m_hiHeroInfo = null;
	}
	
    protected override void _deal()
    {
        // Only the callback is null-checked. _m_hmHeroMgr must be non-null here, or this access
        // throws.
        if (null != _m_hmHeroMgr.onHeroStateChg)
        {
            _m_hmHeroMgr.onHeroStateChg(_m_eLstState, _m_hiHeroInfo);
        }
    }

    public override void discard()
    {
        WCGSingleton<WCGHeroStateChgTaskCache>.instance.pushBackCacheItem(this);
    }
}

/// <summary>
/// TICK任务 缓冲器
/// </summary>
public class WCGHeroStateChgTaskCache : _AALUnsafeCacheController<WCGOnHeroStateChgMonoTask, WCGOnHeroStateChgMonoTask>
{
    public WCGHeroStateChgTaskCache()
        : base(2, 4)
    {
        init(new WCGOnHeroStateChgMonoTask());
    }
	
    protected override WCGOnHeroStateChgMonoTask _createItem(WCGOnHeroStateChgMonoTask _template)
    {
        return new WCGOnHeroStateChgMonoTask();
    }

    protected override String _warningTxt
    {
        get { return "WCGOnHeroStateChgMonoTask"; }
    }
	
    protected override void _discardItem(WCGOnHeroStateChgMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGOnHeroStateChgMonoTask _template)
    {
    }

    /// <summary>
    /// Reset clears all three captured values, so a reused task cannot call back into a previous
    /// manager.
    /// </summary>
    protected override void _resetItem(WCGOnHeroStateChgMonoTask _item)
    {
        _item.reset();
    }
}
