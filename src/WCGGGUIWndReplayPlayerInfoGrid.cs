/*
 * Keeps a pool of player info row controllers for one camp. setItemsList looks up each group id in
 * the camp through the battle manager. It reuses pooled rows in order and calls addItemWnd only
 * when the pool runs out, then hides any rows left over. refreshOnTick updates only the rows that
 * are currently shown.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndReplayPlayerInfoGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoReplayPlayerInfoItem, WCGGGUIMonoReplayPlayerInfoGrid, WCGGGUIWndReplayPlayerInfoItem> {
    /// <summary>
    /// Pooled rows in display order; created in _onWndInitDone and set to null again in _onDiscard.
    /// </summary>
    private List<WCGGGUIWndReplayPlayerInfoItem> _m_lItemList;
    public WCGGGUIWndReplayPlayerInfoGrid(WCGGGUIMonoReplayPlayerInfoGrid _containerMono) : base(_containerMono) {}
    public List<WCGGGUIWndReplayPlayerInfoItem> ItemList {
        get { return _m_lItemList; }
    }

    protected override WCGGGUIWndReplayPlayerInfoItem _createItemWnd(WCGGGUIMonoReplayPlayerInfoItem _itemMono) {
        return new WCGGGUIWndReplayPlayerInfoItem(_itemMono);
    }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset() {
        // Drops only the references; the row views themselves are neither hidden nor discarded
        // here.
        _m_lItemList.Clear();
    }

    protected override void _onDiscard() {
        _m_lItemList.Clear();
        _m_lItemList = null;
    }

    protected override void _onWndInitDone() {
        if (wnd == null) {
            return;
        }

        _m_lItemList = new List<WCGGGUIWndReplayPlayerInfoItem>();
    }

    public void setItemsList(WCGCampObj _campObj) {
        if (_campObj == null || null == _campObj.group_list) {
            return;
        }

        WCGGGUIWndReplayPlayerInfoItem wItem = null;
        WCGBattleTeam battleTeam = null;

        int i;
        // Example: 4 ids with one missing team and 2 pooled rows reuses rows 0 and 1, creates one
        // row and shows 3.
        int nDisplayItems = 0;
        for (i = 0; i < _campObj.group_list.Count; ++i) {
            battleTeam = _AWCGGStageBattle.instance.BattleMgr.GetTeam(_campObj.group_list[i]);
            if (battleTeam == null) {
                continue;
            }

            if (nDisplayItems >= _m_lItemList.Count) {
                wItem = addItemWnd();
                if (wItem == null) {
                    // A failed creation skips this team without advancing nDisplayItems, so the
                    // next team tries to create a row for the same slot.
                    continue;
                }

                _m_lItemList.Add(wItem);
            }
            else {
                wItem = _m_lItemList[nDisplayItems];
            }
            
            // The row is shown before the team is bound, so setReplayTeam writes into a visible
            // row.
            wItem.showWnd();
            wItem.setReplayTeam(battleTeam);
            ++nDisplayItems;
        }

        // Example: with a pool of 5 rows and 3 valid teams, rows 3 and 4 are hidden but kept for
        // reuse.
        for (i = nDisplayItems; i < _m_lItemList.Count; ++i) {
            _m_lItemList[i].hideWnd();
        }
    }

    public void refreshOnTick() {
        if (null == _m_lItemList) {
            return;
        }

        for (int i = 0; i < _m_lItemList.Count; ++i) {
            // Hidden rows still hold their old team but are not refreshed.
            if (null == _m_lItemList[i] || !_m_lItemList[i].isShow) {
                continue;
            }

            _m_lItemList[i].refreshOnTick();
        }
    }
}
