/*
 * A grid container that lays out race-setting item windows for a battle team. It records every
 * item the base container creates, so they can be discarded together. After init it fills the grid
 * with defaultShowNum blank slots, and given team info it rebuilds with one item per actor ID
 * followed by one per hero ID.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndPlayerRaceSettingGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoRaceSettingItem, WCGGGUIMonoPlayerRaceSettingGrid, WCGGGUIWndRaceSettingItem>
{
    public WCGGGUIWndPlayerRaceSettingGrid(WCGGGUIMonoPlayerRaceSettingGrid _containerMono)
        : base(_containerMono)
    {
    }

    private List<WCGGGUIWndRaceSettingItem> _m_wRaceSettingItemList;
    private LANRARIABattleTeamSetting _m_dBattleTeamSetting;
    private LANRARIABattleTeamInfo _m_dTempTeamInfo;

    private WCGGGUIWndRaceSettingItem _m_wRaceSettingTempItem;

    /// <summary>
    /// The list is created in _onWndInitDone just before showDefault adds the first items, so it
    /// exists whenever this runs.
    /// </summary>
    protected override WCGGGUIWndRaceSettingItem _createItemWnd(WCGGGUIMonoRaceSettingItem _itemMono)
    {
        WCGGGUIWndRaceSettingItem wnd = new WCGGGUIWndRaceSettingItem(_itemMono);
        if (wnd != null)
        {
            _m_wRaceSettingItemList.Add(wnd);
        }
        return wnd;
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// Reset only forgets the list entries; unlike _clearAllActor, it does not discard the item
    /// windows.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_wRaceSettingItemList != null)
        {
            _m_wRaceSettingItemList.Clear();
        }
    }

    protected override void _onDiscard()
    {
        _clearAllActor();
        _m_wRaceSettingItemList = null;
    }

    protected override void _onWndInitDone()
    {
        if (_m_wRaceSettingItemList == null)
        {
            _m_wRaceSettingItemList = new List<WCGGGUIWndRaceSettingItem>();
        }
        if (wnd != null)
        {
            showDefault(wnd.defaultShowNum);
        }
    }

    private void _clearAllActor()
    {
        if (_m_wRaceSettingItemList != null)
        {
            WCGGGUIWndRaceSettingItem wnd;
            for (int i = 0; i < _m_wRaceSettingItemList.Count; i++)
            {
                wnd = _m_wRaceSettingItemList[i];
                if (wnd == null)
                {
                    continue;
                }
                wnd.discard();
            }
            _m_wRaceSettingItemList.Clear();
        }
    }

    /// <summary>
    /// Discards the current items, then rebuilds in order: actors first, then heroes. For example,
    /// 3 actor IDs and 2 hero IDs give 5 items. A null team falls back to blank default slots.
    /// </summary>
    private void _showRaceSetting(LANRARIABattleTeamInfo _teamInfo)
    {
        _clearAllActor();

        if (_teamInfo == null && wnd != null)
        {
            showDefault(wnd.defaultShowNum);
            return;
        }

        if (_teamInfo.ActorIds != null)
        {
            for (int i = 0; i < _teamInfo.ActorIds.Count; i++)
            {
                initItem(_teamInfo.ActorIds[i]);
            }
        }

        if (_teamInfo.HeroIds != null)
        {
            for (int i = 0; i < _teamInfo.HeroIds.Count; i++)
            {
                initItem(_teamInfo.HeroIds[i]);
            }
        }
    }

    private void initItem(WCGSimpleActorInfo _actorID)
    {
        _m_wRaceSettingTempItem = addItemWnd();
        if (_m_wRaceSettingTempItem == null)
        {
            return;
        }
        _m_wRaceSettingTempItem.initItem(_actorID);
    }

    /// <summary>
    /// Blank slots are added without initItem, so their card info stays null.
    /// </summary>
    private void showDefault(int _num)
    {
        for (int i = 0; i < _num; i++)
        {
            _m_wRaceSettingTempItem = addItemWnd();
        }
    }
}
