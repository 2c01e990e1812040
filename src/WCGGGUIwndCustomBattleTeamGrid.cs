/*
 * Lays out one camp's slot cells. One cell is shown per entry in the camp's SlotList, then empty
 * cells are added up to TeamAmount, and every extra cell is hidden. Cells live in _m_lItemList and
 * are reused by position across refreshes. The list grows but never shrinks. campId reflects the
 * last camp passed in. The two lookup methods find a cell by player uid or slot id, so robot and
 * animation updates reach a single cell.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class WCGGGUIwndCustomBattleTeamGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCustomBattleTeamGridItem, WCGGGUIMonoCustomBattleTeamGrid, WCGGGUIWndCustomBattleTeamGridItem>
{
    public WCGGGUIwndCustomBattleTeamGrid(WCGGGUIMonoCustomBattleTeamGrid _containerMono) : base(_containerMono)
    {

    }

    /// <summary>
    /// Created in _onWndInitDone. A list position is a display position, filled slots first and
    /// empty padding after.
    /// </summary>
    private List<WCGGGUIWndCustomBattleTeamGridItem> _m_lItemList;
    private LANRARIACustomBattleCampInfo _m_ciCampInfo;

    public int campId
    {
        get { return _m_ciCampInfo != null ? _m_ciCampInfo.campId : 0; }
    }

    protected override WCGGGUIWndCustomBattleTeamGridItem _createItemWnd(WCGGGUIMonoCustomBattleTeamGridItem _itemMono)
    {
        return new WCGGGUIWndCustomBattleTeamGridItem(_itemMono);
    }

    protected override void _onDiscard()
    {
        _m_lItemList = null;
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
        if (null == wnd)
        {
            return;
        }
        _m_lItemList = new List<WCGGGUIWndCustomBattleTeamGridItem>();
    }
    public void refreshCustomBattleTeam(LANRARIACustomBattleCampInfo _groupInfo,bool _isEquite)
    {
        if (null == _groupInfo)
        {
            return;
        }
        _m_ciCampInfo = _groupInfo;
        int index = 0;
        if (null != wnd && null != wnd.audiencerLookShowList)
        {
            // Audience markers are turned on or off together from the manager's IsAudience flag.
            for (index = 0; index < wnd.audiencerLookShowList.Count; index++)
            {
                GarvaFen.ALUGUICommon.setGameObjEnable(wnd.audiencerLookShowList[index], WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.IsAudience);
            }
        }
        List<WCGCustomBattleSlotInfo> slotList = _groupInfo.SlotList;
        if (null == slotList)
        {
            return;
        }
        index = 0;
        WCGCustomBattleSlotInfo slotInfo = null;
        WCGGGUIWndCustomBattleTeamGridItem itemWnd = null;
        for (; index < slotList.Count; ++index)
        {
            slotInfo = slotList[index];
            // Positions beyond the list get a new cell. When addItemWnd returns null, this slot
            // gets no cell and the loop continues. The next slot still finds its position past the
            // end and tries to create again.
            if (index >= _m_lItemList.Count)
            {
                itemWnd = addItemWnd();
                if (null == itemWnd)
                {
                    continue;
                }
                _m_lItemList.Add(itemWnd);
            }
            else
            {
                itemWnd = _m_lItemList[index];
            }
            itemWnd.showWnd();
            itemWnd.refreshTeamMemberInfo(slotInfo,_isEquite);
        }
        // Number of empty padding cells. For example, TeamAmount 3 with 2 slots gives 1 empty cell
        // at position 2. With 4 cells already made, position 3 is then hidden.
        int setEmptyNum = WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.TeamAmount - slotList.Count;
        int addIndex = 0;
        if (setEmptyNum > 0)
        {
            for (addIndex = 0; addIndex < setEmptyNum; addIndex++)
            {
                if (addIndex + index >= _m_lItemList.Count)
                {
                    itemWnd = addItemWnd();
                    if (null == itemWnd)
                    {
                        continue;
                    }
                    _m_lItemList.Add(itemWnd);
                }
                else
                {
                    itemWnd = _m_lItemList[addIndex + index];
                }
                itemWnd.showWnd();
                itemWnd.refreshTeamMemberInfo(null,_isEquite);
            }
        }

        // Moves the start of hiding past the padding. addIndex equals setEmptyNum when padding was
        // drawn and 0 otherwise.
        index += addIndex;

        for (; index < _m_lItemList.Count; ++index)
        {
            _m_lItemList[index].hideWnd();
        }
    }

    public void onChangeRobotSetting(WCGCustomBattleSlotInfo _slotInfo)
    {
        if (null == _m_ciCampInfo || null == _slotInfo || null == _slotInfo.TeamMemberInfo)
        {
            return;
        }
        // Uses the slot-id overload because a robot slot is identified by SlotId.
        WCGGGUIWndCustomBattleTeamGridItem item = getCustomBattleTeamGridItem(_slotInfo.SlotId);
        if (null == item)
        {
            return;
        }
        item.onChangeRobotSetting(_slotInfo);
    }

    /// <summary>
    /// Returns the first cell whose member window reports this uid. Cells without a member window
    /// are skipped. Returns null before init or when nothing matches.
    /// </summary>
    public WCGGGUIWndCustomBattleTeamGridItem getCustomBattleTeamGridItem(long _uid)
    {
        if (null == _m_lItemList)
        {
            return null;
        }
        return _m_lItemList.Find((WCGGGUIWndCustomBattleTeamGridItem item) =>
        {
            return item != null && item.getTeamMemberItem() != null && item.getTeamMemberItem().getPlayerUID() == _uid;
        });
    }

    public WCGGGUIWndCustomBattleTeamGridItem getCustomBattleTeamGridItem(int _slotId)
    {
        if (null == _m_lItemList)
        {
            return null;
        }
        return _m_lItemList.Find((WCGGGUIWndCustomBattleTeamGridItem item) =>
        {
            return item != null && item.slotId == _slotId;
        });
    }
}
