/*
 * Lets an external handler drive custom shop bars. Each WCGGGUIMonoCustomShopBar extends the
 * common shop bar and carries a shopType. It reports itself to the WCGCustomShopMgr singleton when
 * it becomes active or inactive, and the manager forwards it to the one handler stored for that
 * event. Enable and disable set a flag and queue _check for the next frame, so rapid toggles
 * produce one report for the final state. Destruction reports inactive at once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

// ===================注册组件类
public class WCGCustomShopMgr : WCGSingleton<WCGCustomShopMgr>
{
    private Action<WCGGGUIMonoCustomShopBar> wndActivatedEvent;
    private Action<WCGGGUIMonoCustomShopBar> wndDisactivatedEvent;

    public void OnWndActivated(WCGGGUIMonoCustomShopBar matchItem)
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
    /// <summary>
    /// Null bars are dropped here, so handlers never receive null.
    /// </summary>
    public void OnWndInactivated(WCGGGUIMonoCustomShopBar matchItem)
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

    public void SetWndActivatedEvent(Action<WCGGGUIMonoCustomShopBar> ac)
    {
        if (ac == null)
        {
            return;
        }
        this.wndActivatedEvent = ac;
    }

    public void SetWndInactivatedEvent(Action<WCGGGUIMonoCustomShopBar> ac)
    {
        if (ac == null)
        {
            return;
        }
        this.wndDisactivatedEvent = ac;
    }

}


// 自定义UI商品
public class WCGGGUIMonoCustomShopBar : WCGGGUIMonoCommonShopBar
{
    private bool _m_bNeedCheck = false;

    public EWCGShopType shopType;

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
        // Cleared so that a check still queued from the preceding disable exits without sending a
        // second inactive report.
        _m_bNeedCheck = false;
        WCGSingleton<WCGCustomShopMgr>.instance.OnWndInactivated(this);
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
            WCGSingleton<WCGCustomShopMgr>.instance.OnWndActivated(this);
        }
        else
        {
            WCGSingleton<WCGCustomShopMgr>.instance.OnWndInactivated(this);
        }
    }
}
