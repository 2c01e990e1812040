/*
 * A particle group that flies from a task item toward a target and reports each arrival together
 * with the task instance id it was started for. It reuses the base particle class's init, and
 * burst completion does nothing. The arrival callback is cleared on reset and discard.
 */
using System;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndDailyTaskItemParticle : WCGGGUIWndBaseParticle
{
    private long _m_lTaskInstanceID;  
    /// <summary>
    /// _instanceId , 每个的大小
    /// </summary>
    private Action<Int64, Int32> _m_OnSingleParticleFlyDone;

    public WCGGGUIWndDailyTaskItemParticle(WCGGGUIMonoBaseParticle _wnd, WCGParticleCache _cache, 
        Transform _paticleParent)
        : base(_wnd, _cache, _paticleParent)
    {
        _m_OnSingleParticleFlyDone = null;
    }  

    protected override void _onReset()
    {
        _m_OnSingleParticleFlyDone = null;
        base._onReset();
    }

    protected override void _onDiscard()
    {
        _m_OnSingleParticleFlyDone = null;
        base._onDiscard();
    }
    
    public void setSingleParticleFlyDone(Action<Int64, Int32> _delegate)
    {
        _m_OnSingleParticleFlyDone = _delegate;
    }

    public int init(RectTransform _srcRectTrans, RectTransform _targetRectTrans, Int32 _num, Int64 _taskInstanceID)
    {
        // The id is stored before base init runs, because flyDone reports it for every arrival.
        // The return value is whatever the base init returns.
        _m_lTaskInstanceID = _taskInstanceID;
        return init(_num, _srcRectTrans, _targetRectTrans);
    }

    public override void burstDone()
    {
    }

    public override void flyDone()
    {
        if (_m_OnSingleParticleFlyDone != null)
        {
            // Reports the task id and wnd.initScale truncated to an int, so the particle's start
            // scale serves as its amount.
            _m_OnSingleParticleFlyDone(_m_lTaskInstanceID, (Int32)wnd.initScale);
        }
    }
}
