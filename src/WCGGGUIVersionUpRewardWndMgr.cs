using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// 版本更新奖励文字: keeps the version-up reward tips (WCGGGUIMonoVersionUpReward) that are in
/// view; each shows its tip while the running client has a version-up reward not yet taken, and
/// all hide once the reward is taken.
/// </summary>
public class WCGGGUIVersionUpRewardWndMgr
{
    private bool _m_bInited = false;
    private List<WCGGGUIMonoVersionUpReward> _m_lMonoList = new List<WCGGGUIMonoVersionUpReward>();

    public void Init()
    {
        if (_m_bInited)
        {
            return;
        }
        WCGSingleton<WCGVersionUpRewardMgr>.instance.SetWndActivatedEvent(DealWndActivated);
        WCGSingleton<WCGVersionUpRewardMgr>.instance.SetWndInactivatedEvent(DealWndInactivated);
        _m_bInited = true;
    }

    public void DealWndActivated(WCGGGUIMonoVersionUpReward _wnd)
    {
        if (null == _wnd)
        {
            return;
        }
        if (!_m_lMonoList.Contains(_wnd))
        {
            _m_lMonoList.Add(_wnd);
        }
        ALUGUICommon.setGameObjEnable(_wnd.rewardTip, _hasReward());
    }

    public void DealWndInactivated(WCGGGUIMonoVersionUpReward _wnd)
    {
        _m_lMonoList.Remove(_wnd);
    }

    /// <summary>
    /// The server has given the reward: no tip shows any more.
    /// </summary>
    public void onGetRewardDown()
    {
        for (int i = _m_lMonoList.Count - 1; i >= 0; i--)
        {
            if (null == _m_lMonoList[i])
            {
                _m_lMonoList.RemoveAt(i);
                continue;
            }
            ALUGUICommon.setGameObjEnable(_m_lMonoList[i].rewardTip, false);
        }
    }

    /// <summary>
    /// As the tutorial condition C_NEW_VERSION: a reward band applies to the new client version and
    /// the player has taken a version reward before.
    /// </summary>
    private bool _hasReward()
    {
        if (null == WCGSingleton<WCGGame>.instance.mainCamera
            || null == WCGSingleton<WCGGame>.instance.mainCamera.ClientVersionInfo
            || null == WCGSingleton<WCGPlayerMgr>.instance.playerInfo)
        {
            return false;
        }
        if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LAST_TAKE_VERSION] == 0)
        {
            return false;
        }
        return null != WCGSingleton<WCGPlayerMgr>.instance.calNewVersionReward(WCGGameResCore.instance.NewClientVersion);
    }
}
