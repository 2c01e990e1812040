/*
 * Queues map visibility changes for one grid cell through pooled tasks on the battle manager's
 * tick queue. There are four kinds: entering or leaving the see region, and entering or leaving
 * the half-see region. A caller invokes a task class's static dealAction with x and y. That method
 * pops a task from the class's singleton cache, stores the coordinates with setInfo, and queues it
 * with addTickTask. When the task's _deal runs, it forwards the stored coordinates to the matching
 * Map method. discard then pushes the task back into the same cache, whose hooks zero it for
 * reuse.
 */
using System;
using UnityEngine;

using GarvaFen;

using LitJson;



//================================================================
//  WCGEnterHalfSeePointMonoTask
//
/// <summary>
/// [TICK逻辑模块] 进入半视野区域 任务（使用了缓存）
/// </summary>
public class WCGEnterHalfSeePointMonoTask : _AWCGBasicTickMonoTask
{
    /// <summary>
    /// Grid coordinates captured by setInfo and read only by _deal. Both are zero whenever the task
    /// sits unused in its cache.
    /// </summary>
    private int _m_iX = 0;
    private int _m_iY = 0;
	
    public WCGEnterHalfSeePointMonoTask()
    {
        _m_iX = 0;
        _m_iY = 0;
    }

    /// <summary>
    /// The map change does not happen here; it happens when the queued task is dealt. For example,
    /// (3, 5) pops a task, stores 3 and 5, and queues it, so the later _deal calls
    /// enterHalfSeePoint(3, 5, false).
    /// </summary>
    public static void dealAction(int _x, int _y)
    {
        WCGEnterHalfSeePointMonoTask actor = WCGSingleton<WCGEnterHalfSeePointTaskCache>.instance.popItem();
        // A null pop is logged and the request is dropped, so no map change is queued for this
        // cell.
        if (null == actor)
        {
            Debug.LogError("WCGEnterHalfSeePointMonoTask pop Error!");
            return;
        }
		
        // The coordinates must be stored before addTickTask, so the task is complete by the time
        // the battle manager can deal it.
        actor.setInfo(_x, _y);

        _AWCGGStageBattle.instance.BattleMgr.addTickTask(actor);
    }

	public void setInfo(int _x, int _y) 
	{
		_m_iX = _x;
		_m_iY = _y;
	}

	/// <summary>
	/// Restores the constructor's state. Both cache hooks call it, so a reused task never carries
	/// the previous cell.
	/// </summary>
	public void reset() 
	{
		_m_iX = 0;
		_m_iY = 0;
	}
	
    protected override void _deal()
    {
        // Reaches Map through the stage singleton at deal time, not at queue time. The third
        // argument is always false from this task.
        _AWCGGStageBattle.instance.BattleMgr.Map.enterHalfSeePoint(_m_iX, _m_iY, false);
    }

    /// <summary>
    /// Hands the task back to the cache dealAction popped it from. After this the cache owns the
    /// object and may hand it out again with other coordinates, so the caller must not keep using
    /// it.
    /// </summary>
    public override void discard()
    {
        WCGSingleton<WCGEnterHalfSeePointTaskCache>.instance.pushBackCacheItem(this);
    }
}

//================================================================
//  WCGEnterSeePointMonoTask
//
/// <summary>
/// [TICK逻辑模块] 进入视野区域 任务（使用了缓存）
/// </summary>
public class WCGEnterSeePointMonoTask : _AWCGBasicTickMonoTask
{
    private int _m_iX = 0;
    private int _m_iY = 0;
	
    public WCGEnterSeePointMonoTask()
    {
        _m_iX = 0;
        _m_iY = 0;
    }

    /// <summary>
    /// Same pop, fill and queue sequence as the half-see variant, but it draws from
    /// WCGEnterSeePointTaskCache.
    /// </summary>
    public static void dealAction(int _x, int _y)
    {
        WCGEnterSeePointMonoTask actor = WCGSingleton<WCGEnterSeePointTaskCache>.instance.popItem();
        if (null == actor)
        {
            Debug.LogError("WCGEnterSeePointMonoTask pop Error!");
            return;
        }
		
        actor.setInfo(_x, _y);

        _AWCGGStageBattle.instance.BattleMgr.addTickTask(actor);
    }

	public void setInfo(int _x, int _y) 
	{
		_m_iX = _x;
		_m_iY = _y;
	}

	public void reset() 
	{
		_m_iX = 0;
		_m_iY = 0;
	}
	
