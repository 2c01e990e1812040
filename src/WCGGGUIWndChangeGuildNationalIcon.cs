using GarvaFen;
using UnityEngine;

/// <summary>
/// 公会国旗: the guild master picks another national icon for the gem price of the general table. It opens on the current one; confirm shows only for another one.
/// </summary>
public class WCGGGUIWndChangeGuildNationalIcon : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoChangeGuildNationalIcon>
{
    private WCGGGUIWndGuildNationalIconSelectGrid _m_wIconGrid = null;
    private WCGGGUIWndCommonPlayerResItem _m_wCostWnd = null;
    private WCGNationalIconRefObj _m_rSelectRef = null;

    public WCGGGUIWndChangeGuildNationalIcon(WCGGGUIMonoChangeGuildNationalIcon _wnd) : base(_wnd) { }

    private int _cost { get { return WCGSingleton<WCGRefCoreMgr>.instance.general.guild_change_national_cost; } }

    protected override void _onShowWnd()
    {
        WCGGuildInfo guild = WCGSingleton<WCGGuildMgr>.instance.guild;
        _m_rSelectRef = null == guild ? null : guild.guildNationalIconRef;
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
            _m_wIconGrid = new WCGGGUIWndGuildNationalIconSelectGrid(wnd.monoIconGrid);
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
        return null == _m_rSelectRef || (null != guild && null != guild.guildNationalIconRef && guild.guildNationalIconRef.id == _m_rSelectRef.id);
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

    private void _onClickIcon(WCGNationalIconRefObj _iconRef)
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
        WCGSingleton<WCGGuildMgr>.instance.reqChangeGuildNationalIcon(_m_rSelectRef.id);
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    private void _onClickClose(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
}
