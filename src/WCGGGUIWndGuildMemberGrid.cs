using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// Scrolled list of the guild's members, in the members' own order (see WCGGuildMemberInfo).
/// </summary>
public class WCGGGUIWndGuildMemberGrid : _AWCGGGUIBasicGridSubWnd<WCGGGUIMonoGuildMemberItem, WCGGGUIMonoGuildMemberGrid, WCGGGUIWndGuildMemberItem>
{
    private List<WCGGuildMemberInfo> _m_lMemberList = new List<WCGGuildMemberInfo>();

    public WCGGGUIWndGuildMemberGrid(WCGGGUIMonoGuildMemberGrid _wnd) : base(_wnd)
    {
    }

    protected override WCGGGUIWndGuildMemberItem _createItemWnd(WCGGGUIMonoGuildMemberItem _itemMono)
    {
        return new WCGGGUIWndGuildMemberItem(_itemMono);
    }

    protected override void _refreshItemwnd(WCGGGUIWndGuildMemberItem _itemWnd, int _itemIdx)
    {
        _itemWnd.showWnd();
        _itemWnd.setMemberInfo(_m_lMemberList[_itemIdx]);
    }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }
    protected override void _onReset() { _m_lMemberList.Clear(); }
    protected override void _onDiscard() { _m_lMemberList.Clear(); }
    protected override void _onWndInitDone() { }

    public void setMemberList(List<WCGGuildMemberInfo> _memberList)
    {
        _m_lMemberList.Clear();
        if (null != _memberList)
        {
            _m_lMemberList.AddRange(_memberList);
        }
        _m_lMemberList.Sort();
        setItemCount(_m_lMemberList.Count);
    }
}
