/*
 * Holds one timed control effect on an actor: its end time, its control type and the table row
 * looked up for that type from the control-state cache. The owner fills it with setStateInfo,
 * binds it to a parent ControlState with relateRealState, then calls onEnter, polls checkState
 * against the battle timeline and calls onExit when it ends. Entering queues the row's looping
 * effects and adds the row's buffs once. Exiting discards those effects, removes the buffs and
 * plays the end effects. The effect list and the inited flag can be handed to a following state,
 * and toByteBuff and setStateInfo(ALProtocolBuf) round-trip end time, type and flag.
 */
using UnityEngine;
using System.Collections.Generic;
using PelneVia;

/// <summary>
/// 子控制状态
/// </summary>
public class SubControlState
{
    /// <summary>
    /// 结束时间
    /// </summary>
    private long _m_lEndTime;
    /// <summary>
    /// 控制状态的信息
    /// </summary>
    private ControlState _m_csParentState;
    /// <summary>
    /// 存放特效实例对象的列表
    /// </summary>
    private List<WCGPlaySfxMgr.WCGPlayerSfxObj> _m_sSfxGoList;
    /// <summary>
    /// 控制状态类型
    /// </summary>
    private EWCGControlState _m_eControlState;
    /// <summary>
    /// 是否已经初始化
    /// </summary>
    private bool _m_bIsInited;

    /// <summary>
    /// 控制状态表信息
    /// </summary>
    private WCGControlStateRefObj _m_dCurControlStateRef;

    /// <summary>
    /// 构造函数
    /// </summary>
    public SubControlState()
    {
        // Same values reset restores; the effect list is never null after construction, so later
        // code indexes it without a check.
        _m_csParentState = null;
        _m_lEndTime = 0;
        _m_eControlState = EWCGControlState.NORMAL;
        _m_dCurControlStateRef = null;
        _m_sSfxGoList = new List<WCGPlaySfxMgr.WCGPlayerSfxObj>();
        _m_bIsInited = false;
    }

    /// <summary>
    /// 获得结束时间
    /// </summary>
    public long endTime
    {
        get { return _m_lEndTime; }
    }

    /// <summary>
    /// 获取当前控制状态类型
    /// </summary>
    public EWCGControlState CurControlState
    {
        get
        {
            return _m_eControlState;
        }
    }
    /// <summary>
    /// 初始化状态信息
    /// </summary>
    public void setStateInfo(EWCGControlState _state, long _endTime)
    {
        _m_lEndTime = _endTime;
        _m_eControlState = _state;
        // A state set up again while still marked inited has its flag cleared, so the next
        // initState adds the buffs again rather than assuming they are already on the actor.
        if (_m_bIsInited)
        {
            Debug.LogError("Action State Sub Control Init Error!");
            _m_bIsInited = false;
        }
        // 获取控制状态信息
        _m_dCurControlStateRef = WCGSingleton<WCGSubControlStateCache>.instance.getControlRef(_m_eControlState);
    }
    /// <summary>
    /// 通过协议包设置控制状态
    /// </summary>
    public void setStateInfo(ALProtocolBuf _buf)
    {
        // Read order (long end time, int type, byte flag) must match toByteBuff exactly.
        _m_lEndTime = _buf.getLong();
        _m_eControlState = (EWCGControlState)_buf.getInt();
        // The flag is restored from the packet, so a restored state that had already added its
        // buffs skips _initbuff on enter but still removes them on exit.
        _m_bIsInited = _buf.get() == 0 ? false : true;
        // 获取控制状态信息
        _m_dCurControlStateRef = WCGSingleton<WCGSubControlStateCache>.instance.getControlRef(_m_eControlState);
    }

    /// <summary>
    /// 绑定可执行的实体
    /// </summary>
    public void relateRealState(ControlState _parentState, SubControlState _preState)
    {
        // Must run before onEnter or onExit, since effect playback and buff changes read the actor
        // through the parent.
        _m_csParentState = _parentState;
        // Taking over the previous state's effect list and inited flag lets a replacement of the
        // same control keep its running effects. The previous state is left not inited, so its
        // onExit discards an empty list and skips buff removal.
        if (_preState != null)
        {
            _preState.popStateInfo(this);
        }
    }
    /// <summary>
    /// 检测状态
    /// </summary>
    public bool checkState(long _timeline)
    {
        // The end time is exclusive: with an end of 5000, a timeline of 4999 keeps the state and
        // 5000 ends it.
        if (_timeline >= _m_lEndTime)
        {
            return false;
        }

        return true;
    }

    public void onEnter(long _timeline)
    {
        initState(_timeline);
    }

    public void initState(long _timeline)
    {
        // Effects are requested on every call, before the inited check; the deferred task plays
        // nothing into a non-empty list, so repeated calls do not stack effects.
        _initSfx();
        if (_m_bIsInited)
        {
            return;
        }
        // The flag is set before the buffs are added, and onExit removes buffs only when it is
        // set, so adding and removing stay paired.
        _m_bIsInited = true;
        _initbuff(_timeline);
    }

