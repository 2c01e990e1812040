/*
 * Defers audio playback and stopping to the battle manager's tick tasks, using pooled task
 * objects. Each task class has a static dealAction that pops a task from its singleton cache,
 * stores the arguments with setInfo and hands the task to
 * _AWCGGStageBattle.instance.BattleMgr.addTickTask. Later, _deal forwards the stored arguments to
 * WCGPlayAudioMgr, and discard pushes the task back into the same cache it came from. The cache
 * classes call reset on their item in both hooks; for the three task classes here, reset nulls the
 * stored references. A task must be filled by setInfo before _deal runs, because the constructor
 * and reset leave only empty values.
 */
using UnityEngine;
using System.Collections.Generic;

public class WCGPlayOneAudioMonoTask : _AWCGBasicTickMonoTask
{
   /// <summary>
   /// Starts with the same empty values reset gives: id 0, no parent and the origin as position.
   /// </summary>
   public WCGPlayOneAudioMonoTask()
    {
        _m_lResId = 0;
        _m_tParent = null;
        _m_vPos = Vector3.zero;
    }

    /// <summary>
    /// Static entry point that takes a pooled task instead of allocating one, fills it and queues
    /// it; nothing plays until _deal runs.
    /// </summary>
    public static void dealAction(long _resId, Transform _parent, Vector3 _vec)
    {
        WCGPlayOneAudioMonoTask _task = WCGSingleton<WCGPlayOneAudioTaskCache>.instance.popItem();
        // An empty result from popItem is logged and the call ends without queuing anything.
        if (_task == null)
        {
            Debug.LogError("WCGPlayActorAudioMonoTask pop Error!");
            return;
        }

        _task.setInfo(_resId, _parent, _vec);
        // Assumes a current battle stage with a BattleMgr; the stop task below is the only one in
        // this file that checks for them first.
        _AWCGGStageBattle.instance.BattleMgr.addTickTask(_task);
        return;
    }

    public void setInfo(long _resId, Transform _parent, Vector3 _vec)
    {
        _m_lResId = _resId;
        _m_tParent = _parent;
        _m_vPos = _vec;
        return;
    }

    public void reset()
    {
        _m_lResId = 0;
        _m_tParent = null;
        _m_vPos = Vector3.zero;
        return;
    }

    /// <summary>
    /// Plays a one-shot clip by resource id, using the stored parent transform and position.
    /// </summary>
    protected override void _deal()
    {
        WCGPlayAudioMgr.instance.playOneShotClip(_m_lResId, _m_tParent, _m_vPos);
        return;
    }

    /// <summary>
    /// Returns this task to the cache it was popped from; that cache's hooks call reset on it.
    /// </summary>
    public override void discard()
    {
        WCGSingleton<WCGPlayOneAudioTaskCache>.instance.pushBackCacheItem(this);
        return;
    }

    /// <summary>
    /// State carried from setInfo to _deal: the audio resource id, an optional parent transform and
    /// a position.
    /// </summary>
    private long _m_lResId;
    private Transform _m_tParent;
    private Vector3 _m_vPos;
}

/// <summary>
/// Variant that takes a list of resource ids plus an optional skin property reference and passes
/// all of them to the matching playOneShotClip overload.
/// </summary>
public class WCGPlayOneAudioRandomMonoTask : _AWCGBasicTickMonoTask
{
    public WCGPlayOneAudioRandomMonoTask()
    {
        _m_lResId = null;
        _m_tParent = null;
        _m_vPos = Vector3.zero;
        _m_iSkinPropertyInfo = null;
    }

    /// <summary>
    /// _skinPropertyRef defaults to null, which is stored and passed through to playOneShotClip
    /// unchanged.
    /// </summary>
    public static void dealAction(List<long> _resId, Transform _parent, Vector3 _vec, WCGSkinPropertyRefObj _skinPropertyRef = null)
    {
        WCGPlayOneAudioRandomMonoTask _task = WCGSingleton<WCGPlayOneAudioRandomTaskCache>.instance.popItem();
        if (_task == null)
        {
            Debug.LogError("WCGPlayActorAudioRandomMonoTask pop Error!");
            return;
        }

        _task.setInfo(_resId, _parent, _vec, _skinPropertyRef);
        _AWCGGStageBattle.instance.BattleMgr.addTickTask(_task);
        return;
    }

    /// <summary>
    /// Keeps the caller's list object rather than a copy, so any changes made to that list before
    /// _deal runs are what _deal sees.
    /// </summary>
    public void setInfo(List<long> _resId, Transform _parent, Vector3 _vec, WCGSkinPropertyRefObj _skinPropertyRef)
    {
        _m_lResId = _resId;
        _m_tParent = _parent;
        _m_vPos = _vec;
        _m_iSkinPropertyInfo = _skinPropertyRef;
        return;
    }

    public void reset()
    {
        _m_lResId = null;
        _m_tParent = null;
        _m_vPos = Vector3.zero;
        _m_iSkinPropertyInfo = null;
        return;
    }

