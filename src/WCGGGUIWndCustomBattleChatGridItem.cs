/// <summary>
/// Fills one chat row of the custom battle room. The row gets a fixed room-type label and the
/// message text. It then takes the label and message colours from the first entry in the mono's
/// chatItemInfoList whose type equals the given chat type. The lifecycle overrides do nothing.
/// refreshChatInfo returns at once when the window is missing or the message is null or empty.
/// </summary>
public class WCGGGUIWndCustomBattleChatGridItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCustomBattleChatGridItem>
{
    public WCGGGUIWndCustomBattleChatGridItem(WCGGGUIMonoCustomBattleChatGridItem _wnd) : base(_wnd)
    {

    }

    protected override void _onDiscard()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
    }

    public void refreshChatInfo(EWCGChatType _chatType,string _chatMsg)
    {
        if (null == wnd || null == _chatMsg || _chatMsg.Length < 1)
        {
            return;
        }
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtChatTypeName, "(房间)");
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtChat, _chatMsg);
        WCGChatItemInfo chatItemInfo = null;
        // When no entry matches _chatType, both labels keep whatever colours they had before,
        // because only a match recolours them.
        for (int i = 0; i < wnd.chatItemInfoList.Count; ++i)
        {
            chatItemInfo = wnd.chatItemInfoList[i];
            if (null != chatItemInfo && chatItemInfo.type == _chatType)
            {
                if (null != wnd.txtChatTypeName && wnd.txtChat)
                {
                    GarvaFen.ALUGUICommon.setUIObjColor(wnd.txtChatTypeName, chatItemInfo.typeColor);
                    GarvaFen.ALUGUICommon.setUIObjColor(wnd.txtChat, chatItemInfo.msgColor);
                }
                break;
            }
        }
    }
}
