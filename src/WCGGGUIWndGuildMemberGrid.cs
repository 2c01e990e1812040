/*
 * Hands the member list to the data grid base, sorts the list it then holds in _m_lDataList, and
 * sets the row count so each row gets its member through _setRowData.
 */
using System.Collections.Generic;

/// <summary>
/// Scrolled list of the guild's members, in the members' own order (see WCGGuildMemberInfo).
/// </summary>
public class WCGGGUIWndGuildMemberGrid : _ATWCGGGUIWndDataGrid<WCGGGUIMonoGuildMemberItem, WCGGGUIMonoGuildMemberGrid, WCGGGUIWndGuildMemberItem, WCGGuildMemberInfo>
{
    public WCGGGUIWndGuildMemberGrid(WCGGGUIMonoGuildMemberGrid _wnd) : base(_wnd)
    {
    }

    protected override WCGGGUIWndGuildMemberItem _createItemWnd(WCGGGUIMonoGuildMemberItem _itemMono)
    {
        return new WCGGGUIWndGuildMemberItem(_itemMono);
    }

    protected override void _setRowData(WCGGGUIWndGuildMemberItem _itemWnd, WCGGuildMemberInfo _data)
    {
        _itemWnd.setMemberInfo(_data);
    }

    public void setMemberList(List<WCGGuildMemberInfo> _memberList)
    {
        _setDataList(_memberList);
        // Sorting comes after _setDataList and before setItemCount, so rows bind in sorted order;
        // the count is read from _m_lDataList, not from the argument.
        _m_lDataList.Sort();
        setItemCount(_m_lDataList.Count);
    }
}
