/*
 * Shows an activity's time label and delegates its step list to a step grid wrapper created when
 * the view initialises. While shown, it listens for player parameter changes and for server state
 * or update messages about its activity, and re-renders the step grid on each. Hiding unregisters
 * those listeners. refreshWindow stores the activity first, so later messages can be matched
 * against it.
 */
using GarvaFen;

public class WCGGGUIWndActivityItemDetailWnd : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoActivityItemDetailWnd>
{
    /// <summary>
    /// The last activity passed to refreshWindow, kept even when the view is missing; the event
    /// handlers compare its id and do nothing while it is null.
    /// </summary>
    private  WCGActivityInfo _m_aiActivity = null;

    private WCGGGUIWndActivityStepGrid _m_wActivityStepGrid = null;

    public WCGGGUIWndActivityItemDetailWnd(WCGGGUIMonoActivityItemDetailWnd _wnd) : base(_wnd) {}

    protected override void _onShowWnd() {
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, this._onPlayerInfoChg);
        WinMsg.RegisterMsg(WinMsgType.ON_ACTIVITY_SERVER_STATE_CHG, this._onActivityServerStateChg);
        WinMsg.RegisterMsg(WinMsgType.ON_ACTIVITY_UPDATE, this._onActivityUpdate);
        if (null != _m_wActivityStepGrid) {
            _m_wActivityStepGrid.showWnd();
        }
    }
    protected override void _onHideWnd() {
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, this._onPlayerInfoChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_ACTIVITY_SERVER_STATE_CHG, this._onActivityServerStateChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_ACTIVITY_UPDATE, this._onActivityUpdate);
    }
    protected override void _onReset() {
        if (null != _m_wActivityStepGrid) {
            _m_wActivityStepGrid.resetWnd();
        }
    }
    protected override void _onDiscard() {
        if (null != _m_wActivityStepGrid) {
            _m_wActivityStepGrid.discard();
        }
        _m_wActivityStepGrid = null;
    }
    /// <summary>
    /// The grid exists only if the view has a step grid reference, so every other method checks it
    /// for null.
    /// </summary>
    protected override void _onWndInitDone() {
        if (null == wnd) { return; }
        if (wnd.monoStepGrid != null) {
            _m_wActivityStepGrid = new WCGGGUIWndActivityStepGrid(wnd.monoStepGrid);
        }
    }

    public void refreshWindow(WCGActivityInfo _activity)
    {
        _m_aiActivity = _activity;
        if (null == wnd || null == _activity) {
            return;
        }
        if (null != _m_wActivityStepGrid) {
            _m_wActivityStepGrid.refreshWindow(_activity);
        }
        ALUGUICommon.setLabelTxt(wnd.txtActivityTime, _m_aiActivity.getActivityTime());
    }

    private void _onPlayerInfoChg(params object[] _objs)
    {
        if (null == wnd || null == _m_aiActivity) {
            return;
        }
        if (_m_wActivityStepGrid != null) {
            _m_wActivityStepGrid.refreshWindow(_m_aiActivity);
        }
    }
    private void _onActivityServerStateChg(params object[] _objs)
    {
        // The first message argument is the activity id and must be a boxed long, since it is
        // unboxed directly.
        if (null == _m_aiActivity || _m_aiActivity.id != (long)(_objs[0]))
        {
            return;
        }
        if (null != _m_wActivityStepGrid) {
            _m_wActivityStepGrid.refreshWindow(_m_aiActivity);
        }
    }
    private void _onActivityUpdate(params object[] _objs)
    {
        if (null == _m_aiActivity || _m_aiActivity.id != (long)(_objs[0]))
        {
            return;
        }
        if (null != _m_wActivityStepGrid) {
            _m_wActivityStepGrid.refreshWindow(_m_aiActivity);
        }
    }
}
