/*
 * Keeps one row per team showing surrender progress. Rows are added through the base addItemWnd,
 * which calls _createItemWnd, and that method records every new row in _m_lSurrenderGridItemList.
 * setIsSurrender uses this list to skip a team that already has a row. The list exists only
 * between _onWndInitDone and _onDiscard. clearSurrenderProgress empties it together with the base
 * container's rows.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// 投降进度列表窗口
/// </summary>
public class WCGGGUIWndBattleSurrenderGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoBattleSurrenderGridItem, WCGGGUIMonoBattleSurrenderGrid, WCGGGUIWndBattleSurrenderGridItem>
{
    private List<WCGGGUIWndBattleSurrenderGridItem> _m_lSurrenderGridItemList;
    private WCGGGUIWndBattleSurrenderGridItem _m_wTempSurrenderGridItem;
    public WCGGGUIWndBattleSurrenderGrid(WCGGGUIMonoBattleSurrenderGrid _containerMono)
        : base(_containerMono)
    {

    }

    protected override WCGGGUIWndBattleSurrenderGridItem _createItemWnd(WCGGGUIMonoBattleSurrenderGridItem _itemMono)
    {
        WCGGGUIWndBattleSurrenderGridItem _wnd = new WCGGGUIWndBattleSurrenderGridItem(_itemMono);
        // Each created row is recorded here so that _checkSurrender can find a row by its team.
        _m_lSurrenderGridItemList.Add(_wnd);
        return _wnd;
    }

    protected override void _onDiscard()
    {
        _m_lSurrenderGridItemList = null;
    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onReset()
    {

    }

    protected override void _onShowWnd()
    {

    }

    protected override void _onWndInitDone()
    {
        // The list is created only at init. Until then setIsSurrender returns at once and adds
        // nothing.
        _m_lSurrenderGridItemList = new List<WCGGGUIWndBattleSurrenderGridItem>();
    }

    public void setIsSurrender(WCGBattleTeam _team, bool _isSurrender)
    {
        if (_m_lSurrenderGridItemList == null)
            return;
        // 检测是否已经添加过了
        if (_checkSurrender(_team))
            return;
        
        // A team that already has a row keeps its first state. A later call for the same team with
        // a different flag does not change that row.
        WCGGGUIWndBattleSurrenderGridItem _item = addItemWnd();
        if (_item == null)
            return;
        _item.setSurrenderState(_team,_isSurrender);
    }

    public void clearSurrenderProgress()
    {
        // The tracking list and the container's rows are cleared together, so the list never
        // points at rows that have been removed.
        _m_lSurrenderGridItemList.Clear();
        clearAll();
    }

    private bool _checkSurrender(WCGBattleTeam _team)
    {
        // A null team never counts as already present.
        if (_m_lSurrenderGridItemList == null || _team == null)
            return false;
        for (int i = 0; i < _m_lSurrenderGridItemList.Count; i++)
        {
            _m_wTempSurrenderGridItem = _m_lSurrenderGridItemList[i];
            if (_m_wTempSurrenderGridItem == null)
                continue;
            // Rows are matched by comparing the stored team with ==.
            if (_m_wTempSurrenderGridItem.Team == _team)
                return true;
        }
        return false;
    }
}
