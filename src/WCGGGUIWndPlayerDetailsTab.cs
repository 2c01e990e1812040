/*
 * Wraps a player-details tab. A common tab does the visuals and the click, the click is passed to
 * clickDelegate with this wrapper, and setTabState drives the selected look.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndPlayerDetailsTab : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoPlayerDetailsTab>
{
    #region Member
    public System.Action<WCGGGUIWndPlayerDetailsTab>        clickDelegate;
    private WCGGGUIWndCommonTab _m_wTab;
    #endregion

    #region Method
    public WCGGGUIWndPlayerDetailsTab(WCGGGUIMonoPlayerDetailsTab _wnd) : base(_wnd) { }
    /// <summary>
    /// Drops the delegate so the owner is no longer called, then discards the common tab.
    /// </summary>
    protected override void _onDiscard()
    {
        clickDelegate                                           = null;
        if (_m_wTab != null)
        {
            _m_wTab.discard();
        }
    }
    protected override void _onHideWnd() { }
    protected override void _onReset() { }
    protected override void _onShowWnd() { }
    protected override void _onWndInitDone()
    {
        if (wnd != null)
        {
            _m_wTab = new WCGGGUIWndCommonTab(wnd);
            _m_wTab.clickEvent = _onTabClick;
        }
    }

    /// <summary>
    /// Unlike the race tab, this passes the click on even if the mono is missing; it only needs a
    /// delegate.
    /// </summary>
    private void _onTabClick(GameObject _go)
    {
        if (clickDelegate != null)
        {
            clickDelegate(this);
        }
    }

    public void setTabState(bool _isSelected)
    {
        if (_m_wTab != null)
        {
            _m_wTab.setState(_isSelected);
        }
    }
    #endregion
}
