/*
 * Manages the matchmaking-in-progress window on the ADDITION layer. While it is shown, a frame
 * task copies the player state machine's current state process time into an mm:ss label. The
 * cancel button sends a cancel-normal-match request, and the match-type label follows the
 * check-ready manager's SearchingTypeChg event. A loading tip cycles through successive
 * WCGMonoTaskLoopShowLoadingTip tasks, each of which shows the tip, hides it and, when finished,
 * starts the next cycle. A long op serial ties each task to the window, and a task whose captured
 * value no longer matches stops without requeueing.
 */
using UnityEngine;

using GarvaFen;

public class WCGGGUIWndMatch : _AWCGGGUIBasicWnd<WCGGGUIMonoMatch> 
{
    #region 变量
    /// <summary>
    /// Realtime at which the window was last shown, exposed as startTime.
    /// </summary>
    float _m_fStarTime = 0;
    /// <summary>
    /// Last whole-second value written to the countdown label.
    /// </summary>
    int lastTimeS;
    WCGGGUIWndLoadingTip _m_wLoadingTipWnd;
    /// <summary>
    /// Bumped on reset, discard and each new tip cycle; each loop task compares it with the value
    /// it captured to decide whether it is still current.
    /// </summary>
    long _m_lOpSerialize = 0;
    WCGMonoTaskFrameCall _m_ftFrameTask;
    #endregion 变量
    #region API
    /// <summary>
    /// 单例
    /// </summary>
    static WCGGGUIWndMatch _g_instance = new WCGGGUIWndMatch();
    protected WCGGGUIWndMatch()
        : base(EALUIWndLayer.ADDITION)
    {

    }
    static public WCGGGUIWndMatch instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndMatch();
            }
            return _g_instance;
        }
    }

    public long opSerialize
    {
        get
        {
            return _m_lOpSerialize;
        }
    }

    public float startTime
    {
        get
        {
            return _m_fStarTime;
        }
    }
    #endregion API
    #region 接口
  

    protected override string _monoAssetPath
    {
        get
        {

            return WCGGGUIMonoMatch.assetPath;

        }
    }


    protected override string _monoObjName
    {
        get
        {

            return WCGGGUIMonoMatch.objName;
        }
    }


    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override  void _onShowWnd()
    {
        _m_fStarTime = Time.realtimeSinceStartup;
        _initUpdateTask();
        _showLoadingTip();
    }


    protected override void _onHideWnd()
    {
        _discardUpdateTask();
    }

    protected override void _onReset()
    {
        if (_m_wLoadingTipWnd != null)
        {
            _m_wLoadingTipWnd.resetWnd();
        }
        _m_lOpSerialize++;
    }

    protected override void _onDiscard()
    {
        if (_m_wLoadingTipWnd != null)
        {
            _m_wLoadingTipWnd.discard();
        }
        _m_wLoadingTipWnd = null;
        _m_lOpSerialize++;


        // Pairs with the subscription in _onWndInitDone, so the manager no longer calls into a
        // discarded window.
        WCGSingleton<LANRARIACheckReadyMgr>.instance.SearchingTypeChg -= this.onSearchTypeChg;
    }
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        { return; }
        ALUGUICommon.combineBtnClick(wnd.btnCancel, _onClickCancelBtn);

        if (wnd.monoLoadingTip != null)
        {
            _m_wLoadingTipWnd = new WCGGGUIWndLoadingTip(wnd.monoLoadingTip);
        }

        WCGSingleton<LANRARIACheckReadyMgr>.instance.SearchingTypeChg += this.onSearchTypeChg;
    }
    #endregion 接口


    public void onSearchTypeChg(string _searchName)
    {
        if (wnd != null)
        {
            ALUGUICommon.setLabelTxt(wnd.matchTypeName, _searchName);
        }
    }

    #region  按帧回调光柱
    void _discardUpdateTask()
    {
        if (_m_ftFrameTask != null)
        {
            _m_ftFrameTask.discard();
        }
        _m_ftFrameTask = null;
    }

    void _initUpdateTask()
    {
        _discardUpdateTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_update);
    }

    /// <summary>
    /// Redraws only when the whole-second value changes; for example, 125 seconds formats as 02:05.
    /// </summary>
    void _update()
    {
        int timeS = (int)WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.statProcessTime;
        if (timeS != lastTimeS)
        {
            lastTimeS = timeS;
            ALUGUICommon.setLabelTxt(wnd.countDownText, string.Format("{0:D2}:{1:D2}", timeS / 60, timeS % 60));
        }
    }

    void _onClickCancelBtn(GameObject _go)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_003_ReqCancelNormalMatch());
    }

    void PlayAnim()
    {
        if (null == wnd)
        {
            return;
        }
        wnd.anim.SetTrigger("searchend");
    }

    /// <summary>
    /// Incrementing before creating the task makes any earlier loop task stale. The new task stops
    /// once wnd is gone or the window is hidden, and when its cycle ends it calls this method again
    /// to begin another cycle with a fresh serial.
    /// </summary>
    void _showLoadingTip()
    {
        _m_lOpSerialize++;
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskLoopShowLoadingTip(() => { return null == wnd || !isShow; }, _m_lOpSerialize, _m_wLoadingTipWnd, () => { return _m_lOpSerialize; }, _showLoadingTip));
    }
    #endregion 按帧回调光柱
}

