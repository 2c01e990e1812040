/// <summary>
/// The spectator seats of the custom room, a row each.
/// </summary>
public class WCGGGUIWndCustomBattleAudienceGrid : _ATWCGGGUIWndRowGrid<WCGGGUIMonoCustomBattleAudienceItem, WCGGGUIMonoCustomBattleAudienceGrid, WCGGGUIWndCustomBattleAudienceItem, WCGCustomBattleSlotInfo>
{
    /// <summary>
    /// Wraps the container mono handed in by the owner; the row grid base fills it with seat rows.
    /// </summary>
    public WCGGGUIWndCustomBattleAudienceGrid(WCGGGUIMonoCustomBattleAudienceGrid _containerMono) : base(_containerMono) { }

    /// <summary>
    /// Gives each row mono its own spectator seat item, so every row keeps its own slot and
    /// buttons.
    /// </summary>
    protected override WCGGGUIWndCustomBattleAudienceItem _createItemWnd(WCGGGUIMonoCustomBattleAudienceItem _itemMono)
    {
        return new WCGGGUIWndCustomBattleAudienceItem(_itemMono);
    }

    /// <summary>
    /// Passes the slot to the row, which draws either the occupant or an empty seat from it.
    /// </summary>
    protected override void _setRowData(WCGGGUIWndCustomBattleAudienceItem _itemWnd, WCGCustomBattleSlotInfo _data)
    {
        _itemWnd.setSlotInfo(_data);
    }
}
