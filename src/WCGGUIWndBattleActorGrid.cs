/*
 * Keeps the battle bar's grid of unit cards in step with the current team's CardMgr. Buildings are
 * excluded. A card is listed when it has a condition actor or prime condition actor, or a positive
 * RealHaveCount. initData rebuilds the grid from scratch. checkData merges repeated change notices
 * into one queued task that compares item ids with the card list, removing stale items with an
 * animation and adding missing ones. The override hooks for production state, production done,
 * back-to-city and building selection find items by card identity or actor id and forward the
 * event. Each item's drag end is routed through _dragEndDelegate to the single DragActorEnd
 * callback. Most loops share the scratch field _m_tTmpItem, so its value after any call is
 * whatever the last loop left there.
 */
using GarvaFen;
using System;
using System.Collections.Generic;
using UnityEngine;

public class WCGGUIWndBattleActorGrid : _ATWCGGUIWndBattleGrid<WCGGGUIMonoBattleGridActorItem,
    WCGGGUIMonoBattleActorGrid,WCGGGUIWndBattleGridActorItem>
{
   /// <summary>
   /// The flag starts false so the first checkData call queues a task.
   /// </summary>
   public WCGGUIWndBattleActorGrid(WCGGGUIMonoBattleActorGrid _containerMono) :
       base(_containerMono)
   {
       _m_bIsWaitingForCheck = false;
   }

    /// <summary>
    /// Items subscribe to _dragEndDelegate rather than to this callback, so the owner can replace
    /// or clear DragActorEnd without touching any item.
    /// </summary>
    public Action<Vector2, WCGGGUIWndBattleGridActorItem> DragActorEnd{
        get { return _m_aDragActorEnd; }
        set { _m_aDragActorEnd = value; }
    }
    private Action<Vector2, WCGGGUIWndBattleGridActorItem> _m_aDragActorEnd;

    protected override WCGGGUIWndBattleGridActorItem _createItemWnd(WCGGGUIMonoBattleGridActorItem _itemMono)
    {
        return new WCGGGUIWndBattleGridActorItem(_itemMono);
    }

    protected override void _onGridReset()
    {
        _m_lTmpDelList.Clear();
        _m_aDragActorEnd = null;
    }

    protected override void _onGridDiscard()
    {
        _m_lTmpDelList.Clear();
        _m_aDragActorEnd = null;
    }

    /** 刷新建造状态单位 */
    public override void onRefreshBattleUnit(WCGActorLogic _actor, EWCGActorChgType _type)
    {
        do
        {
            if(EWCGActorType.BUILDING != _actor.ActorRef.actor_type)
            {
                break;
            }
            checkData();
        } while (false);
    }

    /// <summary>
    /// Scratch slot shared by the loops below; it holds no state between calls.
    /// </summary>
    private WCGGGUIWndBattleGridActorItem _m_tTmpItem;
    /// <summary>
    /// A produce without a condition actor always triggers a full check. Otherwise the item holding
    /// this exact produce object refreshes itself. An unmatched produce with RealHaveCount above 0
    /// triggers a check so it gets added; for example, a count of 3 with no item adds one. A count
    /// of 0 or less deselects that actor's item in the battle bar.
    /// </summary>
    protected override void _onProductStateChg(WCGActorCardMgr.CardProduce _produce)
    {
        do{
            if (null == _produce.ConditionActor)
            {
                checkData();
                break;
            }
            bool _handl = false;

            for (int _i = 0; _i < _m_lChildItemList.Count; ++_i)
            {
                _m_tTmpItem = _m_lChildItemList[_i];
                if (null == _m_tTmpItem)
                {
                    continue;
                }
                // The object casts force a reference comparison, whatever == overloads the types
                // define.
                _handl = (object)_m_tTmpItem.cardProduce == (object)_produce;
                if (_handl)
                {
                    _m_tTmpItem.refreshProduceInfo();
                    break;
                }
            }

            if(false == _handl && _produce.RealHaveCount > 0)
            {
                checkData();
            }
            if(_produce.RealHaveCount <= 0)
            {
                WCGGGUIWndBattleBar.instance.disSelectActor(getItemWithActorRef(_produce.ActorData.id));
            }
        }while(false);
    }

    /// <summary>
    /// Unlike the state handler, this loop does not stop at the first match; every item holding the
    /// produce is notified.
    /// </summary>
    protected override void _onProductDone(WCGActorCardMgr.CardProduce _produce)
    {
        for (int _i = 0; _i < _m_lChildItemList.Count; ++_i)
        {
            _m_tTmpItem = _m_lChildItemList[_i];
            if (null == _m_tTmpItem)
            {
                continue;
            }
            if ((object)_m_tTmpItem.cardProduce == (object)_produce)
            {
                _m_tTmpItem.onBattleActorProduceDone();
            }
        }
    }

    /// <summary>
    /// Asks every item to refresh its human cost display.
    /// </summary>
    public void onRefreshHumanCost()
    {
        for (int _i = 0; _i < _m_lChildItemList.Count; ++_i)
        {
            _m_tTmpItem = _m_lChildItemList[_i];
            if (null == _m_tTmpItem)
            {
                continue;
            }
            _m_tTmpItem.refreshHumanCost();
        }
    }
    /// <summary>
    /// Only in the arms view, when a building is selected, items whose condition actor and level
    /// match that building exactly are marked selected and all others are unmarked.
    /// </summary>
    protected override void _onSelectActorLogic(WCGActorLogic _actor)
    {
        do
        {
            if (null == _actor
                || EWCGActorType.BUILDING != _actor.ActorRef.actor_type)
            {
                break;
            }

            if (WCGGGUIWndBattleBar.EWCGGGUIWndBattleBarViewType.ARM != WCGGGUIWndBattleBar.instance.ViewType)
            {
                break;
            }

            for (int _i = 0; _i < _m_lChildItemList.Count; ++_i)
            {
                _m_tTmpItem = _m_lChildItemList[_i];
                if (null == _m_tTmpItem)
                {
                    continue;
                }

                // Items whose condition actor or condition level cannot be found are skipped
                // entirely, so their earlier selected mark is left as it was.
                WCGActorRefObj _condActor = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_m_tTmpItem.ActorLevel.condition_actor);
                if (null == _condActor)
                {
                    continue;
                }
                WCGActorLevel _condLevel = _condActor.GetLevelInfo(_m_tTmpItem.level);
                if (null == _condLevel)
                {
                    continue;
                }
                if ((object)_condActor == (object)_actor.ActorRef && (object)_condLevel == (object)_actor.ActorLevel)
                {
                    _m_tTmpItem.onActorBuildingSelected(true);
                }
                else
                {
                    _m_tTmpItem.onActorBuildingSelected(false);
                }
            }
        } while (false);
    }

    protected override void _onTeamValueTypeChg(EWCGTeamValueType _teamValueType, long _chgValue)
    { }

    /// <summary>
    /// Stops at the first item with the matching actor id.
    /// </summary>
    protected override void _onBackToCityDone(long _actorId)
    {
        for(int _i=0;_i< _m_lChildItemList.Count;++_i)
        {
            _m_tTmpItem = _m_lChildItemList[_i];
            if(null == _m_tTmpItem)
            {
                continue;
            }
            if(_m_tTmpItem.ActorRefObj.id == _actorId)
            {
                _m_tTmpItem.onBackCityDoneDeal();
                break;
            }
        }
    }

    /// <summary>
    /// Creates items in card order with the appear animation. When there is no window, the card
    /// list is null and the grid is left empty after clearAll.
    /// </summary>
    public void initData()
    {
        //清空
        clearAll();

        List<WCGActorCardMgr.CardProduce> _lDatas = _getAllActorList();
        if (null == _lDatas)
        {
            return;
        }
        WCGGGUIWndBattleGridActorItem _item;
        for (int _i = 0; _i < _lDatas.Count; ++_i)
        {
            _item = this.addItemWnd();
            _item.DragActorEnd += _dragEndDelegate;
            _item.setActorRef(_lDatas[_i]);
            _item.toAppear();
        }
    }

    /// <summary>
    /// Forwards one item's drag end to the owner's callback, if one is set.
    /// </summary>
    private void _dragEndDelegate(Vector2 _vec, WCGGGUIWndBattleGridActorItem _item)
    {
        if (null != _m_aDragActorEnd)
        {
            _m_aDragActorEnd(_vec, _item);
        }
    }

    /// <summary>
    /// Hands checkData to appearAllItem as its callback.
    /// </summary>
    public void checkAndShowData()
    {
        this.appearAllItem(checkData);
    }

    /// <summary>
    /// Coalesces requests: while a task is pending, further calls return at once. For example,
    /// three building changes before the task runs produce one check.
    /// </summary>
    public void checkData()
    {
        if(_m_bIsWaitingForCheck)
        {
            return;
        }
        _m_bIsWaitingForCheck = true;
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_dealCheckData));
    }

    protected void _dealCheckData()
    {
        // The flag is cleared before the window check, so a task that runs without a window
        // does not block later checkData calls.
        _m_bIsWaitingForCheck = false;
        do{
            if(null == wnd)
            {
                break;
            }

            List<WCGActorCardMgr.CardProduce> _lActorList = _getAllActorList();

            WCGActorCardMgr.CardProduce _tmpCardRef = null;
            WCGGGUIWndBattleGridActorItem _tmpActorRef = null;
            bool _bIsInShow = false;
            // The shared deletion list is cleared and reused, so no new list is allocated per
            // check.
            _m_lTmpDelList.Clear();
            //移除数据
            for(int _i=0;_i< _m_lChildItemList.Count;++_i)
            {
                _tmpActorRef = _m_lChildItemList[_i];
                if(null == _tmpActorRef)
                {
                    continue;
                }
                _bIsInShow = false;
                for(int _j=0;_j< _lActorList.Count;++_j)
                {
                    if(_lActorList[_j].ActorData.id == _tmpActorRef.ActorRefObj.id)
                    {
                        _bIsInShow = true;
                        break;
                    }
                }
                if(false == _bIsInShow)
                {
                    _m_lTmpDelList.Add(_tmpActorRef);
                }
            }
            // Stale items leave _m_lChildItemList immediately, so the add pass and id lookups stop
            // seeing them, while removeItemWnd runs only when the removal animation calls back.
            // Any drag on the item is cleared first.
            for(int _i=0;_i< _m_lTmpDelList.Count;++_i)
            {
                WCGGGUIWndBattleGridActorItem _removeItem = _m_lTmpDelList[_i];

                //移除拖拽数据
                WCGGGUIWndBattleBar.instance.clearDrag(_removeItem);
                _m_lChildItemList.Remove(_removeItem);
                // _removeItem is declared inside the loop body, so each callback captures its own
                // item.
                _removeItem.toRemove(()=> { this.removeItemWnd(_removeItem); });
            }

            //增加数据
            for (int _i = 0; _i < _lActorList.Count; ++_i)
            {
                _tmpCardRef = _lActorList[_i];
                if(null == _tmpCardRef)
                {
                    continue;
                }
                _bIsInShow = false;
                for (int _j = 0; _j < _m_lChildItemList.Count; ++_j)
                {
                    if (_m_lChildItemList[_j].ActorRefObj.id == _tmpCardRef.ActorData.id)
                    {
                        _bIsInShow = true;
                        break;
                    }
                }
                if (false == _bIsInShow)
                {
                    WCGGGUIWndBattleGridActorItem _itemWnd = this.addItemWnd();
                    // Cards for which addItemWnd returns null are skipped.
                    if (null == _itemWnd)
                    {
                        continue;
                    }

                    _itemWnd.DragActorEnd += _dragEndDelegate;
                    _itemWnd.setActorRef(_tmpCardRef);
                    _itemWnd.toAddNew();
                }
            }
        } while (false);
    }

    /** 所有CardMgr中部分单位 */
    protected List<WCGActorCardMgr.CardProduce> _getAllActorList()
    {
        if (null == wnd)
        {
            return null;
        }

        List<WCGActorCardMgr.CardProduce> _lActors = new List<WCGActorCardMgr.CardProduce>();

        WCGActorCardMgr.CardProduce _cardRef = null;
        for(int _i=0;_i< _m_btCurBattleTeam.CardMgr.Count;++_i)
        {
            _cardRef = _m_btCurBattleTeam.CardMgr[_i];
            //排除建筑
            if(EWCGActorType.BUILDING == _cardRef.ActorData.actor_type)
            {
                continue;
            }

            //存在条件单位
            if (null != _cardRef.ConditionActor || null != _cardRef.ConditionPrimeActor)
            {
                _lActors.Add(_cardRef);
                continue;
            }

            //部队生产
            if (0 < _cardRef.RealHaveCount)
            {
                _lActors.Add(_cardRef);
                continue;
            }
        }

        return _lActors;
    }

    /// <summary>
    /// Reports whether any item holds this exact actor ref object by reference; it does not read
    /// any selection state.
    /// </summary>
    public bool isSelected(WCGActorRefObj _actorRef)
    {
        for (int _i = 0; _i < _m_lChildItemList.Count; ++_i)
        {
            _m_tTmpItem = _m_lChildItemList[_i];
            if (null == _m_tTmpItem
                || null == _m_tTmpItem.ActorRefObj)
            {
                continue;
            }
            if ((object)_m_tTmpItem.ActorRefObj == (object)_actorRef)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the first item with this actor id, or null when none matches.
    /// </summary>
    public WCGGGUIWndBattleGridActorItem getItemWithActorRef(long _actorId)
    {
        if (null == _m_lChildItemList)
        {
            return null;
        }

        for (int _i = 0; _i < _m_lChildItemList.Count; ++_i)
        {
            _m_tTmpItem = _m_lChildItemList[_i];
            if (null == _m_tTmpItem)
            {
                continue;
            }
            if (_m_tTmpItem.ActorRefObj.id == _actorId)
            {
                return _m_tTmpItem;
            }
        }
        return null;
    }

    /// <summary>
    /// When several items share a unit type, the earliest one in the list is returned.
    /// </summary>
    public WCGGGUIWndBattleGridActorItem getItemWithActorType(EWCGActorUnitType _actorUnitType)
    {
        if (null == _m_lChildItemList)
        {
            return null;
        }

        for (int _i = 0; _i < _m_lChildItemList.Count; ++_i)
        {
            _m_tTmpItem = _m_lChildItemList[_i];
            if (null == _m_tTmpItem)
            {
                continue;
            }
            if (_m_tTmpItem.ActorRefObj.actor_unit_type == _actorUnitType)
            {
                return _m_tTmpItem;
            }
        }
        return null;
    }

    /// <summary>
    /// The int id is widened to long for the lookup; nothing happens if no item matches.
    /// </summary>
    public void onDragItem(int _id, Vector2 _vec)
    {
        _m_tTmpItem  = getItemWithActorRef(_id);
        if(null != _m_tTmpItem)
        {
            _m_tTmpItem._onDragSelectButton(_vec);
        }
    }

    public void onBeginDragItem(long _id, Vector2 _vec)
    {
        _m_tTmpItem = getItemWithActorRef(_id);
        if (null != _m_tTmpItem)
        {
            _m_tTmpItem._onBeginDragSelectButton(_vec);
        }
    }

    public void dragEnd(long _id, Vector2 _vec)
    {
        _m_tTmpItem = getItemWithActorRef(_id);
        if (null != _m_tTmpItem)
        {
            _m_tTmpItem._onDragEndSelectButton(_vec);
        }
    }

    public void dragFail(long _id, Vector2 _vec)
    {
        _m_tTmpItem = getItemWithActorRef(_id);
        if (null != _m_tTmpItem)
        {
            _m_tTmpItem.dragDailure(_vec);
        }
    }

    /// <summary>
    /// The looked-up item, which may be null, is passed to _structureRect, and that call gives both
    /// the bool and the rect.
    /// </summary>
    public bool getUIRectWithActorID(long _id, out Rect _rect)
    {
        _m_tTmpItem = getItemWithActorRef(_id);

        return _structureRect(_m_tTmpItem, out _rect);
    }
    public bool getUIRectWithActorType(EWCGActorUnitType _actorUnitType, out Rect _rect)
    {
        _m_tTmpItem = getItemWithActorType(_actorUnitType);

        return _structureRect(_m_tTmpItem, out _rect);
    }

    /// <summary>
    /// Scales the whole grid; only on enable are items asked to refresh for the current view type.
    /// </summary>
    public void refreshViewWithWndType(bool _enable)
    {
        ALUGUICommon.setUIObjScale(wnd, _enable ? 1 : 0);
        if (_enable)
        {
            if (null == _m_lChildItemList)
            {
                return;
            }

            for (int _i = 0; _i < _m_lChildItemList.Count; ++_i)
            {
                _m_tTmpItem = _m_lChildItemList[_i];
                if (null == _m_tTmpItem)
                {
                    continue;
                }

                _m_tTmpItem.refreshViewWithWndType();
            }
        }
    }

    protected override void _extInitDown()
    {}

   /// <summary>
   /// True from a checkData call until its queued _dealCheckData starts.
   /// </summary>
   private bool _m_bIsWaitingForCheck;

    /// <summary>
    /// Holds the stale items during one _dealCheckData pass.
    /// </summary>
    private List<WCGGGUIWndBattleGridActorItem> _m_lTmpDelList = new List<WCGGGUIWndBattleGridActorItem>();
}
