/*
 * Binds a list of join requests to grid rows. Each request fills one row through setMemberInfo,
 * and an empty list turns on the no-data mark.
 */
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// Scrolled list of the players asking to join the guild; an empty list shows its mark.
/// </summary>
public class WCGGGUIWndGuildApplyGrid : _ATWCGGGUIWndDataGrid<WCGGGUIMonoGuildApplyItem, WCGGGUIMonoGuildApplyGrid, WCGGGUIWndGuildApplyItem, WCGGuildApplyInfo>
{
    public WCGGGUIWndGuildApplyGrid(WCGGGUIMonoGuildApplyGrid _wnd) : base(_wnd)
    {
    }

    protected override WCGGGUIWndGuildApplyItem _createItemWnd(WCGGGUIMonoGuildApplyItem _itemMono)
    {
        return new WCGGGUIWndGuildApplyItem(_itemMono);
    }

    protected override void _setRowData(WCGGGUIWndGuildApplyItem _itemWnd, WCGGuildApplyInfo _data)
    {
        _itemWnd.setMemberInfo(_data);
    }

    public void setApplyList(List<WCGGuildApplyInfo> _applyList)
    {
        _setDataList(_applyList);
        // Counts the list as the base class stored it, not the argument, so the row count and the
        // mark agree with the data the rows are filled from.
        setItemCount(_m_lDataList.Count);

        if (null != wnd)
        {
            ALUGUICommon.setGameObjEnable(wnd.rectNonMark, _m_lDataList.Count == 0);
        }
    }
}
