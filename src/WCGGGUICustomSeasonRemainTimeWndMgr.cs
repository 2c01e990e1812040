/*
 * Shows a season countdown window when the season-remain-time manager reports its view activated,
 * and discards that window when the same view is reported inactive. The manager class subscribes
 * its two handlers once in Init and is a mono task that queues itself again after each run. The
 * window class starts a per-frame task on show, listens for the season-info message and then
 * requests season info. The reply sets an absolute end time. Each frame turns that end time into
 * whole seconds left and redraws the label only when the whole-second value changes.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUICustomSeasonRemainTimeWndMgr : _IALBaseMonoTask
{
    /// <summary>
    /// Guards Init so the two handlers are registered with the season manager at most once.
    /// </summary>
    private bool _m_bInited = false;
    private WCGGGUIWndCustomSeasonRemainTime _m_wWnd;

    public WCGGGUICustomSeasonRemainTimeWndMgr()
    {
        ALMonoTaskMgr.instance.addMonoTask(this);
    }

    public void Init()
    {
        if (_m_bInited == true)
        {
            return;
        }
        WCGSingleton<WCGCustomSeasonRemianTimeMgr>.instance.SetWndActivatedEvent(DealWndActivated);
        WCGSingleton<WCGCustomSeasonRemianTimeMgr>.instance.SetWndInactivatedEvent(DealWndInactivated);
        _m_bInited = true;
    }

    /// <summary>
    /// Each non-null activated view is wrapped in a new window object, which replaces the reference
    /// held before and is shown at once.
    /// </summary>
    public void DealWndActivated(WCGGGUIMonoCustomSeasonRemainTime _wnd)
    {
        if (null == _wnd)
        {
            return;
        }
        _m_wWnd = new WCGGGUIWndCustomSeasonRemainTime(_wnd);
        _m_wWnd.showWnd();
    }

    /// <summary>
    /// Views other than the one the current wrapper was built on are ignored, so a late
    /// inactivation for an earlier view cannot discard the current window; the wrapper stays
    /// referenced after discard.
    /// </summary>
    public void DealWndInactivated(WCGGGUIMonoCustomSeasonRemainTime _wnd)
    {
        if (null == _wnd || null == _m_wWnd || _m_wWnd.wnd != _wnd)
        {
            return;
        }
        _m_wWnd.discard();
    }

    public void deal()
    {
        _updateWnds();

        // Queues itself again with 0.5f after each run, which is what keeps this task recurring.
        ALMonoTaskMgr.instance.addMonoTask(this, 0.5f);
    }

    private void _updateWnds()
    {
        
    }
    
}


public class WCGGGUIWndCustomSeasonRemainTime : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCustomSeasonRemainTime>
{
    /// <summary>
    /// Absolute end time on the realtimeSinceStartup clock, not a duration.
    /// </summary>
    private float _m_lCountdownTime;
    private float _m_lCurLeftTime;
    /// <summary>
    /// Starts stopped, so the frame task does nothing until the first season-info reply arrives.
    /// </summary>
    private bool _m_bIsStopTime = true;
    /// <summary>
    /// Last whole-second value drawn; it starts at 0, so a countdown that begins below one second
    /// never triggers a redraw.
    /// </summary>
    private long _m_lWinShowTime;
    private WCGMonoTaskFrameCall _m_ftFrameTask;

    public WCGGGUIWndCustomSeasonRemainTime(WCGGGUIMonoCustomSeasonRemainTime _wnd) : base (_wnd)
    {
        
    }

    /// <summary>
    /// _initUpdateTask discards any earlier frame task first, so showing again leaves only one
    /// running.
    /// </summary>
    protected override void _onShowWnd()
    {
        _initUpdateTask();

        WinMsg.RegisterMsg(WinMsgType.ON_GET_SEASON_INFO, _onGetSeasonInfo);
        WCGSingleton<WCGSeasonMgr>.instance.reqSeasonInfo();
    }

    /// <summary>
    /// After unregistering, a season-info reply that arrives while hidden cannot restart the
    /// countdown.
    /// </summary>
    protected override void _onHideWnd()
    {
        _discardUpdateTask();

        WinMsg.UnregisterMsg(WinMsgType.ON_GET_SEASON_INFO, _onGetSeasonInfo);
    }

    protected override void _onReset()
    {
        
    }

    protected override void _onDiscard()
    {
        
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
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
        if (_m_bIsStopTime)
        {
            return;
        }

        // Example: a reply of 90 at realtime 100 gives an end time of 190; at 145.7 the time left
        // is 44.3 and 44 is shown. Once the time left drops below 0 the task stops.
        _m_lCurLeftTime = _m_lCountdownTime - Time.realtimeSinceStartup;
        if (_m_lCurLeftTime < 0)
        {
            _m_bIsStopTime = true;
            return;
        }

        // Truncating to long makes the label change once per second; when the time left passes
        // from 1.x to 0.x the value 0 is drawn, which hides the time object.
        if (_m_lWinShowTime != (long)_m_lCurLeftTime)
        {
            _m_lWinShowTime = (long)_m_lCurLeftTime;
            _setCountdownTimeView(_m_lWinShowTime);
        }
    }

    private void _setCountdownTimeView(long _time)
    {
        if (null == wnd)
        {
            return;
        }
        // Zero or negative time hides the time object instead of showing a zero label.
        if (_time <= 0)
        {
            ALUGUICommon.setGameObjEnable(wnd.timeGo, false);
            return;
        }
        ALUGUICommon.setGameObjEnable(wnd.timeGo, true);
        ALUGUICommon.setLabelTxt(wnd.txtTime, LANRARIATimeUtil.SecondsToTime_Two((float)_time));
    }

    private void _onGetSeasonInfo(params object[] objs)
    {
        // objs[1] is added to the current time as seconds remaining; the unboxing cast needs a
        // boxed long, or it throws InvalidCastException.
        _m_lCountdownTime = (long)objs[1] + Time.realtimeSinceStartup;
        _m_bIsStopTime = false;
    }

}
