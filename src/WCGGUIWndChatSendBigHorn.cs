/*
 * Drives the big-horn chat send dialog, a singleton window on the addition layer with close and
 * send buttons. Send checks, in order, that chat info is initialised, that the input is neither
 * empty nor longer than the configured maximum, and that the player holds the big-horn cost item.
 * Each failure shows a translated centre tip and stops. On success the text has illegal characters
 * replaced and is sent as a big-horn message; then the field is cleared and the dialog closes
 * through the UI queue.
 */
using UnityEngine;
using UnityEngine.UI;

using GarvaFen;

public class WCGGUIWndChatSendBigHorn : _AWCGGGUIBasicWnd<WCGGGUIMonoChatSendBigHorn>
{
    private static WCGGUIWndChatSendBigHorn _g_instance = new WCGGUIWndChatSendBigHorn();

    protected WCGGUIWndChatSendBigHorn() : base(EALUIWndLayer.ADDITION) { }

    public static WCGGUIWndChatSendBigHorn instance
    {
        get
        {
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoChatSendBigHorn.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoChatSendBigHorn.objName;
        }
    }

    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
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
        if (null != wnd.btnClose)
        {
            ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickClose);
        }
        if(null != wnd.btnSend)
        {
            ALUGUICommon.combineBtnClick(wnd.btnSend, _onClickSend);
        }
    }

    private void _onClickClose(GameObject _go)
    {
        // Closing rolls back the UI queue entry for this dialog's node type, the same step that
        // ends a successful send.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGGUIAddQueueChatSendBigHornNode));
    }

    private void _onClickSend(GameObject _go)
    {
        if (!LANRARIAChatInfo.instance.isInited())
        {
            return;
        }
        if (string.IsNullOrEmpty(wnd.inputText.text))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*chat_can_not_be_null"));
            return;
        }
        if (wnd.inputText.text.Length < 0 || wnd.inputText.text.Length > WCGSingleton<WCGRefCoreMgr>.instance.general.max_chat_msg_length)
        {
            // The length-error text is a format string that receives the configured maximum as its
            // first argument.
            WCGGGUIWndCenterTips.instance.showTextInfo(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*contains_characters_length_fail"), WCGSingleton<WCGRefCoreMgr>.instance.general.max_chat_msg_length));
            return;
        }

        if(!WCGCommon.hasItem(WCGSingleton<WCGRefCoreMgr>.instance.general.chat_big_horn_cost_item_list))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*chat_big_horn_cost_fail"));
            return;
        }

        string msg = wnd.inputText.text;

        // replaceIllegalCharacter rewrites msg in place through ref, so the sent text can differ
        // from what the player typed.
        WCGSingleton<WCGCharacterDetermineMgr>.instance.replaceIllegalCharacter(ref msg);

        LANRARIAChatInfo.instance.sendBigHornMsg(msg);

        // The field is cleared only after a successful send; every early return keeps the typed
        // text.
        wnd.inputText.text = string.Empty;

        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGGUIAddQueueChatSendBigHornNode)); 
    }
}
