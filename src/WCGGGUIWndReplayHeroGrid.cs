/*
 * Shows one item per hero of a battle team in a replay and keeps the items current. initHeroList
 * rebuilds the items and moves the hero state subscription from any previous team to the new one,
 * and _onDiscard removes it. On a state change every item is refreshed and the matching hero's
 * item leaves its fixed view. Technology refreshes for the same team are passed to each item.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class WCGGGUIWndReplayHeroGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoReplayHeroItem, WCGGGUIMonoReplayHeroGrid, WCGGGUIWndReplayHeroItem>
{
    /// <summary>
    /// Team whose hero state event this grid handles, kept so the handler can be removed when the
    /// team changes or the grid is discarded.
    /// </summary>
    protected WCGBattleTeam _m_btTeam;
    public List<WCGGGUIWndReplayHeroItem> _m_lChildItemList;

    private WCGGGUIWndReplayHeroItem _m_tTmpItem;

    //override function
    public WCGGGUIWndReplayHeroGrid(WCGGGUIMonoReplayHeroGrid _containerMono) : base(_containerMono) { }

    protected override WCGGGUIWndReplayHeroItem _createItemWnd(WCGGGUIMonoReplayHeroItem _itemMono) 
    {
        return new WCGGGUIWndReplayHeroItem(_itemMono);
    }

    protected override void _onShowWnd() { }

    protected override void _onHideWnd() { }

    protected override void _onDiscard()
    {
        if(null != _m_btTeam)
        {
            _m_btTeam.heroMgr.onHeroStateChg -= _onHeroStateChange;
        }
        _m_btTeam = null;
        _m_lChildItemList.Clear();
    }
    protected override void _onReset()
    {
        _m_lChildItemList.Clear();
    }

    protected override void _onWndInitDone()
    {
        // The list is created only when the window exists at init; every other method except
        // refreshTechnologyLv uses it without a null check.
        if(null == wnd)
        {
            return;
        }
        _m_lChildItemList = new List<WCGGGUIWndReplayHeroItem>();
    }

    //public member function
    public void initHeroList(WCGBattleTeam _battleTeam)
    {
        WCGActorHeroMgr.WCGActorHeroInfo tmpHeroInfo = null;
        WCGGGUIWndReplayHeroItem tmpHeroItem = null;

        int tmpCount = 0;

        // Items and windows are cleared before the null check, so a null team leaves an empty
        // grid.
        _m_lChildItemList.Clear();
        clearAll();
        if(null == _battleTeam)
        {
            return;
        }

        if(null != _m_btTeam)
        {
            _m_btTeam.heroMgr.onHeroStateChg -= _onHeroStateChange;
        }

        _m_btTeam = _battleTeam;


        if (_m_btTeam != null)
        {
            _m_btTeam.heroMgr.onHeroStateChg += _onHeroStateChange;

            for (int i = 0; i < _m_btTeam.heroMgr.Count; ++i)
            {
                tmpHeroInfo = _m_btTeam.heroMgr[i];
                if(null == tmpHeroInfo)
                {
                    continue;
                }

                // Each non-null hero info gets a shown window at scale 1, bound to the team and
                // that hero.
                tmpHeroItem = addItemWnd();
                tmpHeroItem.showWnd();
                tmpHeroItem.setScale(1f);
                tmpHeroItem.setHeroRef(_m_btTeam, tmpHeroInfo);
                ++tmpCount;

                this._m_lChildItemList.Add(tmpHeroItem);
            }
        }

        _setSlotClosed();
    }

    //设置解锁的团队槽位
    void _setSlotClosed()
    {
        if (_AWCGGStageBattle.instance.BattleMgr == null)
        {
            return;
        }
        long _teamConfigID = _AWCGGStageBattle.instance.BattleMgr.DungeonRef.team_config_id;

        // Same as the actor grid's slot setup, but passes true.
        WCGGGUISetTeamSlotClosedMgr.setSlotClosed(this.wnd.canNotAddTextList, _teamConfigID, true);
    }

    public void refreshHeroList()
    {
        refreshAllItem(_refreshItem);
    }

    public void refreshHeroProgress()
    {
        refreshAllItem(_refreshState);
    }

    private void _refreshItem(WCGGGUIWndReplayHeroItem _item)
    {
        if(_item == null)
        {
            return;
        }

        _item.refreshHeroItem();
    }

    private void _refreshState(WCGGGUIWndReplayHeroItem _item)
    {
        if(null == _item)
        {
            return;
        }

        _item.refreshStateInfo();
    }

    //private member function
    protected void _onHeroStateChange(EWCGHeroState _preHeroState, WCGActorHeroMgr.WCGActorHeroInfo _heroInfo)
    {
        // Every item refreshes first. Then the item holding this exact hero info object, matched
        // by reference, leaves its fixed view. A null hero info still gets the full refresh.
        refreshHeroList();
        if(null == _heroInfo)
        {
            return;
        }

        for (int i = 0; i < _m_lChildItemList.Count; i++)
        {
            _m_tTmpItem = _m_lChildItemList[i];

            if(null == _m_tTmpItem)
            {
                continue;
            }

            if(_m_tTmpItem.HeroInfo == _heroInfo)
            {
                _m_tTmpItem.disFixedView();
                break;
            }
        }
    }

    public void refreshTechnologyLv(WCGActorLogic _actor, WCGActorOperation _operation, WCGBattleTeam _team)
    {
        // Ignored for other teams or before init; each item also refreshes its talent tag.
        if(null == _m_lChildItemList || _m_btTeam != _team)
        {
            return;
        }

        for (int i = 0; i < _m_lChildItemList.Count; i++)
        {
            _m_tTmpItem = _m_lChildItemList[i];

            if(null == _m_tTmpItem)
            {
                continue;
            }

            _m_tTmpItem.refreshTechnologyLv(_actor, _operation, _team);
            _m_tTmpItem.refreshTalentLevelTag();
        }
    }
}
