/*
 * Drives one match-mode tile. Its team button checks that the player can start a match and then
 * either joins a team or creates one. While the tile is shown, a per-frame task polls the open
 * state for the tile's match type and counts down to its next change. When a countdown runs out,
 * the task asks the manager once to refresh the open state and then stops updating until the state
 * it reads flips.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndMatchMultiItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoMatchMultiItem>
{
    /// <summary>
    /// Set when the open countdown has expired and a refresh was requested, and cleared once the
    /// info reports closed; its partner does the same for the closed countdown.
    /// </summary>
    private bool _m_bIsStopTimeForEnable = false;
    private bool _m_bIsStopTimeForDisable = false;
    /// <summary>
    /// Last whole-second value drawn, shared by both branches, so the scales and labels are
    /// rewritten only when the displayed second changes.
    /// </summary>
    private long _m_lLastTime = 0;
    private WCGMonoTaskFrameCall _m_ftFrameTask;

    public WCGGGUIWndMatchMultiItem(WCGGGUIMonoMatchMultiItem _wnd)
        : base(_wnd)
    {
    }

    protected override void _onShowWnd()
    {
        _initUpdateTask();
    }
    protected override void _onHideWnd()
    {
        _discardUpdateTask();
    }
    protected override void _onReset()
    {
    }
    protected override void _onDiscard()
    {
    }
    protected override void _onWndInitDone()
    {
        if (null != wnd)
        {
            ALUGUICommon.combineBtnClick(wnd.BtnTeamFriend, _onClickTeamFriend);
        }
    }

    private void _onClickTeamFriend(GameObject _go)
    {
        // The checks run in order: the player must be idle, the function must be unlocked and
        // matching must be allowed. Each failure shows a centre tip and stops.
        if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state != EWCGUserClientState.IDLE)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*in_the_state", WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*" + WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state)));
            return;
        }
        EWCGUnlockType openType = WCGSingleton<WCGUnlockFuncMgr>.instance.GetFuncLockType(wnd.unlockFuncType);
        if (openType == EWCGUnlockType.LOCK)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unlock_soon_" + wnd.matchType, WCGSingleton<WCGUnlockFuncMgr>.instance.getUnlockLevel(EWCGLockFuncType.QUALIFYING_2V2)));
            return;
        }
        if (!WCGSingleton<WCGPlayerMgr>.instance.checkEnableMatch())
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*forbid_to_match"));
            return;
        }
        // A player already listed as a team member gets the team member queue node instead of a
        // new create-team request for this match type.
        WCGTeamMemberInfo teamInfo = WCGSingleton<WCGTeamMemberMgr>.instance.getTeamMemberInfoByUID(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID);

        if (null != teamInfo)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueTeamMemberNode());
            return;
        }
        WCGSingleton<WCGTeamMemberProtocol>.instance.sendCreateTeamMsg(wnd.matchType);
    }

    private void _discardUpdateTask()
    {
        if (null != _m_ftFrameTask) {
            _m_ftFrameTask.discard();
        }
        _m_ftFrameTask = null;
    }
    private void _initUpdateTask(){
        // Discarding first keeps repeated shows from leaving more than one frame task running.
        _discardUpdateTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_onTimerUpdate);
    }

    private void _onTimerUpdate()
    {
        if (null == wnd)
        {
            return;
        }
        WCGMatchOpenStateInfo _info = null;
        _info = WCGSingleton<WCGAllTpyeMatchBaseInfoMgr>.instance.getOpenStateInfoWithType(wnd.matchType);
        if (null == _info)
        {
            return;
        }
        if (_info.IsOpen)
        {
            _m_bIsStopTimeForDisable = false;
            if (_m_bIsStopTimeForEnable)
            {
                return;
            }
            // Compares CountDownTime with the truncated Time.realtimeSinceStartup. For example,
            // 120 - (long)100.7 gives 20 seconds left, and at 121 seconds the result is -1.
            int leftTime = (int)(_info.CountDownTime - (long)Time.realtimeSinceStartup);
            // A CountDownTime of zero or less never triggers a refresh request.
            if (leftTime < 0 && _info.CountDownTime > 0)
            {
                // The flag stays set until the info reports closed, so one expiry sends one
                // request however many frames pass before the reply.
                _m_bIsStopTimeForEnable = true;
                WCGSingleton<WCGAllTpyeMatchBaseInfoMgr>.instance.reqMatchOpenState();
            }
            else if (leftTime != _m_lLastTime)
            {
                _m_lLastTime = leftTime;
                ALUGUICommon.setUIObjScale(wnd.goDisable, 0);
                ALUGUICommon.setUIObjScale(wnd.goEnable, 1);
                ALUGUICommon.setLabelTxt(wnd.txtEnableTime, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*disable" + wnd.matchType, LANRARIATimeUtil.SecondsToTime_hms(leftTime)));
            }
        }
        else
        {
            _m_bIsStopTimeForEnable = false;
            if (_m_bIsStopTimeForDisable)
            {
                return;
            }
            int leftTime = (int)(_info.CountDownTime - (long)Time.realtimeSinceStartup);
            if (leftTime < 0 && _info.CountDownTime > 0)
            {
                _m_bIsStopTimeForDisable = true;
                WCGSingleton<WCGAllTpyeMatchBaseInfoMgr>.instance.reqMatchOpenState();
            }
            else if (leftTime != _m_lLastTime)
            {
                _m_lLastTime = leftTime;
                ALUGUICommon.setUIObjScale(wnd.goDisable, 1);
                ALUGUICommon.setUIObjScale(wnd.goEnable, 0);
                ALUGUICommon.setLabelTxt(wnd.txtDisableTime, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*enable" + wnd.matchType, LANRARIATimeUtil.SecondsToTime_hms(leftTime)));
            }
        }
    }
}
