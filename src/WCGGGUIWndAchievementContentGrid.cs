/*
 * Holds its own copy of one type's achievements and sets the base grid's cell count to its length.
 * The base calls _refreshItemwnd with each cell's index to fill that cell from the copy. Reset
 * empties the copy and shows no cells.
 */
using System.Collections.Generic;

/// <summary>
/// The achievements of one type, a cell each.
/// </summary>
public class WCGGGUIWndAchievementContentGrid : _AWCGGGUIBasicGridSubWnd<WCGGGUIMonoAchievementContentItem, WCGGGUIMonoAchievementContentGrid, WCGGGUIWndAchievementContentItem>
{
    private List<WCGAchieveInfo> _m_lAchieveList = new List<WCGAchieveInfo>();

    public WCGGGUIWndAchievementContentGrid(WCGGGUIMonoAchievementContentGrid _containerMono) : base(_containerMono) { }

    protected override WCGGGUIWndAchievementContentItem _createItemWnd(WCGGGUIMonoAchievementContentItem _itemMono)
    {
        return new WCGGGUIWndAchievementContentItem(_itemMono);
    }

    protected override void _refreshItemwnd(WCGGGUIWndAchievementContentItem _itemWnd, int _itemIdx)
    {
        // An index outside the copy leaves the cell as it was, without an achievement.
        if (_itemIdx < 0 || _itemIdx >= _m_lAchieveList.Count)
        {
            return;
        }
        _itemWnd.setAchieve(_m_lAchieveList[_itemIdx]);
    }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        _m_lAchieveList.Clear();
        // Count 0 leaves the grid with no cells until setAchieveList runs again.
        setItemCount(0);
    }

    protected override void _onDiscard()
    {
        _m_lAchieveList.Clear();
    }

    protected override void _onWndInitDone() { }

    /// <summary>
    /// The entries are copied, so changes to the caller's list show only after another call. Null
    /// gives an empty grid.
    /// </summary>
    public void setAchieveList(List<WCGAchieveInfo> _list)
    {
        _m_lAchieveList.Clear();
        if (null != _list)
        {
            _m_lAchieveList.AddRange(_list);
        }
        setItemCount(_m_lAchieveList.Count);
    }

    /// <summary>
    /// Shows the same achievements again (their state changed).
    /// </summary>
    public void refreshItemList()
    {
        setItemCount(_m_lAchieveList.Count);
    }
}
