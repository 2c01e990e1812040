/*
 * Shows a matching screen with a loading tip and an elapsed-time counter, and after a configured
 * number of seconds sends the tutorial message that advances the dummy-match scene's next step.
 * Showing the window starts a per-frame task and the looping loading tip and records the start
 * time. The counter stays idle until setMaxUseTime enables ticking. Hiding discards the frame
 * task, and reset or discard bump an operation serial that the loading tip task is given.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndDummyMatch : _AWCGGGUIBasicWnd<WCGGGUIMonoMatch>
{
    static private WCGGGUIWndDummyMatch _g_instance = new WCGGGUIWndDummyMatch();

    /// <summary>
    /// Starts true so _update does nothing until setMaxUseTime is called; it is set true again once
    /// the time limit triggers.
    /// </summary>
    private bool _m_bIsStopTickTime = true;

    private long _m_lStartTimeSec;
    private long _m_lUseTimeSec;
    private long _m_lLastShowTime;
    private long _m_lMaxUseTime;

    private WCGGGUIWndLoadingTip _m_wLoadingTipWnd;

    private long _m_lOpSerialize;

    private WCGMonoTaskFrameCall _m_ftFrameTask;

    protected WCGGGUIWndDummyMatch(): base(GarvaFen.EALUIWndLayer.ADDITION)
    {
    }

    static public WCGGGUIWndDummyMatch instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndDummyMatch();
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

    override protected string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoMatch.assetPath;
        }
    }

    override protected string _monoObjName
    {
        get
        {
            return WCGGGUIMonoMatch.objName;
        }
    }

    override protected ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    override protected void _onShowWnd()
    {
        _initUpdateTask();

        _showLoadingTip();
        // Start time is truncated to whole seconds of real time, which Time.timeScale does not
        // affect.
        _m_lStartTimeSec = (long)Time.realtimeSinceStartup;
        _m_lUseTimeSec = 0;
        _m_lLastShowTime = 0;
        // Showing always stops ticking, so setMaxUseTime must be called after each show.
        _m_bIsStopTickTime = true;

        if (wnd != null)
        {
            // Moving to first sibling draws this view beneath its siblings.
            wnd.transform.SetAsFirstSibling();
        }

        ALUGUICommon.setLabelTxt(wnd.matchTypeName, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*SearchTpye_" + EWCGRoomType.CASUAL_1));
    }

    public void setMaxUseTime(int _maxUseTime)
    {
        _m_lMaxUseTime = _maxUseTime;
        _m_bIsStopTickTime = false;
    }

    override protected void _onHideWnd()
    {
        _discardUpdateTask();
    }

    override protected void _onReset()
    {
        if (_m_wLoadingTipWnd != null)
        {
            _m_wLoadingTipWnd.resetWnd();
        }
        _m_lOpSerialize += 1;
    }

    override protected void _onDiscard()
    {
        if (_m_wLoadingTipWnd != null)
        {
            _m_wLoadingTipWnd.discard();
        }
        _m_wLoadingTipWnd = null;
        _m_lOpSerialize += 1;
    }

    override protected void _onWndInitDone()
    {

        if (null == wnd)
            return;


        ALUGUICommon.setGameObjEnable(wnd.btnCancel, false);

        if (wnd.monoLoadingTip != null)
        {
            _m_wLoadingTipWnd = new WCGGGUIWndLoadingTip(wnd.monoLoadingTip);
        }

        ALUGUICommon.setLabelTxt(wnd.matchTypeName, string.Empty);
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
        // Any existing task is discarded first, so repeated shows never run two update tasks.
        _discardUpdateTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_update);
    }
     
    private void _update()
    {
        if (_m_bIsStopTickTime)
            return;
        _m_lUseTimeSec = (long)Time.realtimeSinceStartup - _m_lStartTimeSec;
        // Fires once when elapsed time exceeds the limit: with a limit of 10, the message goes out
        // at 11 seconds and ticking stops.
        if (_m_lUseTimeSec > _m_lMaxUseTime)
        {
            _m_bIsStopTickTime = true;
            WinMsg.SendMsg(WinMsgType.TUTORIAL_DEAL_NEXT_STEP_BUTTON, new object[] { _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneDummyMatch>.instance.executeNextStepIndex });
            return;
        }

        // The label changes only when the whole-second value changes; 75 seconds shows 01:15.
        if (_m_lUseTimeSec != _m_lLastShowTime)
        {
            _m_lLastShowTime = _m_lUseTimeSec;
            ALUGUICommon.setLabelTxt(wnd.countDownText, string.Format("{0:D2}:{1:D2}", (_m_lLastShowTime / 60), (_m_lLastShowTime % 60)));
        }
    }

    private void PlayAnim()
    {
        if (null == wnd)
            return;

        // Fires the animator's searchend trigger; does nothing without a view.
        wnd.anim.SetTrigger("searchend");
    }


    /// <summary>
    /// 显示加载提示
    /// </summary>
    private void _showLoadingTip()
    {
        // Each call takes a fresh serial; the task gets that value and a getter for the live one,
        // which differ after reset, discard or another call. The first lambda reports the window
        // gone or hidden.
        _m_lOpSerialize++;

        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskLoopShowLoadingTip(
            () => { return wnd == null || !isShow; },
            _m_lOpSerialize,
            _m_wLoadingTipWnd,
            () => { return _m_lOpSerialize; },
            _showLoadingTip));
    }
}
