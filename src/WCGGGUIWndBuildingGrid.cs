/*
 * Container sub-window for building grid items; the base container calls `_createItemWnd` to wrap
 * each item mono in a `WCGGGUIWndBattleGridBuildingItem`. This class keeps its own child list,
 * which is cleared on both discard and reset.
 */
using System.Collections.Generic;

using UnityEngine;

using GarvaFen;

public class WCGGGUIWndBuildingGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoBattleGridBuildingItem, WCGGGUIMonoBuildingGrid, WCGGGUIWndBattleGridBuildingItem> {
    private List<WCGGGUIWndBattleGridBuildingItem> _m_lChildItemList = new List<WCGGGUIWndBattleGridBuildingItem>();

    public WCGGGUIWndBuildingGrid(WCGGGUIMonoBuildingGrid _containerMono) :
        base(_containerMono) {
    }

    protected override WCGGGUIWndBattleGridBuildingItem _createItemWnd(WCGGGUIMonoBattleGridBuildingItem _itemMono) {
        return new WCGGGUIWndBattleGridBuildingItem(_itemMono);
    }

    protected override void _onShowWnd() {
    }

    protected override void _onHideWnd() {
    }

    protected override void _onDiscard() {
        _m_lChildItemList.Clear();
    }

    protected override void _onReset() {
        _m_lChildItemList.Clear();
    }

    protected override void _onWndInitDone() {
        if(wnd == null) {
            return;
        }
    }

    void setItemList() {

    }
}
