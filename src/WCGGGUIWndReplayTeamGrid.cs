/*
 * Pools team item controllers for one camp and keeps them in step with that camp's group list.
 * setCampTeamList resolves each group id to a battle team and skips ids with no team. It reuses
 * pooled items in order, adds new ones only when needed, and hides any surplus. refreshOnTick then
 * forwards the tick to every pooled item.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

// 战报主界面 对战信息 队伍组
public class WCGGGUIWndReplayTeamGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoReplayTeamItem, WCGGGUIMonoReplayTeamGrid, WCGGGUIWndReplayTeamItem> {
    /// <summary>
    /// Pooled items in display order; created in _onWndInitDone, and emptied but kept on reset and
    /// discard.
    /// </summary>
    private List<WCGGGUIWndReplayTeamItem> _m_lItemList;

    public WCGGGUIWndReplayTeamGrid(WCGGGUIMonoReplayTeamGrid _containerMono) : base(_containerMono) {}

    /// <summary>
    /// Wraps an item mono in its controller for the base container.
    /// </summary>
    protected override WCGGGUIWndReplayTeamItem _createItemWnd(WCGGGUIMonoReplayTeamItem _itemMono) {
        return new WCGGGUIWndReplayTeamItem(_itemMono);
    }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    protected override void _onReset() {
        _m_lItemList.Clear();
    }

    protected override void _onDiscard() {
        _m_lItemList.Clear();
    }

    protected override void _onWndInitDone() {
        _m_lItemList = new List<WCGGGUIWndReplayTeamItem>();
    }

    public void setCampTeamList(WCGCampObj _campObj) {
        if (null == _campObj || null == _campObj.group_list) {
            return;
        }

        WCGGGUIWndReplayTeamItem wItem = null;
        WCGBattleTeam battleTeam = null;

        int i;
        int nDisplayItems = 0;
        for (i = 0; i < _campObj.group_list.Count; ++i) {
            // Ids for which the battle manager returns no team take no slot, so the items that are
            // shown stay contiguous.
            battleTeam = _AWCGGStageBattle.instance.BattleMgr.GetTeam(_campObj.group_list[i]);
            if (battleTeam == null) {
                continue;
            }

            if (nDisplayItems >= _m_lItemList.Count) {
                wItem = addItemWnd();
                if (wItem == null) {
                    // When no item can be created, the team is skipped and the same slot is tried
                    // again for the next team.
                    continue;
                }

                _m_lItemList.Add(wItem);
            } else {
                wItem = _m_lItemList[nDisplayItems];
            }
            
            wItem.showWnd();
            wItem.setReplayTeam(battleTeam);
            ++nDisplayItems;
        }

        // Example: with 5 pooled items and 2 valid teams, items 2 to 4 are hidden but kept for the
        // next call.
        for (i = nDisplayItems; i<  _m_lItemList.Count; ++i) {
            _m_lItemList[i].hideWnd();
        }
    }

    public void refreshOnTick() {
        WCGGGUIWndReplayTeamItem wItem = null;

        // Every pooled item is ticked, including hidden ones; only null entries are skipped.
        for (int i = 0; i < _m_lItemList.Count; ++i) {
            wItem = _m_lItemList[i];
            if (null == wItem) {
                continue;
            }

            wItem.refreshOnTick();
        }
    }
}
