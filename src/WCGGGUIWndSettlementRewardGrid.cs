/*
 * Reward list container. The generic base is given the item mono, container mono and sub-window
 * types, and _createItemWnd wraps each item mono in a common reward sub-window; the lifecycle
 * hooks add nothing.
 */
using System.Collections.Generic;
using UnityEngine;

//战斗奖励列表
public class WCGGGUIWndSettlementRewardGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonRewardItem, WCGGGUIMonoSettlementRewardGrid, WCGGGUIWndCommonRewardSubWnd>
{
    public WCGGGUIWndSettlementRewardGrid(WCGGGUIMonoSettlementRewardGrid _containerMono)
        : base(_containerMono)
    {

    }

    /// <summary>
    /// Each call builds a fresh wrapper around the given mono.
    /// </summary>
    protected override WCGGGUIWndCommonRewardSubWnd _createItemWnd(WCGGGUIMonoCommonRewardItem _itemMono)
    {
        return new WCGGGUIWndCommonRewardSubWnd(_itemMono);
    }

    #region 标准gui函数

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onDiscard()
    {
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }
    }

    #endregion

    public void refreshItemList(List<ItemData> _itemList)
    {
    }

}
