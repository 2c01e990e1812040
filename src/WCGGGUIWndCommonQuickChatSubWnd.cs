/*
 * A quick-chat line that shows a chat type label and the speaker's message. setChatItemRef looks
 * up the translated name for the chat type and writes both texts through WCGColorTextWithChatType
 * with the same type value.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// UI部分的快捷聊天条目
/// </summary>
public class WCGGGUIWndCommonQuickChatSubWnd : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonQuickChatItem>
{
    public WCGGGUIWndCommonQuickChatSubWnd(WCGGGUIMonoCommonQuickChatItem _wnd) : base(_wnd)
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

    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
    }

    public void setChatItemRef(int _type,string _speaker,string _context)
    {
        // 设置聊天类型
        var tempTextTypeStr = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*chat_type_" + (EWCGChatType)_type);
        // The translation key is built from the enum name of _type; an int with no matching enum
        // member puts its digits into the key instead.
        WCGColorTextWithChatType.setContext(wnd.typeText, tempTextTypeStr, _type);
        // Speaker and message are joined as speaker:message, so "A" and "hi" give "A:hi".
        WCGColorTextWithChatType.setContext(wnd.chatText, string.Format("{0}:{1}", _speaker,_context), _type);
        
    }

}
