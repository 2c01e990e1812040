/*
 * Fills the base icon-select grid from the national icon list in the reference data. Each created
 * button's click is wired to the base's _onClickItem.
 */
using System.Collections.Generic;

/// <summary>
/// The national icons of a guild to pick from.
/// </summary>
public class WCGGGUIWndGuildNationalIconSelectGrid : _ATWCGGGUIWndIconSelectGrid<WCGGGUIWndGuildNationalIconSelectButton, WCGNationalIconRefObj>
{
    public WCGGGUIWndGuildNationalIconSelectGrid(WCGGGUIMonoCommonSelectButtonGrid _containerMono) : base(_containerMono) { }

    protected override WCGGGUIWndGuildNationalIconSelectButton _createItemWnd(WCGGGUIMonoCommonSelectButton _itemMono)
    {
        WCGGGUIWndGuildNationalIconSelectButton item = new WCGGGUIWndGuildNationalIconSelectButton(_itemMono);
        // Set here so that every button this grid creates reports its click back to the grid.
        item.onClickSelectButton = _onClickItem;
        return item;
    }

    protected override List<WCGNationalIconRefObj> _refList { get { return WCGSingleton<WCGRefCoreMgr>.instance.nationalIconList; } }

    protected override WCGNationalIconRefObj _iconRef(WCGGGUIWndGuildNationalIconSelectButton _item)
    {
        return _item.nationalIconRef;
    }

    protected override void _setItem(WCGGGUIWndGuildNationalIconSelectButton _item, WCGNationalIconRefObj _ref)
    {
        _item.setItem(_ref);
    }
}
