/*
 * Forwards card production events from WCGActorCardMgr to its delegates through pooled tick tasks,
 * one class for a state change and one for completion. dealAction drops calls with a null manager
 * or produce, pops a task from its singleton cache, fills it and adds it to the battle manager's
 * tick tasks. _deal later invokes onProductStateChg or onProductDone with the stored produce.
 * discard returns the task to its cache, whose hooks clear it with reset.
 */
using UnityEngine;
using UnityEngine.UI;

public class WCGProduceChgMonoTask : _AWCGBasicTickMonoTask
{
    public WCGProduceChgMonoTask()
    {
        _m_cmCardMgr = null;
        _m_pProduce = null;
    }

    public static void dealAction(WCGActorCardMgr _cardMgr, WCGActorCardMgr.CardProduce _produce)
    {
        // Stopping here on a null manager or produce means a task queued through dealAction holds
        // a non-null manager, which _deal dereferences without a check.
        if (_cardMgr == null || _produce == null)
        {
            return;
        }

        WCGProduceChgMonoTask _task = WCGSingleton<WCGProduceChgTaskCache>.instance.popItem();
        if (_task == null)
        {
            Debug.LogError("WCGProduceChgMonoTask pop Error!");
            return;
        }

        _task.setInfo(_cardMgr, _produce);
        _AWCGGStageBattle.instance.BattleMgr.addTickTask(_task);
        return;
    }
   
    public void setInfo(WCGActorCardMgr _cardMgr, WCGActorCardMgr.CardProduce _produce)
    {
        _m_cmCardMgr = _cardMgr;
        _m_pProduce = _produce;
        return;
    }

    public void reset()
    {
        _m_cmCardMgr = null;
        _m_pProduce = null;
        return;
    }

    /// <summary>
    /// The delegate is read when the task runs, not when it was queued, so a handler attached or
    /// removed in between decides what gets called.
    /// </summary>
    protected override void _deal()
    {
        if(_m_cmCardMgr.onProductStateChg != null)
        {
            _m_cmCardMgr.onProductStateChg(_m_pProduce);
        }
        return;
    }

    public override void discard()
    {
        WCGSingleton<WCGProduceChgTaskCache>.instance.pushBackCacheItem(this);
        return;
    }

    private WCGActorCardMgr _m_cmCardMgr;
    private WCGActorCardMgr.CardProduce _m_pProduce;
}

public class WCGProduceDoneMonoTask : _AWCGBasicTickMonoTask
{
    public WCGProduceDoneMonoTask()
    {
        _m_cmCardMgr = null;
        _m_pProduce = null;
    }

    public static void dealAction(WCGActorCardMgr _cardMgr, WCGActorCardMgr.CardProduce _produce)
    {
        // Same null guard as the change task, for the same reason.
        if (_cardMgr == null || _produce == null)
        {
            return;
        }

        WCGProduceDoneMonoTask _task = WCGSingleton<WCGProduceDoneTaskCache>.instance.popItem();
        if (_task == null)
        {
            Debug.LogError("WCGProduceDoneMonoTask pop Error!");
            return;
        }

        _task.setInfo(_cardMgr, _produce);
        _AWCGGStageBattle.instance.BattleMgr.addTickTask(_task);
        return;
    }

    public void setInfo(WCGActorCardMgr _cardMgr, WCGActorCardMgr.CardProduce _produce)
    {
        _m_cmCardMgr = _cardMgr;
        _m_pProduce = _produce;
        return;
    }

    public void reset()
    {
        _m_cmCardMgr = null;
        _m_pProduce = null;
        return;
    }

    /// <summary>
    /// Same as the change task, but invokes onProductDone with the stored produce.
    /// </summary>
    protected override void _deal()
    {
        if (_m_cmCardMgr.onProductDone != null)
        {
            _m_cmCardMgr.onProductDone(_m_pProduce);
        }
        return;
    }

    public override void discard()
    {
        WCGSingleton<WCGProduceDoneTaskCache>.instance.pushBackCacheItem(this);
        return;

    }

    private WCGActorCardMgr _m_cmCardMgr;
    private WCGActorCardMgr.CardProduce _m_pProduce;
}


/// <summary>
/// Passes 2 and 8 to the base, smaller than the numbers used by the audio task caches.
/// </summary>
public class WCGProduceChgTaskCache : GarvaFen._AALUnsafeCacheController<WCGProduceChgMonoTask, WCGProduceChgMonoTask>
{
    public WCGProduceChgTaskCache() : base(2, 8) { init(new WCGProduceChgMonoTask()); }
    protected override WCGProduceChgMonoTask _createItem(WCGProduceChgMonoTask _template) { return new WCGProduceChgMonoTask(); }
    protected override string _warningTxt { get { return "WCGProduceChgMonoTask"; } }

    protected override void _discardItem(WCGProduceChgMonoTask _item) { _item.reset(); }
    protected override void _onInit(WCGProduceChgMonoTask _template) { }
    protected override void _resetItem(WCGProduceChgMonoTask _item) { _item.reset(); }
}


/// <summary>
/// Pool for completion tasks, cleared with reset on discard and reset like the change task pool.
/// </summary>
public class WCGProduceDoneTaskCache : GarvaFen._AALUnsafeCacheController<WCGProduceDoneMonoTask, WCGProduceDoneMonoTask>
{
    public WCGProduceDoneTaskCache() : base(2, 8) { init(new WCGProduceDoneMonoTask()); }
    protected override WCGProduceDoneMonoTask _createItem(WCGProduceDoneMonoTask _template) { return new WCGProduceDoneMonoTask(); }
    protected override string _warningTxt { get { return "WCGProduceDoneMonoTask"; } }

    protected override void _discardItem(WCGProduceDoneMonoTask _item) { _item.reset(); }
    protected override void _onInit(WCGProduceDoneMonoTask _template) { }
    protected override void _resetItem(WCGProduceDoneMonoTask _item) { _item.reset(); }
}
