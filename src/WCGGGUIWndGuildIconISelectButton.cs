/*
 * One selectable button for a guild icon entry: after init it wires its click and wraps the icon
 * in a texture window, setItem stores the entry and loads its texture, and a click hands the
 * button itself to onClickSelectButton. Reset frees only the texture; discard also drops the
 * wrapper.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndGuildIconISelectButton : _ATWCGGGUIWndCommonSelectButton<WCGGGUIMonoCommonSelectButton>
{
    public WCGGuildIconRefObj guildIconRef { get { return _m_frGuildIconRef; } }

    private WCGGuildIconRefObj _m_frGuildIconRef;

    private WCGGuiWndTexture _m_wIconWnd;

    public Action<WCGGGUIWndGuildIconISelectButton> onClickSelectButton;
    //-------------------------------------------------------------------
    public WCGGGUIWndGuildIconISelectButton(WCGGGUIMonoCommonSelectButton _wnd) : base(_wnd)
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
            _m_wIconWnd = new WCGGuiWndTexture(wnd.icon);
        }
    }
    protected override void _onClickSelectButton(GameObject _go)
    {
        if (null != onClickSelectButton)
        {
            // Passes the button rather than the entry, so the listener can read guildIconRef and
            // also work on the button that was clicked.
            onClickSelectButton(this);
        }
    }
    public void setItem(WCGGuildIconRefObj _iconRef)
    {
        _m_frGuildIconRef = _iconRef;
        // A null entry hides the button and leaves the icon as it was.
        if (_m_frGuildIconRef == null)
        {
            hideWnd();
            return;
        }
        // A non-null entry shows the button again, so a button hidden by an earlier null entry
        // comes back when reused.
        showWnd();
        if (_m_wIconWnd != null)
        {
            _m_wIconWnd.setTexture(_iconRef.texIcon);
        }
    }
}
