/*
 * Shows a list of lineup actors by keeping one item window per actor under a container mono.
 * initGrid reuses existing item windows by index and adds more with addItemWnd when the list
 * grows. It then removes extras from the end and marks closed slots through canNotAddTextList,
 * using the dungeon and hero flag. _m_lPlayerInfoActorItemList tracks the item windows it created.
 * It is allocated only in _onWndInitDone, so initGrid needs init to have run first.
 */
using System.Collections.Generic;
using UnityEngine;
public class WCGGGUIWndLivePlayerInfoActorGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoLivePlayerInfoActorGridItem, WCGGGUIMonoLivePlayerInfoActorGrid, WCGGGUIWndLivePlayerInfoActorGridItem>
{
    /// <summary>
    /// Copy of the last actor list passed to initGrid.
    /// </summary>
    private List<WCGTeamMemberLineUpActorInfo> _m_lTeamMemberLineUpActorInfoList = new List<WCGTeamMemberLineUpActorInfo>();

    private WCGTeamMemberLineUpActorInfo _m_dActorInfo;

    private WCGGGUIWndLivePlayerInfoActorGridItem _m_wTempGridItem;
    private List<WCGGGUIWndLivePlayerInfoActorGridItem> _m_lPlayerInfoActorItemList;
    public WCGGGUIWndLivePlayerInfoActorGrid(WCGGGUIMonoLivePlayerInfoActorGrid _containerMono) : base(_containerMono)
    {
    }

    /// <summary>
    /// Wraps one item mono in a grid item window.
    /// </summary>
    protected override WCGGGUIWndLivePlayerInfoActorGridItem _createItemWnd(WCGGGUIMonoLivePlayerInfoActorGridItem _itemMono)
    {
        return new WCGGGUIWndLivePlayerInfoActorGridItem(_itemMono);
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_lTeamMemberLineUpActorInfoList != null)
        {
            _m_lTeamMemberLineUpActorInfoList.Clear();
        }
        _m_lPlayerInfoActorItemList.Clear();
    }

    protected override void _onDiscard()
    {
        if (_m_lTeamMemberLineUpActorInfoList != null)
        {
            _m_lTeamMemberLineUpActorInfoList.Clear();
        }
        if (_m_lPlayerInfoActorItemList != null)
        {
            _m_lPlayerInfoActorItemList.Clear();
        }
        _m_lPlayerInfoActorItemList = null;
    }

    protected override void _onWndInitDone()
    {
        _m_lPlayerInfoActorItemList = new List<WCGGGUIWndLivePlayerInfoActorGridItem>();
    }

    public void initGrid(List<WCGTeamMemberLineUpActorInfo> _actorList, WCGDungeonRefObj _dungeonRef, bool _isHeroSlot )
    {
        // A null list leaves the grid unchanged.
        if (_actorList == null)
        {
            return;
        }
        _m_lTeamMemberLineUpActorInfoList.Clear();
        _m_lTeamMemberLineUpActorInfoList.AddRange(_actorList);
        for (int i = 0; i < _m_lTeamMemberLineUpActorInfoList.Count; i++)
        {
            _m_dActorInfo = _m_lTeamMemberLineUpActorInfoList[i];
            // A null actor ends the method at that point, so later entries, trimming and slot
            // marking are all skipped for that call.
            if (_m_dActorInfo == null)
            {
                return;
            }
            //有创建直接数据赋值
            if (_m_lPlayerInfoActorItemList.Count >= i+1)
            {
                // Reuses the item at this index when one exists, otherwise adds a new one. An item
                // that fails to be created is not tracked.
                _m_lPlayerInfoActorItemList[i].init(_m_dActorInfo);
            }
            else
            {
                _m_wTempGridItem = addItemWnd();
                if (_m_wTempGridItem != null)
                {
                    _m_wTempGridItem.init(_m_dActorInfo);
                    _m_lPlayerInfoActorItemList.Add(_m_wTempGridItem);
                }
            }
        }

        //创建的比数据多把多余的干掉
        for (int j = _m_lPlayerInfoActorItemList.Count; j > _actorList.Count; j--)
        {
            // Trims from the end: with 5 items and 3 actors, indices 4 and then 3 are removed from
            // both the container and the tracking list.
            removeItemWnd(_m_lPlayerInfoActorItemList[j - 1]);
            _m_lPlayerInfoActorItemList.RemoveAt(j-1);
        }
        //设置隐藏槽位信息
        WCGGGUISetTeamSlotClosedMgr.setSlotClosed(wnd.canNotAddTextList,_dungeonRef,_isHeroSlot);
    }
}
