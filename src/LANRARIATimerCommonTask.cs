//=============================================================================
/**
 * LANRARIATimerCommonTask实现一个简易循环计时器
 */
//=============================================================================

using UnityEngine;
using GarvaFen;




/// <summary>
/// A repeating timer task registered with ALMonoTaskMgr. deal runs the action and then re-adds
/// itself with _m_fTimer as the delay, so it recurs until setDisable is called. start registers it
/// without the delay argument, while startByTimer passes it.
/// </summary>
public class LANRARIATimerCommonTask : _IALBaseMonoTask
{
    /// <summary>
    /// 是否有效
    /// </summary>
    private bool _m_bIsEnable;

    /// <summary>
    /// 定时执行的方法
    /// </summary>
    private System.Action _m_dAction;

    /// <summary>
    /// This is the delay passed to addMonoTask on every reschedule.
    /// </summary>
    private float _m_fTimer;

    public LANRARIATimerCommonTask(System.Action _action, float _timer)
    {
        _m_bIsEnable = true;
        _m_dAction = _action;
        _m_fTimer = _timer;
    }

    public static LANRARIATimerCommonTask startTask(System.Action _action, float _timer)
    {
        LANRARIATimerCommonTask task = new LANRARIATimerCommonTask(_action, _timer);
        task.start();
        return task;
    }

    public void start()
    {
        ALMonoTaskMgr.instance.addMonoTask(this);
    }

    public void startByTimer()
    {
        ALMonoTaskMgr.instance.addMonoTask(this, _m_fTimer);
    }

    public void setDisable()
    {
        _m_bIsEnable = false;
    }

    public void deal()
    {
        // Once disabled, deal returns without re-adding the task, so the cycle ends.
        if (!_m_bIsEnable)
        {
            return;
        }
        // A null action also stops rescheduling.
        if (_m_dAction == null)
        {
            return;
        }
        _m_dAction();
        // The task is re-added only after the action returns, so an exception from the action ends
        // the cycle.
        ALMonoTaskMgr.instance.addMonoTask(this, _m_fTimer);
    }
}
