/*
 * Wraps one chat-channel tab. A click hands the item to clickDelegate, and setSelected sets its
 * toggle. judgeView shows or hides the tab depending on whether the given room chat type is in the
 * mono's roomChatType list. It records the result in CanSee, which stays false until judgeView
 * sets it.
 */
using UnityEngine;
using System;

//聊天选项卡item
public class WCGGGUIWndCommonChatTypeSwitchTabItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonChatTypeSwitchTabItem>
{
    private Action<WCGGGUIWndCommonChatTypeSwitchTabItem> _m_dClickDelegate;
    private bool _m_bCanSee;

    public WCGGGUIWndCommonChatTypeSwitchTabItem(WCGGGUIMonoCommonChatTypeSwitchTabItem _wnd) : base(_wnd)
    {
        _m_dClickDelegate = null;
    }
    /// <summary>
    /// Falls back to the enum's zero value when no mono is attached.
    /// </summary>
    public EWCGChatType ChatType { get { return null != wnd ? wnd.chatType : 0; } }
    public bool CanSee { get { return _m_bCanSee; } }
    public Action<WCGGGUIWndCommonChatTypeSwitchTabItem> clickDelegate { get { return _m_dClickDelegate; } set { _m_dClickDelegate = value; } }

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
            return;
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
    }
    public void setSelected(bool _isSelect)
    {
        if (null == wnd)
            return;
        if (null != wnd.tgeSelect)
        {
            wnd.tgeSelect.isOn = _isSelect;
        }
    }
    private void _onClickSelectButton(GameObject _go)
    {
        if (null != this._m_dClickDelegate)
            this._m_dClickDelegate(this);
    }

    public void judgeView(EWCGRoomChatType _roomChatType)
    {
        // With no mono or no list, the tab keeps its current visibility and CanSee value.
        if (null == wnd || null == wnd.roomChatType)
            return;
        // Linear scan where the first match shows the tab and returns. For example, with a list of
        // two types, passing either shows the tab and passing any other type hides it.
        for (int i = 0; i < wnd.roomChatType.Count; i++)
        {
            if (_roomChatType == wnd.roomChatType[i])
            {
                _m_bCanSee = true;
                this.showWnd();
                return;
            }
        }
        // No entry matched, which includes an empty list, so the tab is hidden.
        _m_bCanSee = false;
        this.hideWnd();
    }
}
