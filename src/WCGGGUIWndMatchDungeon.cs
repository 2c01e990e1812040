/*
 * Wraps the dungeon match entry panel: after the widget finishes initialising, its select button
 * is wired to a handler that passes the panel's match type to whoever set clickDelegate, but only
 * if the player manager allows matching.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndMatchDungeon : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoMatchDungeon>
{
    public System.Action<EWCGMatchingType> clickDelegate;
    
    public WCGGGUIWndMatchDungeon(WCGGGUIMonoMatchDungeon _wnd)
        : base(_wnd)
    {

    }

    protected override void _onShowWnd()
    {
    }
    protected override void _onHideWnd()
    {
    }
    protected override void _onReset()
    {
    }
    protected override void _onDiscard()
    {
        // Dropping the callback on discard stops a discarded panel from calling back into its
        // owner.
        clickDelegate = null;
    }
    protected override void _onWndInitDone()
    {
        if (null == wnd) { return; }
        ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
    }

    private void _onClickSelectButton(GameObject _go)
    {
        // If the player manager disallows matching, the click is ignored silently and no tip is
        // shown.
        if (!WCGSingleton<WCGPlayerMgr>.instance.checkEnableMatch()) { return; }
        if (null != clickDelegate)
        {
            clickDelegate(wnd.matchType);
        }
    }
}
