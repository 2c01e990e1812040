/*
 * Lists the custom battle maps as rows and reports a tapped row's map info through clickDelegate.
 * Each item is created with its tap callback pointing at this grid. setSelected marks the row
 * whose dungeon id matches.
 */
using System;

/// <summary>
/// The maps of one match type to pick from for a custom room, the picked one selected.
/// </summary>
public class WCGGGUIWndCustomBattleDungeonGrid : _ATWCGGGUIWndRowGrid<WCGGGUIMonoCustomBattleDungeonItem, WCGGGUIMonoCustomBattleDungeonGrid, WCGGGUIWndCustomBattleDungeonItem, CustomBattleInfo>
{
    /// <summary>
    /// Receives the picked map's info; cleared on discard so the grid no longer calls into its
    /// owner.
    /// </summary>
    public Action<CustomBattleInfo> clickDelegate;

    public WCGGGUIWndCustomBattleDungeonGrid(WCGGGUIMonoCustomBattleDungeonGrid _containerMono) : base(_containerMono) { }

    protected override WCGGGUIWndCustomBattleDungeonItem _createItemWnd(WCGGGUIMonoCustomBattleDungeonItem _itemMono)
    {
        WCGGGUIWndCustomBattleDungeonItem item = new WCGGGUIWndCustomBattleDungeonItem(_itemMono);
        item.onClickSelectButton = _onClickItem;
        return item;
    }

    protected override void _setRowData(WCGGGUIWndCustomBattleDungeonItem _itemWnd, CustomBattleInfo _data)
    {
        _itemWnd.setItem(_data);
    }

    protected override void _onDiscard()
    {
        base._onDiscard();
        clickDelegate = null;
    }

    /// <summary>
    /// Walks every item. A row is selected only if it is shown, holds a map, and that map has the
    /// given dungeon id, so hidden rows left with an older map stay unselected.
    /// </summary>
    public void setSelected(long _dungeonId)
    {
        refreshAllItem((WCGGGUIWndCustomBattleDungeonItem _item) =>
        {
            _item.setSelected(_item.isShow && null != _item.customBattle && _item.customBattle.dungeonId == _dungeonId);
        });
    }

    /// <summary>
    /// Locked maps never reach this callback, because the item shows its lock tip instead.
    /// </summary>
    private void _onClickItem(WCGGGUIWndCustomBattleDungeonItem _item)
    {
        if (null != clickDelegate)
        {
            clickDelegate(_item.customBattle);
        }
    }
}
