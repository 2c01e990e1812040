/*
 * Fills a grid container of lineup card items, either from detailed lineup data or from simple
 * actor id, level and skin records. It keeps its own list of the items it adds, so onSkinStateChg
 * can redraw the icon of each item showing the actor whose skin changed. It also hands closed-slot
 * overlays for the grid to WCGGGUISetTeamSlotClosedMgr. The tracking list is created when the
 * window finishes initialising and released on discard.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndTeamLineupGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoTeamLineupGridItem, WCGGGUIMonoTeamLineupGrid, WCGGGUIWndTeamLineupGridItem>
{
    /// <summary>
    /// Mirrors the items added to the container, in the same order. It is cleared with the
    /// container on every fill.
    /// </summary>
    private List<WCGGGUIWndTeamLineupGridItem> _m_lLineUpItemList;
    public WCGGGUIWndTeamLineupGrid(WCGGGUIMonoTeamLineupGrid _containerMono) : base(_containerMono)
    {
    }

    protected override WCGGGUIWndTeamLineupGridItem _createItemWnd(WCGGGUIMonoTeamLineupGridItem _itemMono)
    {
        WCGGGUIWndTeamLineupGridItem ii = new WCGGGUIWndTeamLineupGridItem(_itemMono);
        return ii;
    }

    protected override void _onDiscard()
    {
        _m_lLineUpItemList.Clear();
        _m_lLineUpItemList = null;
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
        _m_lLineUpItemList = new List<WCGGGUIWndTeamLineupGridItem>();
    }

    /// <summary>
    /// 皮肤改变
    /// </summary>
    /// <param name="_cardSkinInfo"></param>
    public void onSkinStateChg(WCGCardSkinInfo _cardSkinInfo)
    {
        if (null == _m_lLineUpItemList)
        {
            return;
        }

        WCGGGUIWndTeamLineupGridItem lineUpItem = null;
        for (Int32 i = 0; i < _m_lLineUpItemList.Count; i++)
        {
            lineUpItem = _m_lLineUpItemList[i];
            if (null == lineUpItem)
            {
                continue;
            }
            // Only items showing the changed actor are redrawn. Every copy of that actor in the
            // lineup gets the skin the skin manager now gives for it.
            if (lineUpItem.actorID != _cardSkinInfo.actorID)
            {
                continue;
            }

            lineUpItem.refreshTexture(WCGSingleton<WCGCardSkinMgr>.instance.getSkinRefByActor(_cardSkinInfo.actorID));
        }
    }

    public void setTeamLineupData(List<WCGTeamMemberLineUpActorInfo> _list, bool _isEquitableArena = false)
    {
        if (_list == null)
        {
            return;
        }

        // Clears both the container and the tracking list, so a skin change cannot reach items
        // from an earlier fill.
        clearAll();
        _m_lLineUpItemList.Clear();
        for (int i = 0; i < _list.Count; ++i)
        {
            var item = addItemWnd();
            if (item == null)
            {
                // If the container cannot supply another item, the fill stops and items already
                // added stay in place.
                return;
            }

            item.setItemInfo(_list[i], _isEquitableArena);
            _m_lLineUpItemList.Add(item); 
        }

    }

    public void setTeamLineupData(List<WCGSimpleActorInfo> _Idlist)
    {
        if (_Idlist == null)
        {
            return;
        }

        clearAll();
        _m_lLineUpItemList.Clear();
        for (int i = 0; i < _Idlist.Count; ++i)
        {
            var simpleActorId = _Idlist[i];
            // Null records and actor ids missing from the actor table are skipped without using a
            // slot. This list can end up with fewer items than there are input records.
            if (simpleActorId == null)
            {
                continue;
            }
            var actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(simpleActorId.actorID);
            if (actorRef == null)
            {
                continue;
            }
            var item = addItemWnd();
            if (item == null)
            {
                return;
            }

            item.setItemInfo(actorRef, simpleActorId.actorLevel,simpleActorId.skinId);
            _m_lLineUpItemList.Add(item); 
        }

    }

    /// <summary>
    /// The dungeon's team config decides which slots show the closed overlay. A hero slot uses the
    /// hero limit and any other slot uses the army limit.
    /// </summary>
    public void setSlotClosed(WCGDungeonRefObj _dungeonRef, bool _isHeroSlot)
    {
        WCGGGUISetTeamSlotClosedMgr.setSlotClosed(wnd.canNotAddTextList, _dungeonRef, _isHeroSlot);
    }

    public void setSlotClosed(long _teamConfigId, bool _isHeroSlot)
    {
        WCGGGUISetTeamSlotClosedMgr.setSlotClosed(wnd.canNotAddTextList, _teamConfigId, _isHeroSlot);
    }


}