    /// <summary>
    /// Hands the whole id list and the skin reference to the audio manager in one call.
    /// </summary>
    protected override void _deal()
    {
        WCGPlayAudioMgr.instance.playOneShotClip(_m_lResId, _m_tParent, _m_vPos, _m_iSkinPropertyInfo);
        return;
    }

    public override void discard()
    {
        WCGSingleton<WCGPlayOneAudioRandomTaskCache>.instance.pushBackCacheItem(this);
        return;
    }

    private List<long> _m_lResId;
    private Transform _m_tParent;
    private Vector3 _m_vPos;
    private WCGSkinPropertyRefObj _m_iSkinPropertyInfo;
}

/// <summary>
/// Queues a request to stop every audio id in a list.
/// </summary>
public class WCGStopAudioMonoTask : _AWCGBasicTickMonoTask
{
   public WCGStopAudioMonoTask()
    {
        _m_lResIdList = null;
    }

    public static void dealAction(List<long> _resIdList)
    {
        WCGStopAudioMonoTask _task = WCGSingleton<WCGStopAudioTaskCache>.instance.popItem();
        if(_task == null)
        {
            Debug.LogError("WCGPlayAudioMonoTask pop Error!");
            return;
        }

        _task.setInfo(_resIdList);
        // The task is queued only when a battle stage and its BattleMgr both exist; otherwise the
        // filled task is not added to any tick list.
        if (_AWCGGStageBattle.instance != null && _AWCGGStageBattle.instance.BattleMgr != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.addTickTask(_task);           
        }
        return;
    }

    public void setInfo(List<long> _resIdList)
    {
        _m_lResIdList = _resIdList;
        return;
    }

    public void reset()
    {
        _m_lResIdList = null;
        return;
    }

    /// <summary>
    /// Passes the stored list to stopAudioWithAudioID in one call, so the list must still be intact
    /// when the task runs.
    /// </summary>
    protected override void _deal()
    {       
        WCGPlayAudioMgr.instance.stopAudioWithAudioID(_m_lResIdList);
        return;
    }

    public override void discard()
    {
        WCGSingleton<WCGStopAudioTaskCache>.instance.pushBackCacheItem(this);
        return;
    }

    private List<long> _m_lResIdList;
}

/// <summary>
/// Every cache in this file passes 8 and 32 to the base; the four Battle caches hold task types
/// defined elsewhere and call their reset in both hooks.
/// </summary>
public class WCGBattlePlayAudioTaskCache : GarvaFen._AALUnsafeThreadCacheController<WCGBattlePlayAudioMonoTask, WCGBattlePlayAudioMonoTask>
{
    public WCGBattlePlayAudioTaskCache() : base(8, 32) { init(new WCGBattlePlayAudioMonoTask()); }
    protected override WCGBattlePlayAudioMonoTask _createItem(WCGBattlePlayAudioMonoTask _template) { return new WCGBattlePlayAudioMonoTask(); }
    protected override string _warningTxt { get { return "WCGBattlePlayAudioMonoTask"; } }

    protected override void _discardItem(WCGBattlePlayAudioMonoTask _item) { _item.reset(); }
    protected override void _onInit(WCGBattlePlayAudioMonoTask _template) { }
    protected override void _resetItem(WCGBattlePlayAudioMonoTask _item) { _item.reset(); }
}

public class WCGBattlePlayOneAudioRandomTaskCache : GarvaFen._AALUnsafeThreadCacheController<WCGBattlePlayOneAudioRandomMonoTask, WCGBattlePlayOneAudioRandomMonoTask>
{
    public WCGBattlePlayOneAudioRandomTaskCache() : base(8, 32) { init(new WCGBattlePlayOneAudioRandomMonoTask()); }
    protected override WCGBattlePlayOneAudioRandomMonoTask _createItem(WCGBattlePlayOneAudioRandomMonoTask _template) { return new WCGBattlePlayOneAudioRandomMonoTask(); }
    protected override string _warningTxt { get { return "WCGBattlePlayOneAudioRandomMonoTask"; } }

    protected override void _discardItem(WCGBattlePlayOneAudioRandomMonoTask _item) { _item.reset(); }
    protected override void _onInit(WCGBattlePlayOneAudioRandomMonoTask _template) { }
    protected override void _resetItem(WCGBattlePlayOneAudioRandomMonoTask _item) { _item.reset(); }
}


public class WCGBattlePlayOneAudioTaskCache : GarvaFen._AALUnsafeThreadCacheController<WCGBattlePlayOneAudioMonoTask, WCGBattlePlayOneAudioMonoTask>
{
    public WCGBattlePlayOneAudioTaskCache() : base(8, 32) { init(new WCGBattlePlayOneAudioMonoTask()); }
    protected override WCGBattlePlayOneAudioMonoTask _createItem(WCGBattlePlayOneAudioMonoTask _template) { return new WCGBattlePlayOneAudioMonoTask(); }
    protected override string _warningTxt { get { return "WCGBattlePlayOneAudioMonoTask"; } }

