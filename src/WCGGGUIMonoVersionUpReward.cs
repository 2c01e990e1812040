using UnityEngine;
using GarvaFen;

// 版本更新奖励提示组件: rewardTip shows while the player has a version-up reward to take.
public class WCGGGUIMonoVersionUpReward : _AALBasicUIWndMono
{
    private bool _m_bNeedCheck = false;

    public GameObject rewardTip;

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
        WCGSingleton<WCGVersionUpRewardMgr>.instance.OnWndInactivated(this);
    }

    /// <summary>
    /// Reports the state seen on the next frame after enable or disable, at once on destroy.
    /// </summary>
    protected void _check()
    {
        if (false == _m_bNeedCheck || null == this || null == gameObject)
        {
            return;
        }
        _m_bNeedCheck = false;

        if (gameObject.activeInHierarchy)
        {
            WCGSingleton<WCGVersionUpRewardMgr>.instance.OnWndActivated(this);
        }
        else
        {
            WCGSingleton<WCGVersionUpRewardMgr>.instance.OnWndInactivated(this);
        }
    }
}
