/*
 * Drives the guild icon picker. Init builds the icon grid, wires its clicks to change the
 * selection, and builds a gem cost view plus close and confirm buttons. Showing seeds the
 * selection from the guild's current icon and highlights it. Showing and each icon click rerun
 * _refreshSelect, which shows either the changed marker or the confirm button, never both, and
 * recolours the price by whether gems suffice. Confirm sends the picked id and closes through the
 * UI queue. Reset and discard drop the selection, and discard also releases the child views.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// The guild master's picker of one of the guild's icons: it opens on the current one, shows the
/// gem price of a change, and confirm (shown only for another icon) asks the server for it and
/// closes the picker. The subclass names the mono's parts, the icon table, the price and the
/// request.
/// </summary>
public abstract class _ATWCGGGUIWndChangeGuildIcon<_T_MONO, _T_BUTTON, _T_REF> : _AWCCGGGUIBasicSubWnd<_T_MONO>
    where _T_MONO : _AALBasicUIWndMono
    where _T_BUTTON : _ATWCGGGUIWndCommonSelectButton<WCGGGUIMonoCommonSelectButton>
    where _T_REF : class, _IALBasicRefObj
{
    private _ATWCGGGUIWndIconSelectGrid<_T_BUTTON, _T_REF> _m_wIconGrid = null;
    private WCGGGUIWndCommonPlayerResItem _m_wCostWnd = null;
    protected _T_REF _m_rSelectRef = null;

    protected _ATWCGGGUIWndChangeGuildIcon(_T_MONO _wnd) : base(_wnd) { }

    protected abstract GameObject _btnClose { get; }
    protected abstract GameObject _btnConfirm { get; }
    protected abstract GameObject _btnChanged { get; }
    protected abstract WCGGGUIMonoCommonBattleResItem _monoResItem { get; }
    protected abstract _ATWCGGGUIWndIconSelectGrid<_T_BUTTON, _T_REF> _createIconGrid();
    // The icon the guild has now.
    protected abstract _T_REF _curRef { get; }
    // The gem price of changing to the picked icon.
    protected abstract int _cost { get; }
    protected abstract void _reqChange(long _id);

    protected override void _onShowWnd()
    {
        _m_rSelectRef = _curRef;
        if (null != _m_wIconGrid)
        {
            _m_wIconGrid.showWnd();
            // With no current icon, the grid is refreshed with id 0.
            _m_wIconGrid.refreshWindow(null == _m_rSelectRef ? 0 : _m_rSelectRef._refId);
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
        // The grid and cost view exist only after this runs; until then, show, reset and clicks
        // skip them.
        _m_wIconGrid = _createIconGrid();
        if (null != _m_wIconGrid)
        {
            _m_wIconGrid.clickDelegate = _onClickIcon;
        }
        if (null != _monoResItem)
        {
            _m_wCostWnd = new WCGGGUIWndCommonPlayerResItem(_monoResItem, EWCGCurrency.GEM);
        }
        ALUGUICommon.combineBtnClick(_btnClose, _onClickClose);
        ALUGUICommon.combineBtnClick(_btnConfirm, _onClickConfirm);
    }

    private bool _isCurIcon()
    {
        _T_REF curRef = _curRef;
        // True when nothing is picked or the pick has the current id; with no current icon, any
        // pick counts as a change. Example: with current id 3, picking 5 gives false and picking 3
        // again gives true.
        return null == _m_rSelectRef || (null != curRef && curRef._refId == _m_rSelectRef._refId);
    }

    private void _refreshSelect()
    {
        bool isCur = _isCurIcon();
        ALUGUICommon.setGameObjEnable(_btnChanged, isCur);
        ALUGUICommon.setGameObjEnable(_btnConfirm, !isCur);
        if (null != _m_wCostWnd)
        {
            _m_wCostWnd.showWnd();
            // The price shown is _cost whichever icon is picked, including the current one.
            _m_wCostWnd.setItem(EWCGCurrency.GEM, _cost);
            _m_wCostWnd.refreshTextColor(WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough(EWCGCurrency.GEM, _cost, false));
        }
    }

    private void _onClickIcon(_T_REF _iconRef)
    {
        _m_rSelectRef = _iconRef;
        if (null != _m_wIconGrid)
        {
            _m_wIconGrid.setSelected(_iconRef._refId);
        }
        _refreshSelect();
    }

    private void _onClickConfirm(GameObject _go)
    {
        if (_isCurIcon())
        {
            return;
        }
        // Gems are checked again at confirm, so a shortfall stops the request.
        if (!WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough(EWCGCurrency.GEM, _cost, true))
        {
            return;
        }
        _reqChange(_m_rSelectRef._refId);
        // Runs only after the request is sent, closing the picker.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    private void _onClickClose(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
}
