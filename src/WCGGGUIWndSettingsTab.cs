/*
 * Wraps one settings tab so a click reports the tab's `EWCGSettingsType`. On init, it builds a
 * `WCGGGUIWndCommonTab` over the same view and subscribes `_onTabClick`. That handler forwards
 * `wnd.type` to the owner's `clickEvent`. `setToggleState` changes the tab's visual state without
 * raising the event.
 */
using GarvaFen;
using System;
using UnityEngine;

public class WCGGGUIWndSettingsTab : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoSettingsTab>
{
    /// <summary>
    /// Owner callback receiving the settings type of the clicked tab. It is cleared on discard.
    /// </summary>
    private System.Action<EWCGSettingsType> _m_dClickEvent = null;

    /// <summary>
    /// Common tab helper that handles the click and visual state. It stays null if the view was
    /// missing at init.
    /// </summary>
    private WCGGGUIWndCommonTab _m_wTab = null;
    //-------------------------------------------------------------
    public WCGGGUIWndSettingsTab(WCGGGUIMonoSettingsTab _wnd)
        : base(_wnd)
    {

    }
    //---------------------------------------------------------------
    public System.Action<EWCGSettingsType> clickEvent
    {
        get
        {
            return _m_dClickEvent;
        }
        set
        {
            _m_dClickEvent = value;
        }
    }
    //-------------------------------------------------------------
    protected override void _onDiscard()
    {
        _m_dClickEvent = null;

        // Discards the inner tab helper along with this wrapper.
        if (null != _m_wTab)
        {
            _m_wTab.discard();
        }
    }
    //---------------------------------------------------------------
    protected override void _onHideWnd()
    {

    }
    //----------------------------------------------------------
    protected override void _onReset()
    {

    }
    //----------------------------------------------------------
    protected override void _onShowWnd()
    {
    }
    //----------------------------------------------------------
    protected override void _onWndInitDone()
    {
        if (null != wnd)
        {
            _m_wTab = new WCGGGUIWndCommonTab(wnd);
            // Subscribes with `+=`, so a second init on the same helper would not remove an
            // earlier handler.
            _m_wTab.clickEvent += _onTabClick;
        }
    }
    //----------------------------------------------------------
    private void _onTabClick(GameObject _btn)
    {
        if (null != _m_dClickEvent)
        {
            // Reports the type configured on the view, not the clicked GameObject.
            _m_dClickEvent(wnd.type);
        }
    }
    //----------------------------------------------------------
    public void setToggleState(bool _isSelected)
    {
        // `setToggleState` updates the visual state only and does not raise `clickEvent`.
        if (null != _m_wTab)
        {
            _m_wTab.setState(_isSelected);
        }
    }
}
