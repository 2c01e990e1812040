/*
 * Preset quick-message window on the NORMAL layer, opened and closed through the queue node the
 * quick chat panel adds. Each show rebuilds the preset list, keeping only entries whose
 * chat_ui_view contains the quick chat panel's current view, and hands the list to the grid. The
 * close button rolls the queue back by that node type.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using GarvaFen;

public class WCGGGUIWndQuickChatMsg : _AWCGGGUIBasicWnd<WCGGGUIMonoQuickChatMsg>
{
    private static WCGGGUIWndQuickChatMsg                   _g_instance             = new WCGGGUIWndQuickChatMsg();

    public static WCGGGUIWndQuickChatMsg instance { get { if (_g_instance == null) { _g_instance = new WCGGGUIWndQuickChatMsg(); } return _g_instance; } }

    private WCGGGUIWndQuickChatMsgGrid                      _m_wQuickMsgGridWnd;

    protected WCGGGUIWndQuickChatMsg() : base(EALUIWndLayer.NORMAL) { }

    protected override string                               _monoAssetPath          { get { return WCGGGUIMonoQuickChatMsg.assetPath; } }
    protected override string                               _monoObjName            { get { return WCGGGUIMonoQuickChatMsg.objName; } }
    protected override ALResourceCore                       _resourceCore           { get { return WCGGameResCore.instance; } }

    protected override void _onShowWnd()
    {
        if (_m_wQuickMsgGridWnd != null)
        {
            _m_wQuickMsgGridWnd.showWnd();
            // The view is read from the quick chat singleton at show time, so a view changed
            // through setChatUIView applies from the next opening.
            _m_wQuickMsgGridWnd.setQuickChatMsgList(_getQuickChatMsgList(WCGGGUIWndQuickChat.instance.chatUIView));
        }
    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onReset()
    {
        if(_m_wQuickMsgGridWnd != null)
        {
            _m_wQuickMsgGridWnd.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wQuickMsgGridWnd != null)
        {
            _m_wQuickMsgGridWnd.discard();
        }

        _m_wQuickMsgGridWnd     = null;
    }

    protected override void _onWndInitDone()
    {
        if(wnd == null)
        {
            return;
        }

        if (null != wnd.monoQuickMsgGrid)
        {
            _m_wQuickMsgGridWnd = new WCGGGUIWndQuickChatMsgGrid(wnd.monoQuickMsgGrid);
        }

        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseButton);
    }

    #region func

    /// <summary>
    /// Filters the list from makeNewAllRefList in place. A removal moves the next entry into slot
    /// i, so i steps back to check that entry too, and null entries are kept. Example: entries for
    /// views A, B, A filtered for A drop the middle one and return two.
    /// </summary>
    private List<WCGQuickChatMsgRefObj> _getQuickChatMsgList(EWCGChatUIView _chatUIView)
    {
        List<WCGQuickChatMsgRefObj> _m_temp     = WCGSingleton<WCGRefCoreMgr>.instance.quickChatMsgMap.makeNewAllRefList();

        WCGQuickChatMsgRefObj _quickMsgRef      = null;

        for(int i = 0; i < _m_temp.Count; ++i)
        {
            _quickMsgRef    = _m_temp[i];
            if(_quickMsgRef == null)
            {
                continue;
            }

            if(!_quickMsgRef.chat_ui_view.Contains(_chatUIView))
            {
                _m_temp.Remove(_quickMsgRef);
                --i;
            }
        }

        return _m_temp;
    }

    private void _onClickCloseButton(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueQuickChatQuickMsgNode));
    }
    #endregion
}
