using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

/// <summary>
/// Loads the sub prefabs of loadInfoList (effects kept in the remote resources) under their
/// parents while it is in view. Its activation and deactivation are relayed to WCGSubPrefabMgr,
/// deferred one frame so several toggles give one report.
/// </summary>
public class WCGGGUIMonoRemoteEffectPrefab : _AALBasicUIWndMono
{
    public List<WCGGGUISubPrefabInfo> loadInfoList = null;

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
        WCGSingleton<WCGSubPrefabMgr>.instance.OnWndInactivated(this);
    }

    protected void _check()
    {
        if (!_m_bNeedCheck || null == this || null == gameObject)
            return;

        _m_bNeedCheck = false;

        if (gameObject.activeInHierarchy)
            WCGSingleton<WCGSubPrefabMgr>.instance.OnWndActivated(this);
        else
            WCGSingleton<WCGSubPrefabMgr>.instance.OnWndInactivated(this);
    }
}
