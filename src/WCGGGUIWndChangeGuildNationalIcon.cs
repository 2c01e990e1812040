/*
 * Fills in the national-flag version of the shared icon-change window. It supplies the base with
 * this mono's buttons, cost item and icon grid, the guild's current flag and the price. The chosen
 * id is sent as a national-icon change request.
 */
using UnityEngine;

/// <summary>
/// 公会国旗: the guild master picks another national icon for the gem price of the general table.
/// </summary>
public class WCGGGUIWndChangeGuildNationalIcon : _ATWCGGGUIWndChangeGuildIcon<WCGGGUIMonoChangeGuildNationalIcon, WCGGGUIWndGuildNationalIconSelectButton, WCGNationalIconRefObj>
{
    public WCGGGUIWndChangeGuildNationalIcon(WCGGGUIMonoChangeGuildNationalIcon _wnd) : base(_wnd) { }

    protected override GameObject _btnClose { get { return wnd.btnClose; } }
    protected override GameObject _btnConfirm { get { return wnd.btnComfirm; } }
    protected override GameObject _btnChanged { get { return wnd.btnChanged; } }
    protected override WCGGGUIMonoCommonBattleResItem _monoResItem { get { return wnd.monoResItem; } }

    protected override _ATWCGGGUIWndIconSelectGrid<WCGGGUIWndGuildNationalIconSelectButton, WCGNationalIconRefObj> _createIconGrid()
    {
        // With no grid mono, no icon grid is made.
        return null == wnd.monoIconGrid ? null : new WCGGGUIWndGuildNationalIconSelectGrid(wnd.monoIconGrid);
    }

    protected override WCGNationalIconRefObj _curRef
    {
        // Null while the player has no guild.
        get { return null == WCGSingleton<WCGGuildMgr>.instance.guild ? null : WCGSingleton<WCGGuildMgr>.instance.guild.guildNationalIconRef; }
    }

    protected override int _cost
    {
        // Unlike the guild icon there is no free case: every flag costs
        // guild_change_national_cost, whichever one is picked.
        get { return WCGSingleton<WCGRefCoreMgr>.instance.general.guild_change_national_cost; }
    }

    protected override void _reqChange(long _id)
    {
        WCGSingleton<WCGGuildMgr>.instance.reqChangeGuildNationalIcon(_id);
    }
}
