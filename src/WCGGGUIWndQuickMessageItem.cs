/*
 * Turns a quick-message record into a selectable button. setMessageItem translates the record's
 * text key onto both of the button's labels, and a click hands this item to clickSelectDelegate
 * for the owner to handle.
 */
using UnityEngine;
using System;
using GarvaFen;

public class WCGGGUIWndQuickMessageItem : _ATWCGGGUIWndCommonSelectButton<WCGGGUIMonoCommonSelectButton>
{
    public	WCGGGUIWndQuickMessageItem(
        WCGGGUIMonoCommonSelectButton _wnd) 
        : base(_wnd)
    {
    }

    private     WCGQuickMessageRefObj           _m_qmrMessageRef = null;

    public   WCGQuickMessageRefObj messageRef { get { return _m_qmrMessageRef; } }

    public      System.Action<WCGGGUIWndQuickMessageItem>        clickSelectDelegate;

// Member methodes:
    protected override void     _onReset()
    {
    }

    protected override void     _onDiscard()
    {
        base._onDiscard();

        // Drops the listener so a discarded item no longer calls back into its owner.
        clickSelectDelegate = null;
    }

    protected override void     _onWndInitDone()
    {
        base._onWndInitDone();
    }

    protected override void     _onClickSelectButton(GameObject _go)
    {
        if(clickSelectDelegate != null)
            clickSelectDelegate(this);
    }

	//--------------------- 简化操作接口 -------------------------
    public void setMessageItem(WCGQuickMessageRefObj _messageRef)
    {
        _m_qmrMessageRef = _messageRef;

        // A null record hides the button; the labels keep their old text.
        if(_m_qmrMessageRef == null)
        {
            hideWnd();
            return;
        }

        string  strMessage = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_messageRef.message_text);

        // Both labels get the same translated string, so whichever one is visible shows the same
        // message.
        ALUGUICommon.setLabelTxt(wnd.txtTogBg, strMessage);
        ALUGUICommon.setLabelTxt(wnd.txtTogCheckMark, strMessage);
    }
}
