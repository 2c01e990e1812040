/*
 * Wraps a common item grid to show the battle's reward items. The grid is created only if its mono
 * exists, and reset and discard are forwarded to it.
 */
using System;
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndBattleSettlementRewardItemGroup : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleSettlementItemGroup>
{
    private WCGGGUIWndCommonItemGrid _m_wRewardGrid;
    public WCGGGUIWndBattleSettlementRewardItemGroup(WCGGGUIMonoBattleSettlementItemGroup _wnd)
        : base(_wnd)
    {}

    protected override void _onShowWnd()
    { }

    protected override void _onHideWnd()
    { }

    protected override void _onReset()
    {
        if (_m_wRewardGrid != null)
        {
            _m_wRewardGrid.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (_m_wRewardGrid != null)
        {
            _m_wRewardGrid.discard();
        }
        _m_wRewardGrid = null;
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }
        if (wnd.monoRewardItemGrid != null)
        {
            _m_wRewardGrid = new WCGGGUIWndCommonItemGrid(wnd.monoRewardItemGrid);
        }
    }

    public void showItemList(ItemData[] _items, Action _doneAction)
    {
        if (_m_wRewardGrid != null)
        {
            // The done callback is handed to the grid, so the caller continues only when the grid
            // calls it; without a grid it is not called. The group is shown after the grid is
            // filled.
            _m_wRewardGrid.showItemList(_items, _doneAction);
        }
        showWnd();
    }
}
