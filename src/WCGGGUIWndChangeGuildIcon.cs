/*
 * Fills in the guild-icon version of the shared icon-change window. It supplies the base with this
 * mono's buttons, cost item and icon grid, the guild's current icon and the price. The chosen icon
 * id is sent as a guild-icon change request.
 */
using UnityEngine;

/// <summary>
/// 公会图标: the guild master picks another guild icon; a free icon costs nothing, another the gem
/// price of the general table.
/// </summary>
public class WCGGGUIWndChangeGuildIcon : _ATWCGGGUIWndChangeGuildIcon<WCGGGUIMonoChangeGuildIcon, WCGGGUIWndGuildIconISelectButton, WCGGuildIconRefObj>
{
    public WCGGGUIWndChangeGuildIcon(WCGGGUIMonoChangeGuildIcon _wnd) : base(_wnd) { }

    protected override GameObject _btnClose { get { return wnd.btnClose; } }
    protected override GameObject _btnConfirm { get { return wnd.btnComfirm; } }
    protected override GameObject _btnChanged { get { return wnd.btnChanged; } }
    protected override WCGGGUIMonoCommonBattleResItem _monoResItem { get { return wnd.monoResItem; } }

    protected override _ATWCGGGUIWndIconSelectGrid<WCGGGUIWndGuildIconISelectButton, WCGGuildIconRefObj> _createIconGrid()
    {
        // With no grid mono, no icon grid is made.
        return null == wnd.monoIconGrid ? null : new WCGGGUIWndGuildIconSelectGrid(wnd.monoIconGrid);
    }

    protected override WCGGuildIconRefObj _curRef
    {
        // Null while the player has no guild.
        get { return null == WCGSingleton<WCGGuildMgr>.instance.guild ? null : WCGSingleton<WCGGuildMgr>.instance.guild.guildIconRef; }
    }

    protected override int _cost
    {
        // _m_rSelectRef is the icon picked in the base. A free icon costs 0, while any other icon,
        // or no pick at all, costs guild_change_icon_cost.
        get { return null != _m_rSelectRef && _m_rSelectRef.is_free ? 0 : WCGSingleton<WCGRefCoreMgr>.instance.general.guild_change_icon_cost; }
    }

    protected override void _reqChange(long _id)
    {
        WCGSingleton<WCGGuildMgr>.instance.reqChangeGuildIcon(_id);
    }
}
