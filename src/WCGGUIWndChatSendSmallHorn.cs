/*
 * Drives the small-horn chat send dialog, a singleton window on the addition layer whose buttons
 * are wired at init only when present. Send checks, in order, that chat info is initialised, that
 * the input is non-empty and within the configured maximum length, and that the player holds the
 * small-horn cost item. Any failed check shows a translated centre tip and stops. Otherwise the
 * text is sanitised and sent as a small-horn message; the input is then emptied and the dialog is
 * closed through the UI queue.
 */
using UnityEngine;
using UnityEngine.UI;

using GarvaFen;

public class WCGGUIWndChatSendSmallHorn : _AWCGGGUIBasicWnd<WCGGGUIMonoChatSendSmallHorn>
{
    private static WCGGUIWndChatSendSmallHorn _g_instance = new WCGGUIWndChatSendSmallHorn();

    protected WCGGUIWndChatSendSmallHorn() : base(EALUIWndLayer.ADDITION) { }

    public static WCGGUIWndChatSendSmallHorn instance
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
            return WCGGGUIMonoChatSendSmallHorn.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoChatSendSmallHorn.objName;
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
        if (null != wnd.btnSend)
        {
            ALUGUICommon.combineBtnClick(wnd.btnSend, _onClickSend);
        }
    }

    private void _onClickClose(GameObject _go)
    {
        // Closing rolls back the UI queue entry for this dialog's node type instead of hiding the
        // window directly.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGGUIAddQueueChatSendSmallHornNode)); 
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
        // A message longer than the configured max_chat_msg_length is rejected with a tip that
        // includes that limit.
        if (wnd.inputText.text.Length < 0 || wnd.inputText.text.Length > WCGSingleton<WCGRefCoreMgr>.instance.general.max_chat_msg_length)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*contains_characters_length_fail"), WCGSingleton<WCGRefCoreMgr>.instance.general.max_chat_msg_length));
            return;
        }
        // The item check runs after the text checks, so an empty or overlong message is reported
        // first even when the item is missing.
        if (!WCGCommon.hasItem(WCGSingleton<WCGRefCoreMgr>.instance.general.chat_small_horn_cost_item_list))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*chat_small_horn_cost_item_list"));
            return;
        }

        string msg = wnd.inputText.text;

        // Illegal characters are replaced in place through ref before the message leaves this
        // dialog.
        WCGSingleton<WCGCharacterDetermineMgr>.instance.replaceIllegalCharacter(ref msg);

        LANRARIAChatInfo.instance.sendSmallHornMsg(msg);

        wnd.inputText.text = string.Empty;

        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGGUIAddQueueChatSendSmallHornNode));
    }
}
