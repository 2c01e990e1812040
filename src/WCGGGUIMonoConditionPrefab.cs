/*
 * Reports this window's activation changes to WCGSubPrefabMgr. Enabling or disabling sets a
 * pending flag and queues _check for the next frame, which reports active or inactive from
 * activeInHierarchy. Destruction reports inactive at once.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

public class WCGGGUIMonoConditionPrefab : _AALBasicUIWndMono
{
    public List<WCGGGUIConditionPrefabInfo> loadInfoList = null;
    public int maxLoadCount;
    //通过这个来判断是否需要去做enable状态转化，避免一些异常（每时每刻不去Check一下，但也不用太频繁）
    private bool _m_bNeedCheck = false;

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
        _m_bNeedCheck = false;
        // Reported at once as inactivated, since a next-frame task may run after destruction.
        WCGSingleton<WCGSubPrefabMgr>.instance.OnWndInactivated(this);
    }

    protected void _check()
    {
        // Unity's overloaded null comparison makes a destroyed component equal null, so a task
        // still queued for it is skipped.
        if (!_m_bNeedCheck || null == this || null == gameObject)
            return;

        // Clearing the flag first makes a second task queued in the same frame (enable, then
        // disable) return early. Only one report goes out, based on the hierarchy state when the
        // first task runs.
        _m_bNeedCheck = false;

        if (gameObject.activeInHierarchy)
            WCGSingleton<WCGSubPrefabMgr>.instance.OnWndActivated(this);
        else
            WCGSingleton<WCGSubPrefabMgr>.instance.OnWndInactivated(this);
    }
}
