/*
 * Select-button wrapper for one preset message: it holds the preset entry, shows its translated
 * text on both the unchecked and the checked label, and reports clicks to clickMsgDelegate with
 * itself as argument.
 */
using System;
using UnityEngine;

using GarvaFen;

public class WCGGGUIWndQuickChatMsgItem : _ATWCGGGUIWndCommonSelectButton<WCGGGUIMonoCommonSelectButton>
{
    public Action<WCGGGUIWndQuickChatMsgItem>                   clickMsgDelegate;

    private WCGQuickChatMsgRefObj                               _m_qmrMessageRef;

    public WCGGGUIWndQuickChatMsgItem(WCGGGUIMonoCommonSelectButton _wnd) : base(_wnd) { }

    public WCGQuickChatMsgRefObj                                messageRef  { get { return _m_qmrMessageRef; } }

    /// <summary>
    /// Clearing both fields drops the grid's handler and the entry along with the wrapper.
    /// </summary>
    protected override void _onDiscard()
    {
        base._onDiscard();

        clickMsgDelegate            = null;
        _m_qmrMessageRef            = null;
    }

    protected override void _onClickSelectButton(GameObject _go)
    {
        if(clickMsgDelegate != null)
        {
            clickMsgDelegate(this);
        }
    }

    /// <summary>
    /// A null entry is still stored and hides the button, so messageRef then reads null and the
    /// grid's click handler ignores it.
    /// </summary>
    public void setMessageItem(WCGQuickChatMsgRefObj _messageRef)
    {
        _m_qmrMessageRef                    = _messageRef;

        if(_m_qmrMessageRef == null)
        {
            hideWnd();
            return;    
        }

        string  _msgText                    = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_messageRef.message_text);

        ALUGUICommon.setLabelTxt(wnd.txtTogBg, _msgText);
        ALUGUICommon.setLabelTxt(wnd.txtTogCheckMark, _msgText);
    }
}
