/*
 * Relays activation and deactivation of recharge goods item windows through a singleton. An item
 * reports itself through OnWndActivated or OnWndInactivated, and the handler installed with the
 * matching setter receives that item. A null item is dropped. Each event keeps one handler, and a
 * new one replaces the old.
 */
using System;
using UnityEngine;
using GarvaFen;

public class WCGCustomRechargeGoodsItemMgr : WCGSingleton<WCGCustomRechargeGoodsItemMgr>
{
    private Action<WCGGGUIMonoCustomRechargeGoodsItem> wndActivatedEvent;
    private Action<WCGGGUIMonoCustomRechargeGoodsItem> wndDisactivatedEvent;

    public void OnWndActivated(WCGGGUIMonoCustomRechargeGoodsItem matchItem)
    {
        if (null == matchItem)
        {
            return;
        }
        if (wndActivatedEvent != null)
        {
            wndActivatedEvent(matchItem);
        }
    }
    public void OnWndInactivated(WCGGGUIMonoCustomRechargeGoodsItem matchItem)
    {
        if (null == matchItem)
        {
            return;
        }
        if (wndDisactivatedEvent != null)
        {
            wndDisactivatedEvent(matchItem);
        }
    }

    /// <summary>
    /// A null argument is ignored, so the handler stored earlier stays in place.
    /// </summary>
    public void SetWndActivatedEvent(Action<WCGGGUIMonoCustomRechargeGoodsItem> ac)
    {
        if (ac == null)
        {
            return;
        }
        this.wndActivatedEvent = ac;
    }

    public void SetWndInactivatedEvent(Action<WCGGGUIMonoCustomRechargeGoodsItem> ac)
    {
        if (ac == null)
        {
            return;
        }
        this.wndDisactivatedEvent = ac;
    }

}