    protected override void _deal()
    {
        // Full-visibility counterpart of the half-see entry, again passing false as the third
        // argument.
        _AWCGGStageBattle.instance.BattleMgr.Map.enterSeePoint(_m_iX, _m_iY, false);
    }

    public override void discard()
    {
        WCGSingleton<WCGEnterSeePointTaskCache>.instance.pushBackCacheItem(this);
    }
}

//================================================================
//  WCGOutHalfSeePointMonoTask
//
/// <summary>
/// [TICK逻辑模块] 离开半视野区域 任务（使用了缓存）
/// </summary>
public class WCGOutHalfSeePointMonoTask : _AWCGBasicTickMonoTask
{
    private int _m_iX = 0;
    private int _m_iY = 0;
	
    public WCGOutHalfSeePointMonoTask()
    {
        _m_iX = 0;
        _m_iY = 0;
    }

    /// <summary>
    /// Each call becomes its own pooled task, so repeated calls for one cell queue repeated map
    /// calls rather than being merged.
    /// </summary>
    public static void dealAction(int _x, int _y)
    {
        WCGOutHalfSeePointMonoTask actor = WCGSingleton<WCGOutHalfSeePointTaskCache>.instance.popItem();
        if (null == actor)
        {
            Debug.LogError("WCGOutHalfSeePointMonoTask pop Error!");
            return;
        }
		
        actor.setInfo(_x, _y);

        _AWCGGStageBattle.instance.BattleMgr.addTickTask(actor);
    }

	public void setInfo(int _x, int _y) 
	{
		_m_iX = _x;
		_m_iY = _y;
	}

	public void reset() 
	{
		_m_iX = 0;
		_m_iY = 0;
	}
	
    protected override void _deal()
    {
        // Leaves the half-see region for the stored cell, with the same false flag as the enter
        // tasks.
        _AWCGGStageBattle.instance.BattleMgr.Map.outHalfSeePoint(_m_iX, _m_iY, false);
    }

    public override void discard()
    {
        WCGSingleton<WCGOutHalfSeePointTaskCache>.instance.pushBackCacheItem(this);
    }
}

//================================================================
//  WCGOutSeePointMonoTask
//
/// <summary>
/// [TICK逻辑模块] 离开视野区域 任务（使用了缓存）
/// </summary>
public class WCGOutSeePointMonoTask : _AWCGBasicTickMonoTask
{
    private int _m_iX = 0;
    private int _m_iY = 0;
	
    public WCGOutSeePointMonoTask()
    {
        _m_iX = 0;
        _m_iY = 0;
    }

    /// <summary>
    /// Leave-see counterpart; a null pop drops the request after logging, as in the other three
    /// classes.
    /// </summary>
    public static void dealAction(int _x, int _y)
    {
        WCGOutSeePointMonoTask actor = WCGSingleton<WCGOutSeePointTaskCache>.instance.popItem();
        if (null == actor)
        {
            Debug.LogError("WCGOutSeePointMonoTask pop Error!");
            return;
        }
		
        actor.setInfo(_x, _y);

        _AWCGGStageBattle.instance.BattleMgr.addTickTask(actor);
    }

	public void setInfo(int _x, int _y) 
	{
		_m_iX = _x;
		_m_iY = _y;
	}

	public void reset() 
	{
		_m_iX = 0;
		_m_iY = 0;
	}
	
    protected override void _deal()
    {
        // Uses the coordinates stored by setInfo, which are zero only if the task was dealt
        // without being filled.
        _AWCGGStageBattle.instance.BattleMgr.Map.outSeePoint(_m_iX, _m_iY, false);
    }

    public override void discard()
    {
        WCGSingleton<WCGOutSeePointTaskCache>.instance.pushBackCacheItem(this);
    }
}

// -----------------------------------------------------------------
// -----------------------------------------------------------------
// 任务缓存器
// -----------------------------------------------------------------
// -----------------------------------------------------------------

//================================================================
//  WCGEnterHalfSeePointTaskCache
//
/// <summary>
/// [Tick逻辑缓存] 进入半视野区域任务
/// </summary>
public class WCGEnterHalfSeePointTaskCache : _AALUnsafeCacheController<WCGEnterHalfSeePointMonoTask, WCGEnterHalfSeePointMonoTask>
{
    /// <summary>
    /// Builds the pool for enter-half-see tasks. The arguments 16 and 64 are passed to the base
    /// unchanged, and init receives a fresh task as its template.
    /// </summary>
    public WCGEnterHalfSeePointTaskCache()
        : base(16, 64)
    {
        init(new WCGEnterHalfSeePointMonoTask());
    }
	
