/*
 * Hands itself to WCGSubPrefabMgr.DealAutoEffect so the registered handler can apply its auto
 * tutorial effects. Each enable queues a next-frame check, and OnDestroy runs the check at once.
 * The check forwards only while the object is active in the hierarchy. Disabling does nothing.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

public class WCGGUIMonoAutoTutorialEffectBtn : _AALBasicUIWndMono
{
    public List<WCGGGUIAutoTutorialEffectInfo> autoTutorialEffectList;
    public int maxCount;

    //通过这个来判断是否需要去做enable状态转化，避免一些异常（每时每刻不去Check一下，但也不用太频繁）
    private bool _m_bNeedCheck = false;

    void OnEnable()
    {
        _m_bNeedCheck = true;
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(_check));
    }

    void OnDestroy()
    {
        _m_bNeedCheck = true;
        _check();
    }

    protected void _check()
    {
        if (!_m_bNeedCheck || null == this || null == gameObject)
            return;

        // Cleared first, so repeated queued checks in one frame forward only once.
        _m_bNeedCheck = false;

        if (gameObject.activeInHierarchy)
            WCGSingleton<WCGSubPrefabMgr>.instance.DealAutoEffect(this);
    }
}
