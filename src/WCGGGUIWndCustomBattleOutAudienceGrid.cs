/// <summary>
/// The spectator seats of the custom room, a row each.
/// </summary>
public class WCGGGUIWndCustomBattleOutAudienceGrid : _ATWCGGGUIWndRowGrid<WCGGGUIMonoCustomBattleOutAudienceItem, WCGGGUIMonoCustomBattleOutAudienceGrid, WCGGGUIWndCustomBattleOutAudienceItem, WCGCustomBattleSlotInfo>
{
    /// <summary>
    /// Wraps the container mono of the short spectator list; rows come from the row grid base.
    /// </summary>
    public WCGGGUIWndCustomBattleOutAudienceGrid(WCGGGUIMonoCustomBattleOutAudienceGrid _containerMono) : base(_containerMono) { }

    /// <summary>
    /// Each row mono gets its own short-list seat item, whose only button takes an empty seat.
    /// </summary>
    protected override WCGGGUIWndCustomBattleOutAudienceItem _createItemWnd(WCGGGUIMonoCustomBattleOutAudienceItem _itemMono)
    {
        return new WCGGGUIWndCustomBattleOutAudienceItem(_itemMono);
    }

    /// <summary>
    /// Hands the slot to the row, which draws the occupant's head and state or an empty look.
    /// </summary>
    protected override void _setRowData(WCGGGUIWndCustomBattleOutAudienceItem _itemWnd, WCGCustomBattleSlotInfo _data)
    {
        _itemWnd.setSlotInfo(_data);
    }
}
