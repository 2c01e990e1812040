/*
 * Waits for a duration and then runs a done action, checking once per frame by re-adding itself to
 * the mono task manager. Each frame, it stops silently if the stop check returns true, or if the
 * serial getter is missing or returns a number other than the one given at construction. This lets
 * a caller cancel the task by changing that number. Time is measured with realtimeSinceStartup, so
 * time scale does not affect it.
 */
using System;
using UnityEngine;
using GarvaFen;

//通用动画结束监测Task
public class WCGMonoCommonDoneAnimTask : _IALBaseMonoTask
{        
    private Func<bool> _m_fChuckStopFun;
    private long _m_iSerialize;
    private Action _m_dDoneAnimAction;

    private float _m_fStartTime; 
    private float _m_fDurationTime;

    private Func<long> _m_fGetOrigSerialize;


    public WCGMonoCommonDoneAnimTask(Func<bool> _chuckStopFun, long _serialize, float _durationTime, Func<long> _getOrigSerialize, Action _doneAction)
    {
        _m_fChuckStopFun = _chuckStopFun;
        _m_iSerialize = _serialize;

        // Start time is taken at construction, not at the first deal.
        _m_fStartTime = Time.realtimeSinceStartup;
        _m_fDurationTime = _durationTime;

        _m_fGetOrigSerialize = _getOrigSerialize;
        _m_dDoneAnimAction = _doneAction;
    }

    public long Serialize { get { return _m_iSerialize; } }

    public void deal()
    {
        // Called without a null check, so a stop function must always be supplied.
        if (_m_fChuckStopFun())
            return;

        if (_m_fGetOrigSerialize == null || _m_fGetOrigSerialize() != _m_iSerialize)
            return;

        // The comparison is strict: with a 0.5 s duration, the action runs on the first frame more
        // than 0.5 s after construction.
        if (Time.realtimeSinceStartup - _m_fStartTime > _m_fDurationTime)
        {
            if (_m_dDoneAnimAction != null)
                _m_dDoneAnimAction();

            return;
        }
        
        ALMonoTaskMgr.instance.addNextFrameTask(this);
    }
}
