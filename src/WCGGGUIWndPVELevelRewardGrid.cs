/*
 * Lays out the reward cells for a level's clear rewards. WCGRewardDetailInfo pairs a count with a
 * reference object describing the reward. The grid keeps every item it has created in
 * _m_lLevelRewardList. init resets them all, then places each reward in the first item whose
 * RewardDetailInfo is empty, creating a new item only when none is free. Discard tears the items
 * down and drops the list.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;


public class WCGRewardDetailInfo
{
    private int _m_iNum;
    private WCGSOUniformRefObj _m_uRewardUnifrom;

    public WCGRewardDetailInfo(int _num, WCGSOUniformRefObj _Rewardunifrom)
    {
        _m_iNum = _num;
        _m_uRewardUnifrom = _Rewardunifrom;
    }

    public int Num
    {
        get
        {
            return _m_iNum;
        }
    }

    public WCGSOUniformRefObj RewardUnifrom
    {
        get
        {
            return _m_uRewardUnifrom;
        }
    }
}

/// <summary>
/// 关卡通关奖励格子
/// </summary>
public class WCGGGUIWndPVELevelRewardGrid : _AWCGGGUIBasicSubWndContainer<
    WCGGGUIMonoPVELevelRewardItem,
    WCGGGUIMonoPVELevelRewardGrid,
    WCGGGUIWndPVELevelRewardItem
>
{
    private List<WCGGGUIWndPVELevelRewardItem> _m_lLevelRewardList;

    /// <summary>
    /// Loop scratch fields shared by init and reInit; reInit overwrites tempRewardWndItem, which
    /// init only assigns and reads after reInit returns false.
    /// </summary>
    private WCGRewardDetailInfo _m_iTempRewardItemInfo;
    private WCGGGUIWndPVELevelRewardItem tempRewardWndItem;

    public WCGGGUIWndPVELevelRewardGrid(WCGGGUIMonoPVELevelRewardGrid _containerMono) : base(_containerMono)
    {
        
    }

    protected override WCGGGUIWndPVELevelRewardItem _createItemWnd(WCGGGUIMonoPVELevelRewardItem _itemMono)
    {
        WCGGGUIWndPVELevelRewardItem wnd = new WCGGGUIWndPVELevelRewardItem(_itemMono);
        return wnd;
    }

    protected override void _onDiscard()
    {
        _discardAllItem();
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
        _m_lLevelRewardList = new List<WCGGGUIWndPVELevelRewardItem>();
    }

    public void init(List<WCGRewardDetailInfo> _rewardInfoList)
    {
        if (_m_lLevelRewardList == null || _rewardInfoList == null)
        {
            return;
        }

        // Resetting each item clears its RewardDetailInfo and hides it, which is what lets reInit
        // find free items. Example: 3 existing items and 5 rewards reuse the 3 and add 2; with 2
        // rewards, the third item stays reset and hidden.
        _resetAllItem();

        for (int i = 0; i < _rewardInfoList.Count; i++)
        {
            _m_iTempRewardItemInfo = _rewardInfoList[i];

            if (_m_iTempRewardItemInfo == null)
                continue;

            if (!reInit(_m_iTempRewardItemInfo))
            {
                tempRewardWndItem = addItemWnd();
                if (tempRewardWndItem != null)
                {
                    tempRewardWndItem.init(_rewardInfoList[i]);
                    // A new item whose init rejected the reward still joins the list with empty
                    // info and can be reused by a later reward.
                    _m_lLevelRewardList.Add(tempRewardWndItem);
                }
            }
        }
    }

    /// <summary>
    /// Returns true when the reward was handed to an existing free item, and false when every item
    /// is in use. A reward whose RewardUnifrom is null leaves the item empty but still counts as
    /// placed.
    /// </summary>
    private bool reInit(WCGRewardDetailInfo _detailInfo)
    {
        if (_detailInfo == null)
        {
            return true;
        }

        if (_m_lLevelRewardList == null)
        {
            return false;
        }

        for (int i = 0; i < _m_lLevelRewardList.Count; i++)
        {
            tempRewardWndItem = _m_lLevelRewardList[i];
            if (tempRewardWndItem == null)
            {
                continue;
            }

            if (tempRewardWndItem.RewardDetailInfo == null)
            {
                tempRewardWndItem.init(_detailInfo);

                return true;
            }
        }

        return false;
    }


    private void _discardAllItem()
    {
        if (_m_lLevelRewardList != null)
        {
            for (int i = 0; i < _m_lLevelRewardList.Count; ++i)
            {
                if (_m_lLevelRewardList[i] == null)
                    continue;

                _m_lLevelRewardList[i].discard();
            }

            _m_lLevelRewardList.Clear();
        }


        // After discard the list is null, so init returns immediately from then on.
        _m_lLevelRewardList = null;
    }


    private void _resetAllItem()
    {
        if (_m_lLevelRewardList != null)
        {
            for (int i = 0; i < _m_lLevelRewardList.Count; ++i)
            {
                if (_m_lLevelRewardList[i] == null)
                    continue;

                _m_lLevelRewardList[i].resetWnd();
            }
        }

        
    }


}
