/*
 * A scrolling chat list that sets its row count from the shared chat data manager and fills each
 * row by index from that same manager.
 */
using UnityEngine;
using GarvaFen;

public class WCGGUIWndChatGrid : _AWCGGGUIBasicGridSubWnd<WCGGGUIMonoChatItem, WCGGGUIMonoChatGrid, WCGGUIWndChatItem>
{
	public WCGGUIWndChatGrid(WCGGGUIMonoChatGrid _containerMono) : base(_containerMono) { }

	protected override WCGGUIWndChatItem _createItemWnd(WCGGGUIMonoChatItem _itemMono)
	{
        WCGGUIWndChatItem _itemWnd = new WCGGUIWndChatItem(_itemMono);
		return _itemWnd;
	}

	protected override void _onDiscard() { }
	protected override void _onHideWnd() { }
	protected override void _onReset() { }
	protected override void _onShowWnd() { }
	protected override void _onWndInitDone() { }
	protected override void _refreshItemwnd(WCGGUIWndChatItem _itemWnd, int _itemIdx)
	{
        LANRARIAChatDataInfo _msgInfo = LANRARIAChatInfo.instance.chatDataMgr.msgContent(_itemIdx);
		// An index with no message leaves the reused row showing what it had before.
		if (_msgInfo == null) { return; }
        _itemWnd.setChatItem(_msgInfo);
	}

    public void setItemList()
	{
        setItemCount(LANRARIAChatInfo.instance.chatDataMgr.msgCount());
        // moveToBottom is queued for the next frame rather than called now, so it runs after this
        // frame's work on the new item count.
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(moveToBottom));
    }

	public void enableScrollRect(bool _isEnbale)
	{
		if (wnd == null || null == wnd.scrollRect) { return; }
		wnd.scrollRect.enabled = _isEnbale;
	}
}
