/*
 * Tracks a recharge cooldown whose length comes from the general config in milliseconds. init
 * reads that length once and starts a frame task. startRechargeCD opens the cooldown UI scene and
 * sets the end time. Each tick then updates the time left, and when it runs out the tick stops and
 * closes the scene. clearAll resets everything so that init can run again.
 */
using UnityEngine;

public class LANRARIARechargeCDMgr : WCGSingleton<LANRARIARechargeCDMgr>
{
    bool _m_bIsInit = false;
    float _m_fRechargeCDDoneTime;
    float _m_fLeftCDTime;
    bool _m_bIsStopTime;
    float _m_fRechargeCd = 0;   // 充值冷却的时间
    WCGMonoTaskFrameCall _m_ftFrameTask = null;

    public LANRARIARechargeCDMgr()
    {
    }

    public void init()
    {
        if (_m_bIsInit) { return; }
        _initUpdateTask();
        _m_bIsInit = true;
        // Converts milliseconds to seconds to match realtimeSinceStartup; for example, 3000 ms
        // gives 3.0.
        _m_fRechargeCd = (float)WCGSingleton<WCGRefCoreMgr>.instance.general.recharge_cd_ms / (float)1000;
    }

    public void clearAll()
    {
        _m_bIsInit = false;
        resetRechargeCD();
        _discardUpdateTask();
    }

    /// <summary>
    /// 重置充值cd时间
    /// </summary>
    public void resetRechargeCD()
    {
        _m_bIsStopTime = true;
        _m_fRechargeCDDoneTime = 0f;
        _m_fLeftCDTime = 0f;
    }

    public void startRechargeCD()
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneRechargeCD>.instance.enterScene();
        _m_fRechargeCDDoneTime = Time.realtimeSinceStartup + _m_fRechargeCd;
        // The time left stays 0 until the next tick, so isStillRechargeCD reports false right
        // after this call.
        _m_fLeftCDTime = 0;
        _m_bIsStopTime = false;
    }

    /// <summary>
    /// Reads only the value computed by the last tick and does not consult the clock itself.
    /// </summary>
    public bool isStillRechargeCD()
    {
        if (_m_fLeftCDTime > 0)
        {
            return true;
        }

        return false;
    }

    private void _discardUpdateTask()
    {
        if (_m_ftFrameTask != null)
        {
            _m_ftFrameTask.discard();
        }

        _m_ftFrameTask = null;
    }

    private void _initUpdateTask()
    {
        _discardUpdateTask();

        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_update);
    }

    private void _update()
    {
        if (_m_bIsStopTime) { return; }

        // Example: a 3 s cooldown started at 10.0 ends at 13.0. At 12.5 the result is 0.5; at 13.0
        // it is 0 and the tick stops.
        _m_fLeftCDTime = _m_fRechargeCDDoneTime - Time.realtimeSinceStartup;
        if (!isStillRechargeCD())
        {
            _m_bIsStopTime = true;
            if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneRechargeCD>.instance.isEntered)
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneRechargeCD>.instance.quitScene();
            }

            return;
        }
    }


}
