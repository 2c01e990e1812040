/*
 * Passes custom shop refresh-time widgets to an external handler. Each widget carries a shopType
 * and a txtTime label. It reports itself to the WCGCustomShopRefreshTimeMgr singleton when it
 * becomes active or inactive, and the manager forwards it to the single handler stored for that
 * event. Activation is judged in _check one frame after enable or disable, so only the final state
 * within a frame is reported.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGCustomShopRefreshTimeMgr : WCGSingleton<WCGCustomShopRefreshTimeMgr>
{
    private Action<WCGGGUIMonoCustomShopRefreshTime> wndActivatedEvent;
    private Action<WCGGGUIMonoCustomShopRefreshTime> wndDisactivatedEvent;

    /// <summary>
    /// With no handler set, or with a null widget, the report is dropped.
    /// </summary>
    public void OnWndActivated(WCGGGUIMonoCustomShopRefreshTime matchItem)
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
    public void OnWndInactivated(WCGGGUIMonoCustomShopRefreshTime matchItem)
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

    public void SetWndActivatedEvent(Action<WCGGGUIMonoCustomShopRefreshTime> ac)
    {
        if (ac == null)
        {
            return;
        }
        this.wndActivatedEvent = ac;
    }

    public void SetWndInactivatedEvent(Action<WCGGGUIMonoCustomShopRefreshTime> ac)
    {
        if (ac == null)
        {
            return;
        }
        this.wndDisactivatedEvent = ac;
    }

}

// 自定义商店刷新剩余时间显示组件
public class WCGGGUIMonoCustomShopRefreshTime : _AALBasicUIWndMono
{
    private bool _m_bNeedCheck = false;

    public EWCGShopType shopType;

    public Text txtTime;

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
        // Clearing the flag stops a _check queued by the preceding disable. The inactive report is
        // sent directly because the object will be destroyed by the next frame.
        _m_bNeedCheck = false;
        WCGSingleton<WCGCustomShopRefreshTimeMgr>.instance.OnWndInactivated(this);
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
            WCGSingleton<WCGCustomShopRefreshTimeMgr>.instance.OnWndActivated(this);
        }
        else
        {
            WCGSingleton<WCGCustomShopRefreshTimeMgr>.instance.OnWndInactivated(this);
        }
    }
}
