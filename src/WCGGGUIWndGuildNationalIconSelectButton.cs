/*
 * One selectable button for a national icon entry, using a sprite wrapper for the icon: after init
 * it wires its click, setItem stores the entry and sets its icon, and a click hands the button
 * itself to onClickSelectButton. The wrapper is created only when the window has an icon object,
 * and it wraps the image icon object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndGuildNationalIconSelectButton : _ATWCGGGUIWndCommonSelectButton<WCGGGUIMonoCommonSelectButton>
{
    public WCGNationalIconRefObj nationalIconRef { get { return _m_frNationalIconRef; } }

    private WCGNationalIconRefObj _m_frNationalIconRef;

    private WCGGuiWndSprite _m_wIconWnd;

    public Action<WCGGGUIWndGuildNationalIconSelectButton> onClickSelectButton;
    //-------------------------------------------------------------------
    public WCGGGUIWndGuildNationalIconSelectButton(WCGGGUIMonoCommonSelectButton _wnd) : base(_wnd)
    {

    }
    //-------------------------------------------------------------------
    protected override void _onReset()
    {
        if (_m_wIconWnd != null)
        {
            _m_wIconWnd.discardTexture();
        }
    }
    //-------------------------------------------------------------------
    protected override void _onDiscard()
    {
        if (_m_wIconWnd != null)
        {
            _m_wIconWnd.discard();
        }
        _m_wIconWnd = null;
    }
    //-------------------------------------------------------------------
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
        if (wnd.icon != null)
        {
            _m_wIconWnd = new WCGGuiWndSprite(wnd.imgIcon);
        }
    }
    protected override void _onClickSelectButton(GameObject _go)
    {
        if (null != onClickSelectButton)
        {
            // The listener gets the button, from which nationalIconRef gives the chosen entry.
            onClickSelectButton(this);
        }
    }
    public void setItem(WCGNationalIconRefObj _iconRef)
    {
        _m_frNationalIconRef = _iconRef;
        // A null entry hides the button; a non-null one does not show it again, so a reused button
        // must be shown by the caller.
        if (_m_frNationalIconRef == null)
        {
            hideWnd();
            return;
        }
        if (_m_wIconWnd != null)
        {
            // The icon is set only when the wrapper exists; otherwise just the entry is stored.
            _m_wIconWnd.setTexture(_iconRef.texIcon);
        }
    }
}
