/*
 * Grid of preset message buttons that reuses its item wrappers: setQuickChatMsgList fills existing
 * items in order, adds new ones only when the list is longer, and hides the rest. A button click
 * sends the preset's translated text through the quick chat panel and then rolls back the queue
 * node that opened the preset window.
 */
using System;
using System.Collections.Generic;

using GarvaFen;

public class WCGGGUIWndQuickChatMsgGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonSelectButton, WCGGGUIMonoCommonSelectButtonGrid, WCGGGUIWndQuickChatMsgItem>
{
    private List<WCGGGUIWndQuickChatMsgItem>                _m_lItemGroupList;

    public WCGGGUIWndQuickChatMsgGrid(WCGGGUIMonoCommonSelectButtonGrid _containerMono) : base(_containerMono) { }

    protected override WCGGGUIWndQuickChatMsgItem _createItemWnd(WCGGGUIMonoCommonSelectButton _itemMono)
    {
        return new WCGGGUIWndQuickChatMsgItem(_itemMono);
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

        _m_lItemGroupList   = new List<WCGGGUIWndQuickChatMsgItem>();
    }

    /// <summary>
    /// Example: with 5 cached items and 3 messages, items 0 to 2 are shown and filled and items 3
    /// and 4 are hidden. With 7 messages, two items are added. Each item's click handler is
    /// subscribed only when it is created, so a reused item never gets a second handler.
    /// </summary>
    public void setQuickChatMsgList(List<WCGQuickChatMsgRefObj> _messageList)
    {
        if(null == wnd || _messageList == null)
        {
            return;
        }

        WCGGGUIWndQuickChatMsgItem _m_temp  = null;

        int _m_index    = 0;

        for(_m_index = 0; _m_index < _messageList.Count; ++_m_index)
        {
            WCGQuickChatMsgRefObj _m_item   = _messageList[_m_index];

            if (_m_index >= _m_lItemGroupList.Count)
            {
                _m_temp = addItemWnd();

                if(_m_temp == null)
                {
                    continue;
                }

                _m_lItemGroupList.Add(_m_temp);
                _m_temp.clickMsgDelegate += _onClickQuickChatMsgButton;
            }
            else
            {
                _m_temp = _m_lItemGroupList[_m_index];
            }

            _m_temp.showWnd();

            _m_temp.setMessageItem(_m_item);
        }

        for(_m_index = _messageList.Count ; _m_index < _m_lItemGroupList.Count; ++_m_index)
        {
            _m_lItemGroupList[_m_index].hideWnd();
        }
    }

    #region _QuickChatMsgItem
    /// <summary>
    /// Items without a preset are ignored. The roll-back runs in the done callback, which
    /// comfirmSendChat calls even when it sends nothing, so the window closes either way.
    /// </summary>
    private void _onClickQuickChatMsgButton(WCGGGUIWndQuickChatMsgItem _messageWndItem)
    {
        if(_messageWndItem == null || _messageWndItem.messageRef == null)
        {
            return;
        }

        WCGGGUIWndQuickChat.instance.comfirmSendChat(WCGSingleton<WCGTextTranslate>.instance.getLanguage(_messageWndItem.messageRef.message_text), 
            
            ()=>
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueQuickChatQuickMsgNode));
            });
    }
    #endregion
}
