/// <summary>
/// One side of the battle's player board: a row per team.
/// </summary>
public class WCGGGUIWndBattlePlayerDetailGrid : _ATWCGGGUIWndRowGrid<WCGGGUIMonoBattlePlayerDetailItem, WCGGGUIMonoBattlePlayerDetailGrid, WCGGGUIWndBattlePlayerDetailItem, WCGBattleTeam>
{
    /// <summary>
    /// _createItemWnd wraps each row mono in an item window, and _setRowData gives that row its
    /// team, which the item's setTeam then draws.
    /// </summary>
    public WCGGGUIWndBattlePlayerDetailGrid(WCGGGUIMonoBattlePlayerDetailGrid _containerMono) : base(_containerMono) { }

    protected override WCGGGUIWndBattlePlayerDetailItem _createItemWnd(WCGGGUIMonoBattlePlayerDetailItem _itemMono)
    {
        return new WCGGGUIWndBattlePlayerDetailItem(_itemMono);
    }

    protected override void _setRowData(WCGGGUIWndBattlePlayerDetailItem _itemWnd, WCGBattleTeam _data)
    {
        _itemWnd.setTeam(_data);
    }

    public void refreshAllItemData()
    {
        // Only rows that are shown get refreshed; hidden spare rows are skipped.
        refreshAllItem((WCGGGUIWndBattlePlayerDetailItem _item) =>
        {
            if (_item.isShow)
            {
                _item.refreshItem();
            }
        });
    }
}
