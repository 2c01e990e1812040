using GarvaFen;
using UnityEngine;

/// <summary>
/// 公会图标: the guild master picks another guild icon; a free icon costs nothing, another the gem price of the general table. It opens on the current one; confirm shows only for another one.
/// </summary>
public class WCGGGUIWndChangeGuildIcon : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoChangeGuildIcon>
{
    private WCGGGUIWndGuildIconSelectGrid _m_wIconGrid = null;
    private WCGGGUIWndCommonPlayerResItem _m_wCostWnd = null;
    private WCGGuildIconRefObj _m_rSelectRef = null;

    public WCGGGUIWndChangeGuildIcon(WCGGGUIMonoChangeGuildIcon _wnd) : base(_wnd) { }

    private int _cost { get { return null != _m_rSelectRef && _m_rSelectRef.is_free ? 0 : WCGSingleton<WCGRefCoreMgr>.instance.general.guild_change_icon_cost; } }

    protected override void _onShowWnd()
    {
        WCGGuildInfo guild = WCGSingleton<WCGGuildMgr>.instance.guild;
        _m_rSelectRef = null == guild ? null : guild.guildIconRef;
        if (null != _m_wIconGrid)
        {
            _m_wIconGrid.showWnd();
            _m_wIconGrid.refreshWindow(null == _m_rSelectRef ? 0 : _m_rSelectRef.id);
        }
        _refreshSelect();
    }

    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        if (null != _m_wCostWnd)
        {
            _m_wCostWnd.resetWnd();
        }
        _m_rSelectRef = null;
    }

    protected override void _onDiscard()
    {
        if (null != _m_wIconGrid)
        {
            _m_wIconGrid.discard();
        }
        _m_wIconGrid = null;
        if (null != _m_wCostWnd)
        {
            _m_wCostWnd.discard();
        }
        _m_wCostWnd = null;
        _m_rSelectRef = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.monoIconGrid)
        {
            _m_wIconGrid = new WCGGGUIWndGuildIconSelectGrid(wnd.monoIconGrid);
            _m_wIconGrid.clickDelegate = _onClickIcon;
        }
        if (null != wnd.monoResItem)
        {
            _m_wCostWnd = new WCGGGUIWndCommonPlayerResItem(wnd.monoResItem, EWCGCurrency.GEM);
        }
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickClose);
        ALUGUICommon.combineBtnClick(wnd.btnComfirm, _onClickConfirm);
    }

    private bool _isCurIcon()
    {
        WCGGuildInfo guild = WCGSingleton<WCGGuildMgr>.instance.guild;
        return null == _m_rSelectRef || (null != guild && null != guild.guildIconRef && guild.guildIconRef.id == _m_rSelectRef.id);
    }

    private void _refreshSelect()
    {
        bool isCur = _isCurIcon();
        ALUGUICommon.setGameObjEnable(wnd.btnChanged, isCur);
        ALUGUICommon.setGameObjEnable(wnd.btnComfirm, !isCur);
        if (null != _m_wCostWnd)
        {
            _m_wCostWnd.showWnd();
            _m_wCostWnd.setItem(EWCGCurrency.GEM, _cost);
            _m_wCostWnd.refreshTextColor(WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough(EWCGCurrency.GEM, _cost, false));
        }
    }

    private void _onClickIcon(WCGGuildIconRefObj _iconRef)
    {
        _m_rSelectRef = _iconRef;
        if (null != _m_wIconGrid)
        {
            _m_wIconGrid.setSelected(_iconRef.id);
        }
        _refreshSelect();
    }

    private void _onClickConfirm(GameObject _go)
    {
        if (_isCurIcon())
        {
            return;
        }
        if (!WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough(EWCGCurrency.GEM, _cost, true))
        {
            return;
        }
        WCGSingleton<WCGGuildMgr>.instance.reqChangeGuildIcon(_m_rSelectRef.id);
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    private void _onClickClose(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
}
