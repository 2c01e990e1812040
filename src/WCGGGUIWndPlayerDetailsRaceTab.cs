/*
 * Wraps one race tab of the lineup bar. A common tab handles the visuals and the click, and each
 * click is passed to clickDelegate with this wrapper so the owner knows which race and team to
 * show.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndPlayerDetailsRaceTab : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoPlayerDetailsRaceTab>
{
    #region Member
    public System.Action<WCGGGUIWndPlayerDetailsRaceTab>        clickDelegate;
    private WCGGGUIWndCommonTab _m_wTab;
    #endregion

    #region Property
    /// <summary>
    /// Team and race ids come from the prefab mono and are -1 when it is missing.
    /// </summary>
    public long teamId
    {
        get { return wnd != null ? wnd.teamId : -1; }
    }
    public long raceId
    {
        get { return wnd != null ? wnd.raceId : -1; }
    }
    #endregion

    #region Method
    public WCGGGUIWndPlayerDetailsRaceTab(WCGGGUIMonoPlayerDetailsRaceTab _wnd) : base(_wnd) { }

    protected override void _onDiscard()
    {
        if (_m_wTab != null)
        {
            _m_wTab.discard();
        }
    }
    protected override void _onHideWnd() { }
    protected override void _onReset() { }
    protected override void _onShowWnd() { }
    /// <summary>
    /// The common tab is created only when the mono exists; without it, setTabState and clicks do
    /// nothing.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (wnd != null)
        {
            _m_wTab = new WCGGGUIWndCommonTab(wnd);
            _m_wTab.clickEvent = _tabClick;
        }
    }
    public void setTabState(bool _isSelected)
    {
        if (_m_wTab != null)
        {
            _m_wTab.setState(_isSelected);
        }
    }

    /// <summary>
    /// The clicked object is ignored; the owner receives this wrapper instead.
    /// </summary>
    private void _tabClick(GameObject _go)
    {
        if (clickDelegate != null && wnd != null)
        {
            clickDelegate(this);
        }
    }
    #endregion
}
