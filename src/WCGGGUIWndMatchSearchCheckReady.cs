/*
 * Runs the match ready-check window: one grid per team, a countdown label and a confirm button.
 * onAllDataUpdate sets the countdown once, fills each grid by camp side and shows the window.
 * Showing starts a per-frame task that redraws the countdown, and hiding stops it. The confirm
 * button only sends a request; the ready display changes when the local player's row reports it.
 * The window resets when AllPlayerReady fires and unsubscribes from the manager on discard.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;
using System;

/// <summary>
/// Ready-check window showing both teams and a countdown. It is fed by the LANRARIACheckReadyMgr events
/// subscribed in _onWndInitDone.
/// </summary>
public class WCGGGUIWndMatchSearchCheckReady : _AWCGGGUIBasicWnd<WCGGGUIMonoMatchSearchCheckReady>
{
    /// <summary>
    /// Countdown length in seconds, taken from the first data update; zero means not set yet, which
    /// is why reset and discard put it back to zero.
    /// </summary>
    private double _m_fCountDownTime;
    /// <summary>
    /// Last whole-second value written to the label, so the text is rebuilt only when the shown
    /// second changes.
    /// </summary>
    private int lastTimeS = 0;
    private WCGGGUIWndCheckReadyGrid _m_wSelfGrid;
    private WCGGGUIWndCheckReadyGrid _m_wEnemyGrid;

    private WCGMonoTaskFrameCall _m_ftFrameTask = null;

    /// <summary>
    /// Created eagerly; the instance getter also rebuilds it if it is ever null.
    /// </summary>
    private static WCGGGUIWndMatchSearchCheckReady _g_instance = new WCGGGUIWndMatchSearchCheckReady();

    protected WCGGGUIWndMatchSearchCheckReady() : base(EALUIWndLayer.ADDITION) { }

    public static WCGGGUIWndMatchSearchCheckReady instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndMatchSearchCheckReady();
            }
            return _g_instance;
        }
    }

    public double CountDownTime
    {
        get { return _m_fCountDownTime; }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoMatchSearchCheckReady.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoMatchSearchCheckReady.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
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
        if(_m_wSelfGrid != null)
        {
            _m_wSelfGrid.resetWnd();
        }
        if(_m_wEnemyGrid != null)
        {
            _m_wEnemyGrid.resetWnd();
        }
        _m_fCountDownTime = 0;
        lastTimeS = 0;
    }

    protected override void _onDiscard()
    {
        if (_m_wSelfGrid != null)
        {
            _m_wSelfGrid.discard();
        }
        _m_wSelfGrid = null;
        if (_m_wEnemyGrid != null)
        {
            _m_wEnemyGrid.discard();
        }
        _m_wEnemyGrid = null;
        WCGSingleton<LANRARIACheckReadyMgr>.instance.AllDataUpdata -= onAllDataUpdate;
        WCGSingleton<LANRARIACheckReadyMgr>.instance.AllPlayerReady -= resetWnd;
        _m_fCountDownTime = 0;
    }

    protected override void _onWndInitDone()
    {
        if(null == wnd)
        {
            return;
        }
        if (wnd.selfGrid != null)
        {
            _m_wSelfGrid = new WCGGGUIWndCheckReadyGrid(wnd.selfGrid);
        }
        if (wnd.enemyGrid != null)
        {
            _m_wEnemyGrid = new WCGGGUIWndCheckReadyGrid(wnd.enemyGrid);
        }

        WCGSingleton<LANRARIACheckReadyMgr>.instance.AllDataUpdata += onAllDataUpdate;
        WCGSingleton<LANRARIACheckReadyMgr>.instance.AllPlayerReady += resetWnd;
        ALUGUICommon.combineBtnClick(wnd.comfirmBrn, _onComfirmBtnclick);

        // The ready display starts off and is turned on only through setReady calls from the local
        // player's row.
        setReady(false);
        _m_fCountDownTime = 0;
    }

    public void _onComfirmBtnclick(GameObject _go)
    {
        WCGSingleton<LANRARIACheckReadyMgr>.instance.reqCheckReadyComfirm();
    }

    private void _discardUpdateTask()
    {
        if(_m_ftFrameTask != null)
        {
            _m_ftFrameTask.discard();
        }
        _m_ftFrameTask = null;
    }
    private void _initUpdateTask()
    {
        // Any earlier task is discarded first, so repeated shows do not leave two tasks running.
        _discardUpdateTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_update);
    }
    void _update()
    {
        // Remaining seconds are the rounded-up countdown minus the whole seconds spent in the
        // player's current state, clamped at zero. Example: remainTime 75500 ms gives 75.5,
        // rounded up to 76; with 3.7 s elapsed, 3 is subtracted, leaving 73, shown as 01:13.
        int _showValue = Mathf.Max(0, (int)Math.Ceiling(_m_fCountDownTime) - (int)WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.statProcessTime);
        if (_showValue != lastTimeS)
        {
            lastTimeS = _showValue;
            ALUGUICommon.setLabelTxt(wnd.countDownText, string.Format("{0:D2}:{1:D2}", _showValue / 60, _showValue % 60));
        }
    }

    public void onAllDataUpdate(List<LANRARIAMatchSearchCampInfo> _campInfo, long _remainTime)
    {
        // Only the first update after a reset sets the countdown, so later updates carrying
        // smaller remaining times do not restart it; milliseconds are converted to seconds.
        if(_m_fCountDownTime == 0)
        {
            _m_fCountDownTime = _remainTime / 1000.0f;
        }
        if(_campInfo != null)
        {
            LANRARIAMatchSearchCampInfo _c = null;
            for(int i = 0; i < _campInfo.Count; ++i)
            {
                _c = _campInfo[i];
                if(_c == null)
                {
                    continue;
                }
                if(_c.IsSelfCamp && _m_wSelfGrid != null)
                {
                    _m_wSelfGrid.setPlayer(_c);
                }else if(!_c.IsSelfCamp && _m_wEnemyGrid != null)
                {
                    _m_wEnemyGrid.setPlayer(_c);
                }
            }
        }
        showWnd();
    }

    public void showCheckReadyFailed(List<long> _uids)
    {
        if(_uids == null)
        {
            return;
        }
        if(_m_wSelfGrid != null)
        {
            // The tip key ends with the enum name from the own-team grid, such as SELF or ENEMY,
            // so each case maps to its own translated text; the enemy grid is not consulted.
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*some_one_not_ready_" + _m_wSelfGrid.checkReadyTipType(_uids)));
        }
    }

    public void setReady(bool _isReady)
    {
        if(wnd != null)
        {
            wnd.setReady(_isReady);
        }
    }
}
