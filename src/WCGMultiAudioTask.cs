/*
 * Queues audio play and stop requests as pooled tasks on the battle manager. Each class follows
 * the same cycle: static dealAction pops an instance from its own singleton cache, fills it
 * through setInfo and hands it to the battle manager's tick tasks. _deal later performs the
 * request, and discard pushes the instance back into that same cache. A failed pop logs an error
 * and drops the request. The play variants differ in which audio manager they call and in how a
 * skin property swaps audio IDs.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGBattlePlayAudioMonoTask : _AWCGBasicTickMonoTask
{
    /// <summary>
    /// The caller's list is kept by reference, so later changes to it are seen when _deal runs.
    /// </summary>
    private List<long> _m_lResIdList;
    private Transform _m_tParent;
    private Vector3 _m_vPos;
    /// <summary>
    /// Optional; when set, each audio ID is passed through it before playing.
    /// </summary>
    private WCGSkinPropertyRefObj _m_dSkinPropertyRef;

    public WCGBattlePlayAudioMonoTask() : base()
    {
        _m_lResIdList = null;
        _m_tParent = null;
        _m_vPos = Vector3.zero;
        _m_dSkinPropertyRef = null;
    }

    /// <summary>
    /// 获取临时任务指针并加入
    /// </summary>
    public static void dealAction(List<long> _resIdList, Transform _parent, Vector3 _vec, WCGSkinPropertyRefObj _skinPropretyRef = null)
    {
        // A null pop drops this request after logging; nothing is played.
        var task = WCGSingleton<WCGBattlePlayAudioTaskCache>.instance.popItem();
        if (task == null)
        {
            Debug.LogError("WCGPlayAudioMonoTask pop Error!");
            return;
        }

        task.setInfo(_resIdList, _parent, _vec, _skinPropretyRef);
        // The task is handed to the battle manager; playback happens later in _deal.
        _AWCGGStageBattle.instance.BattleMgr.addTickTask(task);
    }


    public void setInfo(List<long> _resIdList, Transform _parent, Vector3 _vec, WCGSkinPropertyRefObj _skinPropertyInfo)
    {
        _m_lResIdList = _resIdList;
        _m_tParent = _parent;
        _m_vPos = _vec;
        _m_dSkinPropertyRef = _skinPropertyInfo;
    }

    /// <summary>
    /// Restores constructor defaults so a cached instance holds no list, transform or skin
    /// reference.
    /// </summary>
    public void reset()
    {
        _m_lResIdList = null;
        _m_tParent = null;
        _m_vPos = Vector3.zero;
        _m_dSkinPropertyRef = null;
    }

    protected override void _deal()
    {
        for (int i = 0; i < _m_lResIdList.Count; ++i)
        {
            // One one-shot per list entry; with a skin property each ID is first replaced through
            // getReplaceAudioID, otherwise it plays as listed.
            WCGBattlePlayAudioMgr.instance.playOneShotClip(_m_dSkinPropertyRef == null ? _m_lResIdList[i] : _m_dSkinPropertyRef.getReplaceAudioID(_m_lResIdList[i]), _m_tParent, _m_vPos);

        }
    }

    public override void discard()
    {
        // Returns this instance to the cache dealAction pops from, where a later request may reuse
        // it.
        WCGSingleton<WCGBattlePlayAudioTaskCache>.instance.pushBackCacheItem(this);
    }
}

public class WCGBattlePlayOneAudioMonoTask : _AWCGBasicTickMonoTask
{
    /// <summary>
    /// Single audio ID; there is no skin replacement in this variant.
    /// </summary>
    private long _m_lResId;
    private Transform _m_tParent;
    private Vector3 _m_vPos;

    public WCGBattlePlayOneAudioMonoTask() : base()
    {
        _m_lResId = 0;
        _m_tParent = null;
        _m_vPos = Vector3.zero;
    }

    /// <summary>
    /// 获取临时任务指针并加入
    /// </summary>
    public static void dealAction(long _resId, Transform _parent, Vector3 _vec)
    {
        // Own cache, separate from the list-based task's cache.
        var task = WCGSingleton<WCGBattlePlayOneAudioTaskCache>.instance.popItem();
        if (task == null)
        {
            Debug.LogError("WCGPlayActorAudioMonoTask pop Error!");
            return;
        }

        task.setInfo(_resId, _parent, _vec);
        _AWCGGStageBattle.instance.BattleMgr.addTickTask(task);
    }


    public void setInfo(long _resId, Transform _parent, Vector3 _vec)
    {
        _m_lResId = _resId;
        _m_tParent = _parent;
        _m_vPos = _vec;
    }

    public void reset()
    {
        _m_lResId = 0;
        _m_tParent = null;
        _m_vPos = Vector3.zero;
    }

    protected override void _deal()
    {
        // Plays exactly one clip at the stored transform and position.
        WCGBattlePlayAudioMgr.instance.playOneShotClip(_m_lResId, _m_tParent, _m_vPos);
    }

    public override void discard()
    {
        WCGSingleton<WCGBattlePlayOneAudioTaskCache>.instance.pushBackCacheItem(this);
    }


}

/// <summary>
/// 播放随机音频Task
/// </summary>
public class WCGBattlePlayOneAudioRandomMonoTask : _AWCGBasicTickMonoTask
{
    /// <summary>
    /// Candidate IDs, handed to the manager as a whole rather than played one by one.
    /// </summary>
    private List<long> _m_lResId;
    private Transform _m_tParent;
    private Vector3 _m_vPos;
    private WCGSkinPropertyRefObj _m_iSkinPropertyInfo;

    public WCGBattlePlayOneAudioRandomMonoTask() : base()
    {
        _m_lResId = null;
        _m_tParent = null;
        _m_vPos = Vector3.zero;
        _m_iSkinPropertyInfo = null;
    }

    /// <summary>
    /// 获取临时任务指针并加入
    /// </summary>
    public static void dealAction(List<long> _resId, Transform _parent, Vector3 _vec, WCGSkinPropertyRefObj _skinPropertyRef = null)
    {
        var task = WCGSingleton<WCGBattlePlayOneAudioRandomTaskCache>.instance.popItem();
        if (task == null)
        {
            Debug.LogError("WCGBattlePlayOneAudioRandomMonoTask pop Error!");
            return;
        }

        // Skin property is stored with the list and passed through unchanged.
        task.setInfo(_resId, _parent, _vec, _skinPropertyRef);
        _AWCGGStageBattle.instance.BattleMgr.addTickTask(task);
    }


    public void setInfo(List<long> _resId, Transform _parent, Vector3 _vec, WCGSkinPropertyRefObj _skinPropertyRef)
    {
        _m_lResId = _resId;
        _m_tParent = _parent;
        _m_vPos = _vec;
        _m_iSkinPropertyInfo = _skinPropertyRef;
    }

    public void reset()
    {
        _m_lResId = null;
        _m_tParent = null;
        _m_vPos = Vector3.zero;
        _m_iSkinPropertyInfo = null;
    }

    protected override void _deal()
    {
        // The whole list and the skin property go to the manager in one call; choosing among the
        // IDs is left to that overload.
        WCGBattlePlayAudioMgr.instance.playOneShotClip(_m_lResId, _m_tParent, _m_vPos, _m_iSkinPropertyInfo);
    }

    public override void discard()
    {
        WCGSingleton<WCGBattlePlayOneAudioRandomTaskCache>.instance.pushBackCacheItem(this);
    }


}

/// <summary>
/// 停止音频Task
/// </summary>
public class WCGBattleStopAudioMonoTask : _AWCGBasicTickMonoTask
{
    /// <summary>
    /// IDs whose audio should be stopped; kept by reference.
    /// </summary>
    private List<long> _m_lResIdList;

    public WCGBattleStopAudioMonoTask() : base()
    {
        _m_lResIdList = null;
    }

    /// <summary>
    /// 获取临时任务指针并加入
    /// </summary>
    public static void dealAction(List<long> _resIdList)
    {
        var task = WCGSingleton<WCGBattleStopAudioTaskCache>.instance.popItem();
        if (task == null)
        {
            Debug.LogError("WCGBattleStopAudioMonoTask pop Error!");
            return;
        }

        task.setInfo(_resIdList);

        // Queued only when a battle stage and its manager exist, so outside battle the stop
        // request does nothing.
        if (_AWCGGStageBattle.instance != null && _AWCGGStageBattle.instance.BattleMgr != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.addTickTask(task);
        }
    }


    public void setInfo(List<long> _resIdList)
    {
        _m_lResIdList = _resIdList;
    }

    public void reset()
    {
        _m_lResIdList = null;
    }

    protected override void _deal()
    {
        // Stops all given IDs in one manager call.
        WCGBattlePlayAudioMgr.instance.stopAudioWithAudioID(_m_lResIdList);
    }

    public override void discard()
    {
        WCGSingleton<WCGBattleStopAudioTaskCache>.instance.pushBackCacheItem(this);
    }
}

/// <summary>
/// Same flow as WCGBattlePlayAudioMonoTask, but with its own cache and WCGPlayAudioMgr for
/// playback.
/// </summary>
public class WCGPlayAudioMonoTask : _AWCGBasicTickMonoTask
{
    private List<long> _m_lResIdList;
    private Transform _m_tParent;
    private Vector3 _m_vPos;
    private WCGSkinPropertyRefObj _m_dSkinPropertyRef;

    public WCGPlayAudioMonoTask() : base()
    {
        _m_lResIdList = null;
        _m_tParent = null;
        _m_vPos = Vector3.zero;
        _m_dSkinPropertyRef = null;
    }

    /// <summary>
    /// 获取临时任务指针并加入
    /// </summary>
    public static void dealAction(List<long> _resIdList, Transform _parent, Vector3 _vec, WCGSkinPropertyRefObj _skinPropretyRef = null)
    {
        var task = WCGSingleton<WCGPlayAudioTaskCache>.instance.popItem();
        if (task == null)
        {
            Debug.LogError("WCGPlayAudioMonoTask pop Error!");
            return;
        }

        task.setInfo(_resIdList, _parent, _vec, _skinPropretyRef);
        _AWCGGStageBattle.instance.BattleMgr.addTickTask(task);
    }


    public void setInfo(List<long> _resIdList, Transform _parent, Vector3 _vec, WCGSkinPropertyRefObj _skinPropertyInfo)
    {
        _m_lResIdList = _resIdList;
        _m_tParent = _parent;
        _m_vPos = _vec;
        _m_dSkinPropertyRef = _skinPropertyInfo;
    }

    public void reset()
    {
        _m_lResIdList = null;
        _m_tParent = null;
        _m_vPos = Vector3.zero;
        _m_dSkinPropertyRef = null;
    }

    protected override void _deal()
    {
        for (int i = 0; i < _m_lResIdList.Count; ++i)
        {
            // Per-entry one-shot through WCGPlayAudioMgr, with optional skin replacement of each
            // ID.
            WCGPlayAudioMgr.instance.playOneShotClip(_m_dSkinPropertyRef == null ? _m_lResIdList[i] : _m_dSkinPropertyRef.getReplaceAudioID(_m_lResIdList[i]), _m_tParent, _m_vPos);

        }
    }

    public override void discard()
    {
        // Goes back to WCGPlayAudioTaskCache, the cache its dealAction pops from.
        WCGSingleton<WCGPlayAudioTaskCache>.instance.pushBackCacheItem(this);
    }
}
