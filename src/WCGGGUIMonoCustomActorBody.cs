/*
 * Reports to the singleton WCGCustomActorBodyMgr when a custom actor body window becomes active or
 * inactive. The manager forwards each report to at most one registered handler for each direction.
 * The window queues a check for the next frame on enable or disable, and reports inactivity at
 * once when it is destroyed.
 */
using GarvaFen;
using UnityEngine;

public class WCGCustomActorBodyMgr : WCGSingleton<WCGCustomActorBodyMgr> {
    
    private System.Action<WCGGGUIMonoCustomActorBody> wndActivatedEvent;
    private System.Action<WCGGGUIMonoCustomActorBody> wndDisactivatedEvent;

    /// <summary>
    /// Null items are dropped, and a report is also discarded when no handler is registered.
    /// </summary>
    public void OnWndActivated(WCGGGUIMonoCustomActorBody matchItem){
        if (null == matchItem) {
            return;
        }

        if (null != wndActivatedEvent) {
            wndActivatedEvent(matchItem);
        }
    }

    public void OnWndInactivated(WCGGGUIMonoCustomActorBody matchItem){
        if (null == matchItem) {
            return;
        }

        if (null != wndDisactivatedEvent) {
            wndDisactivatedEvent(matchItem);
        }
    }

    /// <summary>
    /// A null argument is ignored, so these setters can replace a registered handler but never
    /// clear it.
    /// </summary>
    public void SetWndActivatedEvent(System.Action<WCGGGUIMonoCustomActorBody> ac) {
        if (null == ac) {
            return;
        }

        wndActivatedEvent = ac;
    }

    public void SetWndInactivatedEvent(System.Action<WCGGGUIMonoCustomActorBody> ac) {
        if (null == ac) {
            return;
        }

        wndDisactivatedEvent = ac;
    }
}

public class WCGGGUIMonoCustomActorBody : _AALBasicUIWndMono {
    public long actorId;
    public Transform actorBodyParent;
    public int actor_body_order_in_layer = 0;

    //表示每帧检查是否显示或消失, 节省不激活时的处理量
    private bool _m_bNeedCheck = false;

    protected void OnEnable() {
        // Deferring the check to the next frame makes several toggles within one frame collapse
        // into a single report of the final activeInHierarchy state.
        _m_bNeedCheck = true;
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(_check));
    }
    protected void OnDisable() {
        _m_bNeedCheck = true;
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(_check));
    }
    /// <summary>
    /// Reported at once here, because a deferred check would find the object destroyed and
    /// return without reporting. The flag is cleared here, so the task queued by OnDisable then
    /// does nothing.
    /// </summary>
    protected void OnDestroy() {
        _m_bNeedCheck = false;
        WCGSingleton<WCGCustomActorBodyMgr>.instance.OnWndInactivated(this);
    }

    //检查是否开启显示或是否消失
    protected void _check() {
        if (!_m_bNeedCheck || null == this || null == gameObject) {
            return;
        }

        _m_bNeedCheck = false;

        if (gameObject.activeInHierarchy) {
            WCGSingleton<WCGCustomActorBodyMgr>.instance.OnWndActivated(this);
        } else {
            WCGSingleton<WCGCustomActorBodyMgr>.instance.OnWndInactivated(this);
        }
    }
}
