/*
 * Shows a capped list of operation items for one battle team in the replay UI. refreshOperation
 * asks the battle manager which actors are running an operation, sorts them by progress, and binds
 * the first few to item widgets. Item widgets are created on demand, reused by position, and
 * hidden when there are fewer actors than widgets. removeOperationItem drops the widget bound to a
 * given actor.
 */
using UnityEngine;
using System;
using GarvaFen;
using System.Collections.Generic;

//*******************************************
// 文件名：WCGGGUIWndReplayOperationGrid.cs
//
// 文件描述：WCGGGUIWndReplayOperationGrid
//*******************************************

public class WCGGGUIWndReplayOperationGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoReplayOperationItem, WCGGGUIMonoReplayOperationGrid, WCGGGUIWndReplayOperationItem>
{

    //*************************************************************
    // 构造函数
    //*************************************************************
    public WCGGGUIWndReplayOperationGrid(WCGGGUIMonoReplayOperationGrid _wnd)
        : base(_wnd)
    {

    }

    //*************************************************************
    // 成员变量

    private List<WCGGGUIWndReplayOperationItem> _m_wOperationItemList;
    /// <summary>
    /// Factory hook the container calls when addItemWnd needs a new item widget; each widget wraps
    /// the given mono.
    /// </summary>
    protected override WCGGGUIWndReplayOperationItem _createItemWnd(WCGGGUIMonoReplayOperationItem _itemMono)
    {
        WCGGGUIWndReplayOperationItem tempWnd = new WCGGGUIWndReplayOperationItem(_itemMono);
        

        return tempWnd;
    }
    //=========================================================
    // 销毁事件
    protected override void _onDiscard()
    {

        if(_m_wOperationItemList != null)
        {
            _m_wOperationItemList.Clear();
        }
        _m_wOperationItemList = null;
    }

    protected override void _onHideWnd()
    {
       
    }

    /// <summary>
    /// Only forgets the tracked widgets; the container's own item handling is left to the base
    /// class.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_wOperationItemList != null)
        {
            _m_wOperationItemList.Clear();
        }

    }

    protected override void _onShowWnd()
    {
        
    }

    /// <summary>
    /// The item cap comes from the general config's pre_operation_num when that value is positive,
    /// and otherwise defaults to 2.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        _m_wOperationItemList = new List<WCGGGUIWndReplayOperationItem>();
        _m_ItemMaxNum = WCGSingleton<WCGRefCoreMgr>.instance.general.pre_operation_num > 0 ? WCGSingleton<WCGRefCoreMgr>.instance.general.pre_operation_num : 2;
        actorList = new List<WCGActorLogic>();
    }


    public WCGBattleTeam team
    {
        get
        {
            return _m_btTeam;
        }
    }

    //========================================================
    private int _m_ItemMaxNum;
    /// <summary>
    /// Reusable buffer filled by the battle manager on each refresh and cleared afterwards, so no
    /// actor references are kept between refreshes.
    /// </summary>
    List<WCGActorLogic> actorList;
    private WCGBattleTeam _m_btTeam;
    /// <summary>
    /// Stores the team so the team property reports the last team shown. Items are reused by list
    /// position: position i shows the i-th sorted actor, and widgets past the number shown are
    /// hidden. For example, with a cap of 2 and three operating actors, only the two with the
    /// lowest progress appear.
    /// </summary>
    public void refreshOperation(WCGBattleTeam _battleTeam)
    {
        if (_battleTeam == null)
        {
            return;
        }

        _m_btTeam = _battleTeam;

        _battleTeam.BattleMgr.getOperationDoingActorList(_battleTeam, actorList);
        
        actorList.Sort(sortOperationActor);
        WCGActorLogic actor = null;
        WCGGGUIWndReplayOperationItem tempItem = null;
        int index = 0;
        for (int iIdx = 0; iIdx < actorList.Count; ++iIdx)
        {
            if (iIdx >= _m_ItemMaxNum)
            {
                break;
            }
			   
            actor = actorList[iIdx];
            if (actor == null)
            {
                continue;
            }
            if(iIdx >= _m_wOperationItemList.Count)
            {
                tempItem = addItemWnd();
                if (tempItem == null)
                {
                    continue;
                }
                _m_wOperationItemList.Add(tempItem);
            }else
            {
                tempItem = _m_wOperationItemList[iIdx];
            }
            tempItem.showWnd();
            tempItem.setOperationItem(actor);
            index++;
        }

        actorList.Clear();
        for(int iIdx = index;iIdx< _m_wOperationItemList.Count;iIdx++)
        {
            _m_wOperationItemList[iIdx].hideWnd();
        }
        
    }
    /// <summary>
    /// Ascending by operation progress, so an actor at rate 0.3 sorts before one at 0.8.
    /// </summary>
    private int sortOperationActor(WCGActorLogic _a, WCGActorLogic _b)
    {
        int value = _a.OperationInfo.curOperationDealedRate.CompareTo(_b.OperationInfo.curOperationDealedRate);
        return value;
    }

    /// <summary>
    /// Linear search that skips null entries; returns null when no tracked widget shows the actor.
    /// </summary>
    private WCGGGUIWndReplayOperationItem _getOperationItem(WCGActorLogic _actor)
    {
        WCGGGUIWndReplayOperationItem item = null;

        for (int iIdx = 0; iIdx < _m_wOperationItemList.Count; ++iIdx)
        {
            item = _m_wOperationItemList[iIdx];

            if (null == item)
            {
                continue;
            }

            if (item.actorLogic == _actor)
            {
                return item;
            }
        }

        return null;
    }

    
    public void removeOperationItem(WCGActorLogic _actor)
    {
        WCGGGUIWndReplayOperationItem operationItem = _getOperationItem(_actor);
        if (operationItem != null)
        {
            // Removes the container's widget and its reference in _m_wOperationItemList.
            removeItemWnd(operationItem);
            _m_wOperationItemList.Remove(operationItem);
        }
    }

}