	/// <summary>
	/// Ignores the template and builds a bare task, whose constructor already zeroes the
	/// coordinates.
	/// </summary>
	protected override WCGEnterHalfSeePointMonoTask _createItem(WCGEnterHalfSeePointMonoTask _template)
	{
		return new WCGEnterHalfSeePointMonoTask();
	}

    /// <summary>
    /// Returns the task class name, not the cache class name.
    /// </summary>
    protected override String _warningTxt
    {
        get { return "WCGEnterHalfSeePointMonoTask"; }
    }
	
    /// <summary>
    /// The discard and reset hooks both call reset, so a task is zeroed whichever one the base
    /// cache invokes.
    /// </summary>
    protected override void _discardItem(WCGEnterHalfSeePointMonoTask _item)
    {
        _item.reset();
    }

    /// <summary>
    /// Nothing to prepare, because items are not copied from the template.
    /// </summary>
    protected override void _onInit(WCGEnterHalfSeePointMonoTask _template)
    {
    }

    protected override void _resetItem(WCGEnterHalfSeePointMonoTask _item)
    {
        _item.reset();
    }
}

//================================================================
//  WCGEnterSeePointTaskCache
//
/// <summary>
/// [Tick逻辑缓存] 进入视野区域任务
/// </summary>
public class WCGEnterSeePointTaskCache : _AALUnsafeCacheController<WCGEnterSeePointMonoTask, WCGEnterSeePointMonoTask>
{
    /// <summary>
    /// Same setup as the half-see cache, with the same base arguments, for enter-see tasks.
    /// </summary>
    public WCGEnterSeePointTaskCache()
        : base(16, 64)
    {
        init(new WCGEnterSeePointMonoTask());
    }
	
	protected override WCGEnterSeePointMonoTask _createItem(WCGEnterSeePointMonoTask _template)
	{
		return new WCGEnterSeePointMonoTask();
	}

    protected override String _warningTxt
    {
        get { return "WCGEnterSeePointMonoTask"; }
    }
	
    protected override void _discardItem(WCGEnterSeePointMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGEnterSeePointMonoTask _template)
    {
    }

    protected override void _resetItem(WCGEnterSeePointMonoTask _item)
    {
        _item.reset();
    }
}

//================================================================
//  WCGOutHalfSeePointTaskCache
//
/// <summary>
/// [Tick逻辑缓存] 离开半视野区域任务
/// </summary>
public class WCGOutHalfSeePointTaskCache : _AALUnsafeCacheController<WCGOutHalfSeePointMonoTask, WCGOutHalfSeePointMonoTask>
{
    /// <summary>
    /// Pool for leave-half-see tasks; items are built and zeroed exactly as in the enter caches.
    /// </summary>
    public WCGOutHalfSeePointTaskCache()
        : base(16, 64)
    {
        init(new WCGOutHalfSeePointMonoTask());
    }
	
	protected override WCGOutHalfSeePointMonoTask _createItem(WCGOutHalfSeePointMonoTask _template)
	{
		return new WCGOutHalfSeePointMonoTask();
	}

    protected override String _warningTxt
    {
        get { return "WCGOutHalfSeePointMonoTask"; }
    }
	
    protected override void _discardItem(WCGOutHalfSeePointMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGOutHalfSeePointMonoTask _template)
    {
    }

    protected override void _resetItem(WCGOutHalfSeePointMonoTask _item)
    {
        _item.reset();
    }
}

//================================================================
//  WCGOutSeePointTaskCache
//
/// <summary>
/// [Tick逻辑缓存] 离开视野区域任务
/// </summary>
public class WCGOutSeePointTaskCache : _AALUnsafeCacheController<WCGOutSeePointMonoTask, WCGOutSeePointMonoTask>
{
    /// <summary>
    /// Pool for leave-see tasks; both hooks reset the coordinates to zero.
    /// </summary>
    public WCGOutSeePointTaskCache()
        : base(16, 64)
    {
        init(new WCGOutSeePointMonoTask());
    }
	
	protected override WCGOutSeePointMonoTask _createItem(WCGOutSeePointMonoTask _template)
	{
		return new WCGOutSeePointMonoTask();
	}

    protected override String _warningTxt
    {
        get { return "WCGOutSeePointMonoTask"; }
    }
	
    protected override void _discardItem(WCGOutSeePointMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGOutSeePointMonoTask _template)
    {
    }

    protected override void _resetItem(WCGOutSeePointMonoTask _item)
    {
        _item.reset();
    }
}
