/*
 * Runs the singleton dialog for switching chat session. Showing it writes the current session
 * index when that index is positive. Confirm validates the typed number and sends it; confirm and
 * cancel both close the dialog by rolling the UI queue back to the change-session node.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class WCGGUIWndChatChangeSession : _AWCGGGUIBasicWnd<WCGGGUIMonoChatChangeSession>
{
    private static WCGGUIWndChatChangeSession _g_instance = new WCGGUIWndChatChangeSession();

    protected WCGGUIWndChatChangeSession() : base(GarvaFen.EALUIWndLayer.ADDITION)
    {     
    }

    public static WCGGUIWndChatChangeSession instance
    {
        get { return _g_instance; }
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoChatChangeSession.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoChatChangeSession.objName;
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
        if (null != wnd.txtSessionIdx)
        {
            // An index of zero or less leaves whatever the label already shows.
            int _sessionIdx = LANRARIAChatInfo.instance.sessionIdx;
            if (_sessionIdx > 0)
            {
                ALUGUICommon.setLabelTxt(wnd.txtSessionIdx, _sessionIdx);
            }
        }
    }

    protected override void _onWndInitDone()
    {
        ALUGUICommon.combineBtnClick(wnd.btnConfirm, _onClickConfirm);
        ALUGUICommon.combineBtnClick(wnd.btnCancel, _onClickCancel);
    }

    /// <summary>
    /// Does nothing before chat is initialised. Text that does not parse leaves _newSession at 0,
    /// so it fails the range check. Example with max_session_count 50 and current session 3: 51 or
    /// "abc" gives the range tip, 3 gives the same-session tip, and 4 is sent.
    /// </summary>
    private void _onClickConfirm(GameObject _go)
    {
        if(!LANRARIAChatInfo.instance.isInited())
        {
            return;
        }

        int _newSession = 0;
        int.TryParse(wnd.inputText.text, out _newSession);

        if (_newSession <= 0 || _newSession > WCGSingleton<WCGRefCoreMgr>.instance.general.max_session_count)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*chat_session_error"));
            return;
        }
        if (_newSession == LANRARIAChatInfo.instance.sessionIdx)
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*chat_session_same_error"));
            return;
        }
        
        // The input is cleared and the dialog closed right after sending, without waiting for a
        // reply.
        LANRARIAChatInfo.instance.sendNewSessionIdx(_newSession);

        wnd.inputText.text = string.Empty;
        
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGGUIAddQueueChatChangeSessionNode));
    }

    private void _onClickCancel(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGGUIAddQueueChatChangeSessionNode));
    }
}
