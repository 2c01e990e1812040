/*
 * Keeps a grid of building item windows in step with the cards of the current battle team
 * (_m_btCurBattleTeam.CardMgr). _getAllBuidingList turns those cards into sorted item data,
 * filtered by a unit-type bitmask that _extInitDown reads from the window. initData builds the
 * grid from scratch. checkData is triggered by building-actor changes, card-state changes and
 * checkAndShowData, and it queues one deferred _dealCheckData that removes items whose actor id
 * has left the list and adds new items at their sorted position. Each item forwards its drag end
 * through _dragEndDelegate to the DargBuildingEnd callback, and id lookups let outside code drive
 * an item's drag steps or fetch its rect.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


/// <summary>
/// Item windows live in the inherited _m_lChildItemList, and each one is matched to its data by
/// ActorRefObj.id. That id is the key across rebuilds, lookups and red notices.
/// </summary>
public class WCGGUIWndBattleBuildingGrid : _ATWCGGUIWndBattleGrid<WCGGGUIMonoBattleGridBuildingItem, WCGGGUIMonoBattleBuildingGrid, WCGGGUIWndBattleGridBuildingItem>
{
    /// <summary>
    /// Scratch list for the items _dealCheckData drops. It is cleared at the start of each run and
    /// only means something inside that run.
    /// </summary>
    List<WCGGGUIWndBattleGridBuildingItem> _m_lTmpDelList = new List<WCGGGUIWndBattleGridBuildingItem>();

    bool _m_bIsWaitingForCheck = false;

    /// <summary>
    /// Outer drag-end callback that items reach through _dragEndDelegate. Clearing it on reset or
    /// discard silences drag ends without unsubscribing the items.
    /// </summary>
    Action<Vector2,WCGGGUIWndBattleGridBuildingItem> _m_aDargBuildingEnd = null;

    /// <summary>
    /// Shared slot overwritten by every lookup below. After a lookup it holds the match or null,
    /// and it is valid only until the next lookup.
    /// </summary>
    WCGGGUIWndBattleGridBuildingItem _m_wTempBuildingItem = null;

    /// <summary>
    /// Bitmask of shown unit types: when bit n is set, cards whose actor_unit_type is n are listed.
    /// At its default of 0 every card is filtered out and the grid stays empty.
    /// </summary>
    public long _m_lBuildingType = 0;

    public WCGGUIWndBattleBuildingGrid(WCGGGUIMonoBattleBuildingGrid _containerMono)
        :base(_containerMono)
	{
	}

    public Action<Vector2,WCGGGUIWndBattleGridBuildingItem> DargBuildingEnd
    {
        get { return _m_aDargBuildingEnd; }
        set { _m_aDargBuildingEnd = value; }
    }

    protected override WCGGGUIWndBattleGridBuildingItem _createItemWnd(WCGGGUIMonoBattleGridBuildingItem _itemMono)
    {
        return new WCGGGUIWndBattleGridBuildingItem(_itemMono);
    }

    protected override void _onGridReset()
    {
        _m_aDargBuildingEnd = null;
    }

    protected override void _onGridDiscard()
    {
        _m_aDargBuildingEnd = null;
    }

    /// <summary>
    /// Only building actors trigger a recheck, whatever the change type.
    /// </summary>
    public override void onRefreshBattleUnit(WCGActorLogic _actor, EWCGActorChgType _type)
    {
        if (_actor.ActorRef.actor_type == EWCGActorType.BUILDING)
        {
            checkData();
        }
    }

    protected override void _onProductStateChg(WCGActorCardMgr.CardProduce _produce)
    {
        if (_produce == null)
            return;

        if (_produce.ConditionActor == null)
            checkData();
    }

    protected override void _onProductDone(WCGActorCardMgr.CardProduce _produce)
    {
    }

    protected override void _onSelectActorLogic(WCGActorLogic _actor)
    {
    }

    /// <summary>
    /// Only HUMAN_COST changes repaint the items. Each item rereads its own building state instead
    /// of using _chgValue.
    /// </summary>
    protected override void _onTeamValueTypeChg(EWCGTeamValueType _teamValueType, long _chgValue)
    {
        if (_teamValueType == EWCGTeamValueType.HUMAN_COST)
        {
            int nCount = _m_lChildItemList.Count;
            for (int i = 0; i < nCount; i++)
            {
                _m_lChildItemList[i].refreshBuildingState();
            }
        }
    }

    protected override void _onBackToCityDone(long _actorId)
    {
    }

    /// <summary>
    /// Runs the rebuild at once: it clears the grid, reads the mask, then creates one item per
    /// entry in sorted order. Without a window the grid is left empty. It does not touch
    /// _m_bIsWaitingForCheck.
    /// </summary>
    public void initData()
    {
        clearAll();

        _extInitDown();

        List<WCGGGUIWndBattleGridBuildingItemData> lShowList = _getAllBuidingList();
        if (lShowList == null)
            return;
        for (int i = 0; i < lShowList.Count; i++)
        {
            WCGGGUIWndBattleGridBuildingItem wTempItem = addItemWnd();
            wTempItem.DargBuildingEnd += _dragEndDelegate;
            wTempItem.setBuildingInfo(lShowList[i]);
            wTempItem.toAppear();
        }
    }

    void _dragEndDelegate(Vector2 _vec, WCGGGUIWndBattleGridBuildingItem _item)
    {
        if (_m_aDargBuildingEnd != null)
            _m_aDargBuildingEnd(_vec ,_item);
    }

    /// <summary>
    /// checkData is handed to appearAllItem as its callback, so the recheck is queued through that
    /// call rather than made here.
    /// </summary>
    public void checkAndShowData()
    {
        appearAllItem(checkData);
    }

    /// <summary>
    /// While a check is pending, further calls return at once. For example, three building changes
    /// before the task runs queue one _dealCheckData.
    /// </summary>
    public void checkData()
    {
        if (_m_bIsWaitingForCheck)
            return;

        // The flag collapses repeated requests in one frame into a single deferred rebuild; it is
        // cleared when _dealCheckData runs.
        _m_bIsWaitingForCheck = true;
        GarvaFen.ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(_dealCheckData));
    }

    protected void _dealCheckData()
    {
        // Cleared before the window check, so a task that runs without a window does not block
        // later checkData calls.
        _m_bIsWaitingForCheck = false;

        // Without a window there is nothing to compare, and _getAllBuidingList would return null.
        if (null == wnd)
            return;

        List<WCGGGUIWndBattleGridBuildingItemData> lShowList = _getAllBuidingList();

        WCGGGUIWndBattleGridBuildingItemData wTmpItemData = null;
        WCGGGUIWndBattleGridBuildingItem wTmpItem = null;
        bool bHasItem = false;

        // First pass: every item whose actor id is absent from the new list is marked for removal.
        // Null slots are skipped and stay in the list.
        _m_lTmpDelList.Clear();
        for (int i = 0; i < _m_lChildItemList.Count; i++)
        {
            wTmpItem = _m_lChildItemList[i];
            bHasItem = false;
            if (wTmpItem == null)
                continue;

            for (int j = 0; j < lShowList.Count; j++)
            {
                if (lShowList[j].actorRefObj.id == wTmpItem.ActorRefObj.id)
                {
                    bHasItem = true;
                    break;
                }
            }

            if (!bHasItem)
            {
                _m_lTmpDelList.Add(wTmpItem);
            }
        }

        // Items leave _m_lChildItemList at once, while removeItemWnd waits for the callback passed
        // to toRemove. This way the add pass below cannot match an item that is on its way out.
        for (int i = 0; i < _m_lTmpDelList.Count; i++)
        {
            WCGGGUIWndBattleGridBuildingItem removeItem = _m_lTmpDelList[i];
            _m_lChildItemList.Remove(removeItem);
            removeItem.toRemove(() =>
                                 {
                                     removeItemWnd(removeItem);
                                 }
                                 );
        }

        // Second pass: each entry without an item of the same actor id gets a new item. Example:
        // with items A and C and the list A, B, C, item B is created at sibling index 1, between A
        // and C.
        for (int i = 0; i < lShowList.Count; i++)
        {
            wTmpItemData = lShowList[i];
            bHasItem = false;
            if (wTmpItemData == null)
                continue;

            for (int j = 0; j < _m_lChildItemList.Count; j++)
            {
                if (_m_lChildItemList[j].ActorRefObj.id == wTmpItemData.actorRefObj.id)
                {
                    bHasItem = true;
                    // A card swapped for another of the same building keeps the item, which now
                    // puts up the building for the new card.
                    if (_m_lChildItemList[j].buildingItemData.cardProduce != wTmpItemData.cardProduce)
                        _m_lChildItemList[j].setBuildingInfo(wTmpItemData);
                    break;
                }
            }

            if (!bHasItem)
            {
                WCGGGUIWndBattleGridBuildingItem TmpItem = addItemWnd();
                TmpItem.setBuildingInfo(wTmpItemData);
                TmpItem.DargBuildingEnd += _dragEndDelegate;
                TmpItem.getGameObj().transform.SetSiblingIndex(i);
                TmpItem.toAppear();
            }
        }
    }

    /// <summary>
    /// Every item with this id gets the notice, not just the first one.
    /// </summary>
    public void redNoticeBuilding(long _buildingActorId)
    {
        for (int i = 0; i < _m_lChildItemList.Count; i++)
        {
            if (_m_lChildItemList[i].ActorRefObj.id == _buildingActorId)
            {
                _m_lChildItemList[i].redNotice();
            }
        }
    }

    /// <summary>
    /// Returns null without a window. The mask test for a card with actor_unit_type 3 uses bit
    /// 0x08, so a mask of 0x0A keeps the card and 0x02 drops it. A building card yields an entry
    /// for its own actor with no card attached.
    /// </summary>
    protected List<WCGGGUIWndBattleGridBuildingItemData> _getAllBuidingList()
    {
        if (null == wnd)
            return null;

        List<WCGGGUIWndBattleGridBuildingItemData> lList = new List<WCGGGUIWndBattleGridBuildingItemData>();

        WCGActorCardMgr.CardProduce wTmpProduce = null;

        for (int i = 0; i < _m_btCurBattleTeam.CardMgr.Count; i++)
        {
            wTmpProduce = _m_btCurBattleTeam.CardMgr[i];
            if (wTmpProduce == null || wTmpProduce.ActorData == null || (_m_lBuildingType & (0x01L << (int)wTmpProduce.ActorData.actor_unit_type)) == 0)
            {
                continue;
            }

            // A non-building card is shown as the building it requires. It needs a nonzero
            // condition_actor, neither ConditionActor nor ConditionPrimeActor set, and a ref that
            // resolves. The entry then carries that ref plus the card.
            if (wTmpProduce.ActorData.actor_type != EWCGActorType.BUILDING)
            {
                if (wTmpProduce.ActorLevel.condition_actor == 0)
                {
                    continue;
                }
                if(wTmpProduce.ConditionActor != null || wTmpProduce.ConditionPrimeActor != null)
                {
                    continue;
                }
                WCGActorRefObj conditionRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(wTmpProduce.ActorLevel.condition_actor);
                if (conditionRef == null)
                {
                    continue;
                }
                WCGGGUIWndBattleGridBuildingItemData data = new WCGGGUIWndBattleGridBuildingItemData(conditionRef, wTmpProduce.level, wTmpProduce);
                lList.Add(data);
            }
            else
            {
                WCGGGUIWndBattleGridBuildingItemData data = new WCGGGUIWndBattleGridBuildingItemData(wTmpProduce.ActorData, wTmpProduce.level);
                lList.Add(data);
            }
        }

        // List.Sort uses the data type's default comparison, and _dealCheckData places new items
        // by index in this order.
        lList.Sort();

        return lList;
    }

    /// <summary>
    /// Returns the first non-null item whose ActorRefObj.id equals _id, or null.
    /// </summary>
    public WCGGGUIWndBattleGridBuildingItem getItemWithID(long _id)
    {
        for (int i = 0; i < _m_lChildItemList.Count; i++)
        {
            _m_wTempBuildingItem = _m_lChildItemList[i];
            if (_m_wTempBuildingItem == null)
                continue;

            if (_m_wTempBuildingItem.ActorRefObj.id == _id)
                return _m_wTempBuildingItem;
        }

        return null;
    }

    /// <summary>
    /// Keyed on actor_unit_type, so when several items share a type only the first is found.
    /// </summary>
    public WCGGGUIWndBattleGridBuildingItem getItemWithActorUnitType(EWCGActorUnitType _type)
    {
        for (int i = 0; i < _m_lChildItemList.Count; i++)
        {
            _m_wTempBuildingItem = _m_lChildItemList[i];
            if (_m_wTempBuildingItem == null)
                continue;

            if (_m_wTempBuildingItem.ActorRefObj.actor_unit_type == _type)
                return _m_wTempBuildingItem;
        }

        return null;
    }

    /// <summary>
    /// Like the three drag methods below, this looks the item up by actor id and passes the step
    /// on. An unknown id is ignored.
    /// </summary>
    public void onDragItem(long _id, Vector2 _vec)
    {
        _m_wTempBuildingItem = getItemWithID(_id);
        if (_m_wTempBuildingItem != null)
        {
            _m_wTempBuildingItem._onDragSelectButton(_vec);
        }
    }
    public void onBeginDragItem(long _id, Vector2 _vec)
    {
        _m_wTempBuildingItem = getItemWithID(_id);
        if (_m_wTempBuildingItem != null)
        {
            _m_wTempBuildingItem._onBeginDragSelectButton(_vec);
        }
    }
    public void dragEnd(long _id, Vector2 _vec)
    {
        _m_wTempBuildingItem = getItemWithID(_id);
        if (_m_wTempBuildingItem != null)
        {
            _m_wTempBuildingItem._onDragEndSelectButton(_vec);
        }
    }

    public void dragFail(long _id, Vector2 _vec)
    {
        _m_wTempBuildingItem = getItemWithID(_id);
        if (_m_wTempBuildingItem != null)
        {
            _m_wTempBuildingItem.dragDailure(_vec);
        }
    }

    /// <summary>
    /// The item found, possibly null, goes straight to _structureRect, and its result is returned.
    /// </summary>
    public bool getUIRectWithActorID(long _id, out Rect _rect)
    {
        _m_wTempBuildingItem = getItemWithID(_id);
        return _structureRect(_m_wTempBuildingItem, out _rect);
    }

    public bool getUIRectWithActorType(EWCGActorUnitType _actorUnitType,out Rect _rect)
    {
        _m_wTempBuildingItem = getItemWithActorUnitType(_actorUnitType);
        return _structureRect(_m_wTempBuildingItem, out _rect);
    }

    /// <summary>
    /// Without a window or an actorUnitTypeList, the previous mask is kept.
    /// </summary>
    protected override void _extInitDown()
    {
        if (wnd == null || wnd.actorUnitTypeList == null)
            return;

        _m_lBuildingType = WCGResCommon.readShowActorUnitTypeValue(wnd.actorUnitTypeList);
    }

    /// <summary>
    /// Shows or hides the whole grid by setting its scale to 1 or 0.
    /// </summary>
    public void refreshViewWithWndType(bool _enable)
    {
        GarvaFen.ALUGUICommon.setUIObjScale(wnd, _enable == true ? 1 : 0);
    }
}
