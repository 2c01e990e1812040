/*
 * Shows a one-line world chat preview. Each time the window is shown, it fills the label with the
 * newest chat message if that message is a non-system text message, and its open button queues the
 * world chat view.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 经典赛季主菜单
/// </summary>
public class WCGGGUIWndMainChat : _AWCGGGUIBasicWnd<WCGGGUIMonoMainChat>
{
    static WCGGGUIWndMainChat _g_instance = new WCGGGUIWndMainChat();
    public static WCGGGUIWndMainChat instance { get { return _g_instance; } }

    protected override string _monoAssetPath { get { return WCGGGUIMonoMainChat.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoMainChat.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    public WCGGGUIWndMainChat() : base(EALUIWndLayer.NORMAL)
    {
        //nothing
    }

    protected override void _onShowWnd()
    {
        LANRARIAChatDataInfo lastMsg = LANRARIAChatInfo.instance.chatDataMgr.getLastMsg();
        // System messages and non-text messages are skipped, leaving whatever the label showed
        // before.
        if (null != lastMsg && lastMsg.msgFlag != EWCGChatMsgFlag.SYS && lastMsg.msgType == EWCGChatMsgType.TEXT)
        {
            setShowMsg(lastMsg.name, lastMsg.msgContent);
        }
    }

    protected override void _onHideWnd()
    {
        //nothing
    }

    protected override void _onReset()
    {
    }

    protected override void _onDiscard()
    {
    }

    protected override void _onWndInitDone()
    {
        ALUGUICommon.combineBtnClick(wnd.btnOpen, _onClickOpenChat);
    }

    public void setShowMsg(string _name, string _content)
    {
        if (null == wnd) return;

        // The translated template receives the name and the content in that order; calls made
        // before the mono exists do nothing.
        ALUGUICommon.setLabelTxt(wnd.txtContent, string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*world_player_chat"), _name, _content));
    }

    void _onClickOpenChat(GameObject _obj)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.WORLD_CHAT));
    }
}