    protected override void _discardItem(WCGBattlePlayOneAudioMonoTask _item) { _item.reset(); }
    protected override void _onInit(WCGBattlePlayOneAudioMonoTask _template) { }
    protected override void _resetItem(WCGBattlePlayOneAudioMonoTask _item) { _item.reset(); }
}

public class WCGBattleStopAudioTaskCache : GarvaFen._AALUnsafeThreadCacheController<WCGBattleStopAudioMonoTask, WCGBattleStopAudioMonoTask>
{
    public WCGBattleStopAudioTaskCache() : base(8, 32) { init(new WCGBattleStopAudioMonoTask()); }
    protected override WCGBattleStopAudioMonoTask _createItem(WCGBattleStopAudioMonoTask _template) { return new WCGBattleStopAudioMonoTask(); }
    protected override string _warningTxt { get { return "WCGBattleStopAudioMonoTask"; } }

    protected override void _discardItem(WCGBattleStopAudioMonoTask _item) { _item.reset(); }
    protected override void _onInit(WCGBattleStopAudioMonoTask _template) { }
    protected override void _resetItem(WCGBattleStopAudioMonoTask _item) { _item.reset(); }
}


public class WCGPlayAudioTaskCache : GarvaFen._AALUnsafeThreadCacheController<WCGPlayAudioMonoTask, WCGPlayAudioMonoTask>
{
    public WCGPlayAudioTaskCache() : base(8, 32) { init(new WCGPlayAudioMonoTask()); }
    protected override WCGPlayAudioMonoTask _createItem(WCGPlayAudioMonoTask _template) { return new WCGPlayAudioMonoTask(); }
    protected override string _warningTxt { get { return "WCGPlayAudioMonoTask"; } }

    protected override void _discardItem(WCGPlayAudioMonoTask _item) { _item.reset(); }
    protected override void _onInit(WCGPlayAudioMonoTask _template) { }
    protected override void _resetItem(WCGPlayAudioMonoTask _item) { _item.reset(); }
}


/// <summary>
/// Pool that WCGPlayOneAudioRandomMonoTask.dealAction pops from and its discard pushes back to.
/// </summary>
public class WCGPlayOneAudioRandomTaskCache : GarvaFen._AALUnsafeThreadCacheController<WCGPlayOneAudioRandomMonoTask, WCGPlayOneAudioRandomMonoTask>
{
    public WCGPlayOneAudioRandomTaskCache() : base(8, 32) { init(new WCGPlayOneAudioRandomMonoTask()); }
    protected override WCGPlayOneAudioRandomMonoTask _createItem(WCGPlayOneAudioRandomMonoTask _template) { return new WCGPlayOneAudioRandomMonoTask(); }
    protected override string _warningTxt { get { return "WCGPlayAudioMonoTask"; } }

    protected override void _discardItem(WCGPlayOneAudioRandomMonoTask _item) { _item.reset(); }
    protected override void _onInit(WCGPlayOneAudioRandomMonoTask _template) { }
    protected override void _resetItem(WCGPlayOneAudioRandomMonoTask _item) { _item.reset(); }
}


/// <summary>
/// Pool that WCGPlayOneAudioMonoTask.dealAction pops from and its discard pushes back to.
/// </summary>
public class WCGPlayOneAudioTaskCache : GarvaFen._AALUnsafeThreadCacheController<WCGPlayOneAudioMonoTask, WCGPlayOneAudioMonoTask>
{
    public WCGPlayOneAudioTaskCache() : base(8, 32) { init(new WCGPlayOneAudioMonoTask()); }
    protected override WCGPlayOneAudioMonoTask _createItem(WCGPlayOneAudioMonoTask _template) { return new WCGPlayOneAudioMonoTask(); }
    protected override string _warningTxt { get { return "WCGPlayActorAudioMonoTask"; } }

    protected override void _discardItem(WCGPlayOneAudioMonoTask _item) { _item.reset(); }
    protected override void _onInit(WCGPlayOneAudioMonoTask _template) { }
    protected override void _resetItem(WCGPlayOneAudioMonoTask _item) { _item.reset(); }
}

/// <summary>
/// Pool used by WCGStopAudioMonoTask, with reset clearing the stored id list on both hooks.
/// </summary>
public class WCGStopAudioTaskCache : GarvaFen._AALUnsafeThreadCacheController<WCGStopAudioMonoTask, WCGStopAudioMonoTask>
{
    public WCGStopAudioTaskCache() : base(8, 32) { init(new WCGStopAudioMonoTask()); }
    protected override WCGStopAudioMonoTask _createItem(WCGStopAudioMonoTask _template) { return new WCGStopAudioMonoTask(); }
    protected override string _warningTxt { get { return "WCGStopAudioMonoTask"; } }

    protected override void _discardItem(WCGStopAudioMonoTask _item) { _item.reset(); }
    protected override void _onInit(WCGStopAudioMonoTask _template) { }
    protected override void _resetItem(WCGStopAudioMonoTask _item) { _item.reset(); }
}
