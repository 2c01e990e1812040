/*
 * Reports season remaining-time widgets to whichever code handles them. The widget tells the
 * WCGCustomSeasonRemianTimeMgr singleton when it becomes active or inactive. The manager passes
 * the widget to the single handler stored for that event. The widget holds no timing logic itself;
 * it only exposes txtTime and timeGo to the handler. Activation is resolved by _check one frame
 * after enable or disable, and destruction reports inactivation directly.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGCustomSeasonRemianTimeMgr : WCGSingleton<WCGCustomSeasonRemianTimeMgr>
{
    private Action<WCGGGUIMonoCustomSeasonRemainTime> wndActivatedEvent;
    private Action<WCGGGUIMonoCustomSeasonRemainTime> wndDisactivatedEvent;

    public void OnWndActivated(WCGGGUIMonoCustomSeasonRemainTime matchItem)
    {
        if (null == matchItem)
        {
            return;
        }
        if (wndActivatedEvent != null)
        {
            wndActivatedEvent(matchItem);
        }
    }
    public void OnWndInactivated(WCGGGUIMonoCustomSeasonRemainTime matchItem)
    {
        if (null == matchItem)
        {
            return;
        }
        if (wndDisactivatedEvent != null)
        {
            wndDisactivatedEvent(matchItem);
        }
    }

    /// <summary>
    /// A null argument is ignored and the earlier handler is kept. A non-null one replaces it.
    /// </summary>
    public void SetWndActivatedEvent(Action<WCGGGUIMonoCustomSeasonRemainTime> ac)
    {
        if (ac == null)
        {
            return;
        }
        this.wndActivatedEvent = ac;
    }

    public void SetWndInactivatedEvent(Action<WCGGGUIMonoCustomSeasonRemainTime> ac)
    {
        if (ac == null)
        {
            return;
        }
        this.wndDisactivatedEvent = ac;
    }

}

// 自定义赛季结束剩余时间显示组件
public class WCGGGUIMonoCustomSeasonRemainTime : _AALBasicUIWndMono
{
    private bool _m_bNeedCheck = false;

    public Text txtTime;

    public GameObject timeGo;

    void OnEnable()
    {
        _m_bNeedCheck = true;
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(_check));
    }

    void OnDisable()
    {
        _m_bNeedCheck = true;
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(_check));
    }

    void OnDestroy()
    {
        // Clearing the flag makes a _check still queued from OnDisable return early, so the widget
        // is reported inactive here only once.
        _m_bNeedCheck = false;
        WCGSingleton<WCGCustomSeasonRemianTimeMgr>.instance.OnWndInactivated(this);
    }

    protected void _check()
    {
        if (false == _m_bNeedCheck || null == this || null == gameObject)
        {
            return;
        }
        _m_bNeedCheck = false;

        if (gameObject.activeInHierarchy)
        {
            WCGSingleton<WCGCustomSeasonRemianTimeMgr>.instance.OnWndActivated(this);
        }
        else
        {
            WCGSingleton<WCGCustomSeasonRemianTimeMgr>.instance.OnWndInactivated(this);
        }
    }
}
