/*
 * Queues effect playback for the battle's effect manager through pooled tick tasks.
 * WCGPlayActorSfxMonoTask plays an effect tied to a source and target actor.
 * WCGPlayTimerSfxMonoTask plays one at a world position for a team. Both resolve effect ids to
 * LANRARIASfxRefObj through WCGRefCoreMgr, pop a task, fill it and queue it with addTickTask. When
 * dealt, each asks SfxMgr to play the effect, then applies a stored direction if one was given.
 * discard returns the task to its own cache, where reset clears every field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using GarvaFen;

using LitJson;

//================================================================
//  WCGPlayActorSfxMonoTask
//
/// <summary>
/// [TICK逻辑模块] 播放角色特效 任务（使用了缓存）
/// </summary>
public class WCGPlayActorSfxMonoTask : _AWCGBasicTickMonoTask
{
    /// <summary>
    /// Source actor; null whenever the caller used an overload without a source.
    /// </summary>
    private WCGActorLogic   _m_vSrc = null;
	
    private WCGActorLogic   _m_vTarget = null;
	
	/// <summary>
	/// Resolved effect definition. The dealAction overloads return before popping a task when this
	/// would be null.
	/// </summary>
	private LANRARIASfxRefObj	_m_lSfxRef = null;

    /// <summary>
    /// True only when a direction overload filled the task. _deal rotates the played effect only
    /// then, so the default forward vector is never applied on its own.
    /// </summary>
    private bool            _m_bNeedSetDirection = false;
    private Vector3         _m_vDirection = Vector3.forward;

    public WCGPlayActorSfxMonoTask()
    {
        _m_vSrc = null;
        _m_vTarget = null;
        _m_lSfxRef = null;
        _m_bNeedSetDirection = false;
        _m_vDirection = Vector3.forward;
    }

    /// <summary>
    /// Looks up the id and forwards even a null result. The ref overload then returns silently, so
    /// an unknown id here is dropped without the error that the source overload logs.
    /// </summary>
    public static void dealAction(WCGActorLogic _target, Int64 _sfxId)
    {
        LANRARIASfxRefObj sfxRef = WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(_sfxId);
        dealAction(null, _target, sfxRef);
    }
	
    /// <summary>
    /// Queues one task per id. With ids {10, 11} and a skin ref, each id first goes through
    /// getReplaceSfxID, and tasks are queued for the ids the skin returns. With a null skin ref the
    /// ids are used unchanged. A null list queues nothing.
    /// </summary>
    public static void dealAction(WCGActorLogic _target, List<Int64> _sfxIdList, WCGSkinPropertyRefObj _skinRef) 
    {
		if (null == _sfxIdList)
		{
			return;
		}
	
		for (int i = 0; i < _sfxIdList.Count; ++i)
		{
            dealAction(_target, null == _skinRef ? _sfxIdList[i] : _skinRef.getReplaceSfxID(_sfxIdList[i]));
		}
    }

    /// <summary>
    /// Unlike the target-only id overload, a missing effect is logged with its id before returning.
    /// </summary>
    public static void dealAction(WCGActorLogic _src, WCGActorLogic _target, Int64 _sfxId)
    {
        LANRARIASfxRefObj sfxRef = WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(_sfxId);
        if (null == sfxRef)
		{
			Debug.LogError("Can not find sfx: " + _sfxId);
			return;
		}
	
		dealAction(_src, _target, sfxRef);
    }

    public static void dealAction(WCGActorLogic _target, LANRARIASfxRefObj _sfxRef)
    {
        dealAction(null, _target, _sfxRef);
    }

    public static void dealAction(WCGActorLogic _target, LANRARIASfxRefObj _sfxRef, Vector3 _direction)
    {
        dealAction(null, _target, _sfxRef, _direction);
    }

    /// <summary>
    /// Last step for the overloads without a direction. A null ref stops here, before any item is
    /// taken from the cache.
    /// </summary>
    public static void dealAction(WCGActorLogic _src, WCGActorLogic _target, LANRARIASfxRefObj _sfxRef)
    {
        if (null == _sfxRef)
        {
            return;
        }

        WCGPlayActorSfxMonoTask actor = WCGSingleton<WCGPlayActorSfxTaskCache>.instance.popItem();
        if (null == actor)
        {
            Debug.LogError("WCGPlayTimerSfxMonoTask pop Error!");
            return;
        }

        // This setInfo clears the direction flag itself, so the effect plays with whatever
        // orientation PlaySfx gives it.
        actor.setInfo(_src, _target, _sfxRef);

        _AWCGGStageBattle.instance.BattleMgr.addTickTask(actor);
    }

    /// <summary>
    /// Same as the overload above, but the task also carries a direction to apply after playing.
    /// </summary>
    public static void dealAction(WCGActorLogic _src, WCGActorLogic _target, LANRARIASfxRefObj _sfxRef, Vector3 _direction)
    {
        if (null == _sfxRef)
        {
            return;
        }

        WCGPlayActorSfxMonoTask actor = WCGSingleton<WCGPlayActorSfxTaskCache>.instance.popItem();
        if (null == actor)
        {
            Debug.LogError("WCGPlayTimerSfxMonoTask pop Error!");
            return;
        }

        actor.setInfo(_src, _target, _sfxRef, _direction);

        _AWCGGStageBattle.instance.BattleMgr.addTickTask(actor);
    }

    public void setInfo(WCGActorLogic _src, WCGActorLogic _target, LANRARIASfxRefObj _sfxRef)
    {
        _m_vSrc = _src;
        _m_vTarget = _target;
        _m_lSfxRef = _sfxRef;
        // Clears the flag and direction explicitly, so the result does not depend on whether the
        // item was reset.
        _m_bNeedSetDirection = false;
        _m_vDirection = Vector3.forward;
    }

    public void setInfo(WCGActorLogic _src, WCGActorLogic _target, LANRARIASfxRefObj _sfxRef, Vector3 _direction)
    {
        _m_vSrc = _src;
        _m_vTarget = _target;
        _m_lSfxRef = _sfxRef;
        _m_bNeedSetDirection = true;
        _m_vDirection = _direction;
    }

    public void reset()
    {
        _m_vSrc = null;
        _m_vTarget = null;
        _m_lSfxRef = null;
        _m_bNeedSetDirection = false;
        _m_vDirection = Vector3.forward;
    }

    /// <summary>
    /// PlaySfx can return null, and then nothing more is done. The rotation is applied after
    /// playing because it acts on the returned effect object.
    /// </summary>
    protected override void _deal()
    {
        WCGPlaySfxMgr.WCGPlayerSfxObj sfxObj = _AWCGGStageBattle.instance.BattleMgr.SfxMgr.PlaySfx(_m_vSrc, _m_vTarget, _m_lSfxRef);
        if (null == sfxObj)
        {
            return;
        }
        
        if (_m_bNeedSetDirection)
        {
            sfxObj.setRotation(_m_vDirection);
        }
    }

    public override void discard()
    {
        WCGSingleton<WCGPlayActorSfxTaskCache>.instance.pushBackCacheItem(this);
    }
}

//================================================================
//  WCGPlayTimerSfxMonoTask
//
/// <summary>
/// [TICK逻辑模块] 播放定时特效 任务（使用了缓存）
/// </summary>
public class WCGPlayTimerSfxMonoTask : _AWCGBasicTickMonoTask
{
    private Vector3     _m_vPos = Vector3.zero;

    private LANRARIASfxRefObj _m_lSfxRef = null;

    /// <summary>
    /// Team forwarded to PlayTimerSfx together with the position and effect, exactly as the caller
    /// passed it.
    /// </summary>
    private WCGBattleTeam _m_tPlayTeam = null;

    private bool        _m_bNeedSetDirection = false;
    private Vector3     _m_vDirection = Vector3.forward;

    public WCGPlayTimerSfxMonoTask()
    {
        _m_vPos = Vector3.zero;
        _m_lSfxRef = null;
        _m_tPlayTeam = null;
        _m_bNeedSetDirection = false;
        _m_vDirection = Vector3.forward;
    }

    /// <summary>
    /// No error log for an unknown id: the null ref is forwarded, and the next overload returns
    /// without queuing anything.
    /// </summary>
    public static void dealAction(Vector3 _pos, Int64 _sfxId, WCGBattleTeam _playTeam)
    {
        LANRARIASfxRefObj sfxRef = WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(_sfxId);
        dealAction(_pos, sfxRef, _playTeam);
    }

    public static void dealAction(Vector3 _pos, Int64 _sfxId, Vector3 _direction, WCGBattleTeam _playTeam)
    {
        LANRARIASfxRefObj sfxRef = WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(_sfxId);
        dealAction(_pos, sfxRef, _direction, _playTeam);
    }

    /// <summary>
    /// A null ref returns before popping, so missing effects cost no pooled task.
    /// </summary>
    public static void dealAction(Vector3 _pos, LANRARIASfxRefObj _sfxRef, WCGBattleTeam _playTeam)
    {
        if (null == _sfxRef)
        {
            return;
        }

        WCGPlayTimerSfxMonoTask actor = WCGSingleton<WCGPlayTimerSfxTaskCache>.instance.popItem();
        if (null == actor)
        {
            Debug.LogError("WCGPlayTimerSfxMonoTask pop Error!");
            return;
        }

        actor.setInfo(_pos, _sfxRef, _playTeam);

        _AWCGGStageBattle.instance.BattleMgr.addTickTask(actor);
    }

    public static void dealAction(Vector3 _pos, LANRARIASfxRefObj _sfxRef, Vector3 _direction, WCGBattleTeam _playTeam)
    {
        if (null == _sfxRef)
        {
            return;
        }

        WCGPlayTimerSfxMonoTask actor = WCGSingleton<WCGPlayTimerSfxTaskCache>.instance.popItem();
        if (null == actor)
        {
            Debug.LogError("WCGPlayTimerSfxMonoTask pop Error!");
            return;
        }

        actor.setInfo(_pos, _sfxRef, _direction, _playTeam);

        _AWCGGStageBattle.instance.BattleMgr.addTickTask(actor);
    }

    /// <summary>
    /// Leaves _m_bNeedSetDirection and _m_vDirection untouched. It relies on reset having set them
    /// to false and forward, whereas the actor variant clears them here.
    /// </summary>
    public void setInfo(Vector3 _pos, LANRARIASfxRefObj _sfxRef, WCGBattleTeam _playTeam)
    {
        _m_vPos = _pos;
        _m_lSfxRef = _sfxRef;
        _m_tPlayTeam = _playTeam;
    }

    public void setInfo(Vector3 _pos, LANRARIASfxRefObj _sfxRef, Vector3 _direction, WCGBattleTeam _playTeam)
    {
        _m_vPos = _pos;
        _m_lSfxRef = _sfxRef;
        _m_tPlayTeam = _playTeam;
        _m_bNeedSetDirection = true;
        _m_vDirection = _direction;
    }

    public void reset()
    {
        _m_vPos = Vector3.zero;
        _m_lSfxRef = null;
        _m_tPlayTeam = null;
        _m_bNeedSetDirection = false;
        _m_vDirection = Vector3.forward;
    }

    protected override void _deal()
    {
        // Plays at the stored position for the stored team. A null result skips the rotation step.
        WCGPlaySfxMgr.WCGPlayerSfxObj sfxObj = _AWCGGStageBattle.instance.BattleMgr.SfxMgr.PlayTimerSfx(_m_vPos, _m_lSfxRef, _m_tPlayTeam);
        if (null == sfxObj)
        {
            return;
        }

        if (_m_bNeedSetDirection)
        {
            sfxObj.setRotation(_m_vDirection);
        }
    }

    public override void discard()
    {
        WCGSingleton<WCGPlayTimerSfxTaskCache>.instance.pushBackCacheItem(this);
    }
}

// -----------------------------------------------------------------
// -----------------------------------------------------------------
// 任务缓存器
// -----------------------------------------------------------------
// -----------------------------------------------------------------

//================================================================
//  WCGPlayActorSfxTaskCache
//
/// <summary>
/// [Tick逻辑缓存] 播放角色特效任务
/// </summary>
public class WCGPlayActorSfxTaskCache : _AALUnsafeCacheController<WCGPlayActorSfxMonoTask, WCGPlayActorSfxMonoTask>
{
    /// <summary>
    /// Pool for actor effect tasks. Both hooks call reset, which nulls the actors and the effect
    /// and clears the direction flag.
    /// </summary>
    public WCGPlayActorSfxTaskCache()
        : base(16, 64)
    {
        init(new WCGPlayActorSfxMonoTask());
    }
	
    protected override WCGPlayActorSfxMonoTask _createItem(WCGPlayActorSfxMonoTask _template)
    {
        return new WCGPlayActorSfxMonoTask();
    }

    protected override String _warningTxt
    {
        get { return "WCGPlayActorSfxMonoTask"; }
    }
	
    protected override void _discardItem(WCGPlayActorSfxMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGPlayActorSfxMonoTask _template)
    {
    }

    protected override void _resetItem(WCGPlayActorSfxMonoTask _item)
    {
        _item.reset();
    }
}

//================================================================
//  WCGPlayTimerSfxTaskCache
//
/// <summary>
/// [Tick逻辑缓存] 播放定时特效任务
/// </summary>
public class WCGPlayTimerSfxTaskCache : _AALUnsafeCacheController<WCGPlayTimerSfxMonoTask, WCGPlayTimerSfxMonoTask>
{
    /// <summary>
    /// Pool for timer effect tasks. Its reset is what keeps the three-argument setInfo from
    /// inheriting an earlier direction.
    /// </summary>
    public WCGPlayTimerSfxTaskCache()
        : base(16, 64)
    {
        init(new WCGPlayTimerSfxMonoTask());
    }
	
    protected override WCGPlayTimerSfxMonoTask _createItem(WCGPlayTimerSfxMonoTask _template)
    {
        return new WCGPlayTimerSfxMonoTask();
    }

    protected override String _warningTxt
    {
        get { return "WCGPlayTimerSfxMonoTask"; }
    }
	
    protected override void _discardItem(WCGPlayTimerSfxMonoTask _item)
    {
        _item.reset();
    }

    protected override void _onInit(WCGPlayTimerSfxMonoTask _template)
    {
    }

    protected override void _resetItem(WCGPlayTimerSfxMonoTask _item)
    {
        _item.reset();
    }
}
