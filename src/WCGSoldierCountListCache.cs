/*
 * Pools lists of WCGActorCardMgr.WCGSoldierCount, which callers borrow and return through a
 * singleton cache. Items are fresh empty lists, and the template given to init is not used to
 * build them. Both the discard and reset hooks clear the list, so a list taken from or returned to
 * the pool carries no old soldier counts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using GarvaFen;


/// <summary>
/// 军队信息元列表 缓冲器
/// </summary>
public class WCGSoldierCountListCache : _AALUnsafeCacheController<List<WCGActorCardMgr.WCGSoldierCount>, List<WCGActorCardMgr.WCGSoldierCount>>
{
    public WCGSoldierCountListCache()
        : base(1, 20)
    {
        init(new List<WCGActorCardMgr.WCGSoldierCount>());
    }

    protected override List<WCGActorCardMgr.WCGSoldierCount> _createItem(List<WCGActorCardMgr.WCGSoldierCount> _template)
    {
        return new List<WCGActorCardMgr.WCGSoldierCount>();
    }

    protected override String _warningTxt
    {
        get { return "WCGWCGSoldierCountListCache"; }
    }

    protected override void _discardItem(List<WCGActorCardMgr.WCGSoldierCount> _item)
    {
        _item.Clear();
    }

    protected override void _onInit(List<WCGActorCardMgr.WCGSoldierCount> _template)
    {
    }

    protected override void _resetItem(List<WCGActorCardMgr.WCGSoldierCount> _item)
    {
        _item.Clear();
    }
}