public class WCGMonoTaskLoopShowLoadingTip : _IALBaseMonoTask
{
    /// <summary>
    /// Falls back to 10 seconds of display and a 4-second gap when the tip's configured times are
    /// zero or less. Without a tip window both stay 0, but deal returns before using them.
    /// </summary>
    public WCGMonoTaskLoopShowLoadingTip(System.Func<bool> _checkStopFun, long _serialize, WCGGGUIWndLoadingTip _wndTip, System.Func<long> _getOrigSerialize, System.Action _onDoneAction)
    {
        _m_funCheckStop = _checkStopFun;
        _m_lSerialize = _serialize;
        wndTip = _wndTip;
        _m_funGetOrigSerialize = _getOrigSerialize;

        _m_fStartTime = Time.realtimeSinceStartup;
        if (wndTip != null && null != wndTip.wnd)
        {
            _m_fShowTime = wndTip.wnd.show_time > 0.0f ? wndTip.wnd.show_time : 10.0f;
            _m_fIntervalTime = wndTip.wnd.interval_time > 0.0f ? wndTip.wnd.interval_time : 4.0f;
        }
        doneCallBack = _onDoneAction;
    }

    public long Serialize
    {
        get
        {
            return _m_lSerialize;
        }
    }

    /// <summary>
    /// Each call shows the tip and measures the time since construction. With the 10 and 4
    /// defaults, the tip is hidden after 10 seconds, and after 14 the done callback runs instead of
    /// the task requeueing for the next frame. An early return on a stop condition, a serial
    /// mismatch or a missing tip ends the loop, because nothing requeues the task.
    /// </summary>
    public void deal()
    {
        if (_m_funCheckStop())
        {
            return;
        }

        if (null == _m_funGetOrigSerialize || _m_funGetOrigSerialize() != _m_lSerialize)
        {
            return;
        }
        if (wndTip == null || null == wndTip.wnd)
        {
            return;
        }
        wndTip.showWnd();
        float showTime = Time.realtimeSinceStartup - _m_fStartTime;
        if (showTime > _m_fShowTime)
        {
            wndTip.hideWnd();
        }

        if (showTime > _m_fShowTime + _m_fIntervalTime)
        {
            if (null != doneCallBack)
            {
                doneCallBack();
            }
        }
        else
        {
            ALMonoTaskMgr.instance.addNextFrameTask(this);
        }
    }

    float _m_fShowTime = 0;
    float _m_fIntervalTime = 0;

    long _m_lSerialize = 0;

    System.Func<bool> _m_funCheckStop;

    System.Func<long> _m_funGetOrigSerialize;
    float _m_fStartTime = 0;

    WCGGGUIWndLoadingTip wndTip;

    System.Action doneCallBack;
}
