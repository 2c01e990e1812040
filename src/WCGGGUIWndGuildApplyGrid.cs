using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// Scrolled list of the players asking to join the guild; an empty list shows its mark.
/// </summary>
public class WCGGGUIWndGuildApplyGrid : _AWCGGGUIBasicGridSubWnd<WCGGGUIMonoGuildApplyItem, WCGGGUIMonoGuildApplyGrid, WCGGGUIWndGuildApplyItem>
{
    private List<WCGGuildApplyInfo> _m_lApplyList = new List<WCGGuildApplyInfo>();

    public WCGGGUIWndGuildApplyGrid(WCGGGUIMonoGuildApplyGrid _wnd) : base(_wnd)
    {
    }

    protected override WCGGGUIWndGuildApplyItem _createItemWnd(WCGGGUIMonoGuildApplyItem _itemMono)
    {
        return new WCGGGUIWndGuildApplyItem(_itemMono);
    }

    protected override void _refreshItemwnd(WCGGGUIWndGuildApplyItem _itemWnd, int _itemIdx)
    {
        _itemWnd.showWnd();
        _itemWnd.setMemberInfo(_m_lApplyList[_itemIdx]);
    }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }
    protected override void _onReset() { _m_lApplyList.Clear(); }
    protected override void _onDiscard() { _m_lApplyList.Clear(); }
    protected override void _onWndInitDone() { }

    public void setApplyList(List<WCGGuildApplyInfo> _applyList)
    {
        _m_lApplyList.Clear();
        if (null != _applyList)
        {
            _m_lApplyList.AddRange(_applyList);
        }
        setItemCount(_m_lApplyList.Count);

        if (null != wnd)
        {
            ALUGUICommon.setGameObjEnable(wnd.rectNonMark, _m_lApplyList.Count == 0);
        }
    }
}
