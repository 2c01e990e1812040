/*
 * Wraps one tab prefab in a common tab widget. Its click is forwarded to clickDelegate together
 * with this wrapper, so the owner can read the tab's type; setTabState switches the selected look
 * on or off.
 */
using UnityEngine;

using GarvaFen;


public class WCGGGUIWndPlayerDetailsHeadTab : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoPlayerDetailsHeadTab>
{
    /// <summary>
    /// Set by the owning window and cleared on discard, so no click reaches it after that.
    /// </summary>
    public System.Action<WCGGGUIWndPlayerDetailsHeadTab>       clickDelegate = null;

    private WCGGGUIWndCommonTab     _m_wTab = null;

    public WCGGGUIWndPlayerDetailsHeadTab(WCGGGUIMonoPlayerDetailsHeadTab _wnd) : base(_wnd) {}

    protected override void         _onDiscard()
    {
        clickDelegate = null;

        if (_m_wTab != null)
            _m_wTab.discard();
    }

    protected override void         _onHideWnd()
    {
        
    }

    protected override void         _onReset()
    {
        
    }

    protected override void         _onShowWnd()
    {
        
    }

    protected override void         _onWndInitDone()
    {
        if (wnd != null)
        {
            _m_wTab = new WCGGGUIWndCommonTab(wnd);
            _m_wTab.clickEvent = _onTabClick;
        }
    }

    private void                    _onTabClick(GameObject _go)
    {
        if (clickDelegate != null)
            clickDelegate(this);
    }

    public void setTabState(bool _isSelected)
    {
        if (_m_wTab != null)
            _m_wTab.setState(_isSelected);
    }
}
