/// <summary>
/// The rooms of the lobby page, a row each.
/// </summary>
public class WCGGGUIWndCustomBattleRoomGrid : _ATWCGGGUIWndRowGrid<WCGGGUIMonoCustomBattleRoomItem, WCGGGUIMonoCustomBattleRoomGrid, WCGGGUIWndCustomBattleRoomItem, WCGCustomBattleRoomInfo>
{
    public WCGGGUIWndCustomBattleRoomGrid(WCGGGUIMonoCustomBattleRoomGrid _containerMono) : base(_containerMono) { }

    /// <summary>
    /// Called by the base row grid for each row view it creates; wraps that view in a room item
    /// window.
    /// </summary>
    protected override WCGGGUIWndCustomBattleRoomItem _createItemWnd(WCGGGUIMonoCustomBattleRoomItem _itemMono)
    {
        return new WCGGGUIWndCustomBattleRoomItem(_itemMono);
    }

    /// <summary>
    /// Fills one row: the item redraws every field from the room info and keeps it for its join
    /// buttons.
    /// </summary>
    protected override void _setRowData(WCGGGUIWndCustomBattleRoomItem _itemWnd, WCGCustomBattleRoomInfo _data)
    {
        _itemWnd.setRoomInfo(_data);
    }
}
