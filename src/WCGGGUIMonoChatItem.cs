/*
 * Chat row holding three alternative layouts: self message, other message and system message.
 */
using GarvaFen;

public class WCGGGUIMonoChatItem : _TALUGUIMonoGridItem{
    public WCGGGUIMonoChatItemInfo monoChatItemSelf;
    public WCGGGUIMonoChatItemInfo monoChatItemOther;
    public WCGGGUIMonoChatItemSysInfo monoChatItemSys;
}
