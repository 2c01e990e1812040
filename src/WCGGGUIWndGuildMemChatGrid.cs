using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// The guild's chat, oldest first and scrolled to the newest; an empty chat shows its mark.
/// </summary>
public class WCGGGUIWndGuildMemChatGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoGuildMemChatItem, WCGGGUIMonoGuildMemChatGrid, WCGGGUIWndGuildMemChatItem>
{
    public WCGGGUIWndGuildMemChatGrid(WCGGGUIMonoGuildMemChatGrid _containerMono) : base(_containerMono)
    {
    }

    protected override WCGGGUIWndGuildMemChatItem _createItemWnd(WCGGGUIMonoGuildMemChatItem _itemMono)
    {
        return new WCGGGUIWndGuildMemChatItem(_itemMono);
    }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }
    protected override void _onReset() { clearAll(); }
    protected override void _onDiscard() { }
    protected override void _onWndInitDone() { }

    public void setChatList(List<WCGGuildChatInfo> _chatList)
    {
        if (null == wnd)
        {
            return;
        }

        clearAll();

        List<WCGGuildChatInfo> sortList = new List<WCGGuildChatInfo>();
        if (null != _chatList)
        {
            sortList.AddRange(_chatList);
        }
        sortList.Sort();

        WCGGGUIWndGuildMemChatItem item = null;
        for (int i = 0; i < sortList.Count; ++i)
        {
            if (sortList[i] == null)
            {
                continue;
            }
            item = addItemWnd();
            if (item == null)
            {
                break;
            }
            item.setChatContent(sortList[i]);
        }

        ALUGUICommon.setGameObjEnable(wnd.goNoChatMark, sortList.Count == 0);

        // Scrolling waits a frame so the new rows are laid out before moving to the bottom.
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(moveToBottom));
    }
}
