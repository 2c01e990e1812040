/*
 * Supplies the icon-select grid base with the configured guild icon list and with the way to
 * build, fill and read one guild icon button.
 */
using System.Collections.Generic;

/// <summary>
/// The guild icons to pick from.
/// </summary>
public class WCGGGUIWndGuildIconSelectGrid : _ATWCGGGUIWndIconSelectGrid<WCGGGUIWndGuildIconISelectButton, WCGGuildIconRefObj>
{
    public WCGGGUIWndGuildIconSelectGrid(WCGGGUIMonoCommonSelectButtonGrid _containerMono) : base(_containerMono) { }

    protected override WCGGGUIWndGuildIconISelectButton _createItemWnd(WCGGGUIMonoCommonSelectButton _itemMono)
    {
        WCGGGUIWndGuildIconISelectButton item = new WCGGGUIWndGuildIconISelectButton(_itemMono);
        // Each new button reports its clicks to the base grid's _onClickItem.
        item.onClickSelectButton = _onClickItem;
        return item;
    }

    /// <summary>
    /// Read from the reference manager on every access.
    /// </summary>
    protected override List<WCGGuildIconRefObj> _refList { get { return WCGSingleton<WCGRefCoreMgr>.instance.guildIconList; } }

    protected override WCGGuildIconRefObj _iconRef(WCGGGUIWndGuildIconISelectButton _item)
    {
        return _item.guildIconRef;
    }

    protected override void _setItem(WCGGGUIWndGuildIconISelectButton _item, WCGGuildIconRefObj _ref)
    {
        _item.setItem(_ref);
    }
}
