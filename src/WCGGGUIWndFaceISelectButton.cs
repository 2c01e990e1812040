/*
 * One selectable button for an in-battle face entry. After window init it wires its click handler
 * and wraps the icon in a texture window; setItem stores the entry and loads its icon, and a click
 * hands the stored entry to onClickSelectButton. Reset frees only the loaded texture, while
 * discard also drops the wrapper.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndFaceISelectButton : _ATWCGGGUIWndCommonSelectButton<WCGGGUIMonoCommonSelectButton>
{
    public WCGFaceInBattleRefObj faceRef { get { return _m_frFaceRef; } }

    private WCGFaceInBattleRefObj _m_frFaceRef;

    private WCGGuiWndTexture _m_wIconWnd;

    public Action<WCGFaceInBattleRefObj> onClickSelectButton;
    //-------------------------------------------------------------------
    public WCGGGUIWndFaceISelectButton(WCGGGUIMonoCommonSelectButton _wnd) : base(_wnd)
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
        // Without a subscriber a click does nothing; the listener gets the stored entry, which is
        // null until setItem sets one.
        if (null != onClickSelectButton)
        {
            onClickSelectButton(_m_frFaceRef);
        }
    }
    public void setItem(WCGFaceInBattleRefObj _faceRef)
    {
        _m_frFaceRef = _faceRef;
        // A null entry hides the button; setItem never shows it, so the caller must show a hidden
        // button again before reusing it.
        if (_m_frFaceRef == null)
        {
            this.hideWnd();
            return;
        }
        if (_m_wIconWnd != null)
        {
            _m_wIconWnd.setTexture(_faceRef.icon);
        }
    }
}