    protected void _initSfx()
    {
        // 播放特效集合
        if (_m_dCurControlStateRef == null)
        {
            return;
        }

        if (_m_dCurControlStateRef.state_sfx_list != null)
        {
            // Played on the battle tick, as all views are, into the list this state holds now; a
            // list that already holds the effects plays nothing.
            List<WCGPlaySfxMgr.WCGPlayerSfxObj> sfxGoList = _m_sSfxGoList;
            // The actor and id list are read now; the deferred task plays into the list captured
            // here even if onExit or popStateInfo later swaps the field.
            WCGActorLogic actor = _m_csParentState._m_alActor;
            List<long> sfxIdList = _m_dCurControlStateRef.state_sfx_list;
            WCGCommonActionMonoTask.dealAction(() =>
            {
                if (sfxGoList.Count != 0)
                {
                    return;
                }
                for (int i = 0; i < sfxIdList.Count; ++i)
                {
                    WCGPlaySfxMgr.WCGPlayerSfxObj sfxObj = _AWCGGStageBattle.instance.BattleMgr.SfxMgr.PlaySfx(actor, WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(sfxIdList[i]));
                    if (sfxObj != null)
                    {
                        sfxGoList.Add(sfxObj);
                    }
                }
            });
        }
    }

    protected void _playExitSfx()
    {
        if (_m_dCurControlStateRef == null)
        {
            return;
        }

        if (_m_dCurControlStateRef.end_sfx_list != null)
        {
            // End effects are fire-and-forget: they are not stored in the effect list, so onExit
            // and reset never discard them.
            for (int i = 0; i < _m_dCurControlStateRef.end_sfx_list.Count; ++i)
            {
                WCGPlayActorSfxMonoTask.dealAction(_m_csParentState._m_alActor, WCGSingleton<WCGRefCoreMgr>.instance.sfxMap.getRef(_m_dCurControlStateRef.end_sfx_list[i]));
            }
        }
    }

    protected void _initbuff(long _timeline)
    {
        if (_m_dCurControlStateRef == null)
        {
            return;
        }

        // Each id in the row's buff list is added with the actor as both target and source; a
        // parent with no actor adds nothing.
        if (_m_dCurControlStateRef.add_buf_list != null && _m_csParentState._m_alActor != null)
        {
            for (int j = 0; j < _m_dCurControlStateRef.add_buf_list.Count; ++j)
            {
                _m_csParentState._m_alActor.AddBuff(_m_csParentState._m_alActor, _m_dCurControlStateRef.add_buf_list[j], -1, 1, 1,_timeline);
            }
        }
    }

    protected void _removebuff(long _timeline)
    {
        if (_m_dCurControlStateRef == null)
        {
            return;
        }

        // Walks the same buff list as _initbuff, so changing one list's use means changing both.
        if (_m_dCurControlStateRef.add_buf_list != null && _m_csParentState._m_alActor != null)
        {
            for (int j = 0; j < _m_dCurControlStateRef.add_buf_list.Count; ++j)
            {
                _m_csParentState._m_alActor.RmBuff(_m_csParentState._m_alActor, _m_dCurControlStateRef.add_buf_list[j],1,1,_timeline);
            }
        }
    }

    public void onExit(long _timeline)
    {
        // Discarded on the battle tick, after the effects still queued to play into the list; the
        // state takes a new list.
        List<WCGPlaySfxMgr.WCGPlayerSfxObj> sfxGoList = _m_sSfxGoList;
        _m_sSfxGoList = new List<WCGPlaySfxMgr.WCGPlayerSfxObj>();
        WCGCommonActionMonoTask.dealAction(() =>
        {
            for (int i = 0; i < sfxGoList.Count; ++i)
            {
                sfxGoList[i].forceDiscard();
            }
            sfxGoList.Clear();
        });
        // Only an inited state added buffs, so only an inited state removes them and plays end
        // effects.
        if (!_m_bIsInited)
        {
            return;
        }
        _removebuff(_timeline);
        _playExitSfx();
    }
    /// <summary>
    /// 继承其他状态
    /// </summary>
    public void popStateInfo(SubControlState _targetState)
    {
        if (_targetState == null)
        {
            return;
        }

        // The list itself is handed over, so effects still queued to play into it go to the target.
        _targetState._m_sSfxGoList = _m_sSfxGoList;
        // The source gets a fresh list so its own later exit or reset cannot discard effects now
        // owned by the target.
        _m_sSfxGoList = new List<WCGPlaySfxMgr.WCGPlayerSfxObj>();
        _targetState._m_bIsInited = _m_bIsInited;
        // Clearing the flag on the source hands buff removal to the target alone.
        _m_bIsInited = false;
    }
    /// <summary>
    /// 重置
    /// </summary>
    public void reset()
    {
        _m_csParentState = null;
        _m_lEndTime = 0;
        _m_eControlState = EWCGControlState.NORMAL;

        _m_dCurControlStateRef = null;

        // Each effect is handed to the discard task, and the list is cleared at once rather than
        // on the battle tick.
        if (_m_sSfxGoList != null)
        {
            for (int i = 0; i < _m_sSfxGoList.Count; ++i )
            {
                WCGDiscardSfxMonoTask.dealAction(_m_sSfxGoList[i]);
            }
        }
        _m_sSfxGoList.Clear();

        _m_bIsInited = false;
    }

    public void toByteBuff(ALProtocolBuf _recBuf)
    {
        // Writes end time, type as int and inited as one byte, in the order
        // setStateInfo(ALProtocolBuf) reads them.
        _recBuf.putLong(_m_lEndTime);
        _recBuf.putInt((int)_m_eControlState);
        _recBuf.put(_m_bIsInited ? (byte)1 : (byte)0);
    }

    public void addEndTime(long _time)
    {
        // Adds to the current end, e.g. 5000 plus 1000 ends at 6000; a negative value shortens the
        // state.
        _m_lEndTime += _time;
    }
}
