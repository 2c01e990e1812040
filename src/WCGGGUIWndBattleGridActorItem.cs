/*
 * Drives one battle-bar card for a unit type, using a bound CardProduce record (set through
 * setActorRef) as its only data source. Refreshes read that record to show population cost, stock
 * count, queued-production markers, the production bar and the construction countdown, and they
 * gray the card while its building is under construction. The more/less buttons queue or dequeue
 * production through WCGBattleInteract. Dragging the card upward past a threshold switches from
 * moving it inside the bar to placing the unit in the world through WCGPutActor. Releasing in that
 * mode calls DragActorEnd if stock remains. The drag-mode flags, the countdown tag and the cached
 * gray state are shared between these paths, so every drag exit must clear the flags and the
 * placement selection.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using GarvaFen;
/// <summary>
/// battlebar上的 兵种 或建筑 按钮
/// </summary>
public class WCGGGUIWndBattleGridActorItem : _ATWCGGGUIWndBattleGridItem<WCGGGUIMonoBattleGridActorItem>
    ,_IBattleGridDragItem
{
    /// <summary>
    /// 当兵种拖动working结束
    /// </summary>
    private System.Action<Vector2, WCGGGUIWndBattleGridActorItem> _m_aDragActorEnd;
    /// <summary>
    /// Called by _onDragEndSelectButton only when the release happened in world-placement mode and
    /// stock is above zero. It is set to null on reset and discard, so a reused item drops its old
    /// handler.
    /// </summary>
    public System.Action<Vector2,WCGGGUIWndBattleGridActorItem> DragActorEnd
    {
        get { return _m_aDragActorEnd; }
        set { _m_aDragActorEnd = value; }
    }

    /// <summary>
    /// Created in _onItemInit only when wnd.monoHumanCost is assigned, which is why every use
    /// checks it for null.
    /// </summary>
    private WCGGGUIWndCommonBattleResItem _m_wHumanCostSubWnd;//兵种建造费用

    /// <summary>
    /// Stays null until setActorRef binds a card; the overrides below then fall back to null, or to
    /// level 1.
    /// </summary>
    private WCGActorCardMgr.CardProduce _m_cpCardProduce;
    public override WCGActorRefObj ActorRefObj { get { return _m_cpCardProduce == null ? null : _m_cpCardProduce.ActorData; } }
    public override int level { get { return _m_cpCardProduce == null ? 1 : _m_cpCardProduce.level; } }
    public override WCGActorLevel ActorLevel { get { return _m_cpCardProduce == null ? null : _m_cpCardProduce.ActorLevel; } }
    public override WCGSkinRefObj SkinRef { get { return _m_cpCardProduce == null ? null : _m_cpCardProduce.SkinRef; } }
    public WCGActorCardMgr.CardProduce cardProduce { get { return _m_cpCardProduce; } }
    /// <summary>
    /// Set to true only in _onItemInit; it gates the progress object in refreshProduceInfo.
    /// </summary>
    private bool _m_bIsProduceProcessShow;//兵种后面的小进度条, 区分于继续小兵底座圈.TRUE:SHOW
    /// <summary>
    /// Set when a drag is allowed to start and cleared on drag end or dragDailure; while it is
    /// true, select clicks are ignored.
    /// </summary>
    private bool _m_bIsDraging;
    /// <summary>
    /// Holds the last value forwarded to _setItemGray, so _setGary can skip calls that would not
    /// change anything.
    /// </summary>
    private bool _m_bIsCardGay;
    public WCGGGUIWndBattleGridActorItem(WCGGGUIMonoBattleGridActorItem _wnd) : base(_wnd)
    {
        _m_bIsDraging = false;
        _m_bIsBackCityDoneTrigger = false;
    }
    protected override void _onItemInit()
    {
        // The cancel-button group is visible only when the battle manager enables the
        // CREATE_BUILD_OP_PVE_SHOW window type.
        ALUGUICommon.setGameObjEnable(wnd.cancelShowListForPve,_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.CREATE_BUILD_OP_PVE_SHOW));
        ALUGUICommon.combineBtnClick(wnd.btnMore,_onClickMoreButton);
        ALUGUICommon.combineBtnClick(wnd.btnLess, _onClickLessButton);
        ALUGUICommon.combineBtnClick(wnd.onCancelProducebBtn, _onCancelBuildBtnClick);      
        ALUGUICommon.setLabelTxt(wnd.txtTime,0);
        __m_iShowTimeTag = 0;
        // Upward distance past the top of the drag rect needed to enter world placement, e.g.
        // height 100 with rate 0.5 gives 50.
        _m_fDragMinDisY = wnd.dragOpRectTs.rect.height * wnd.dragTriggerHeightRate;
        // Uses the configured value when it is positive and 0.1 otherwise, and never goes below
        // 0.001: 0 gives 0.1, and 0.0005 gives 0.001.
        _m_fMinScale = Mathf.Max(0.001f,wnd.minScaleWhenDrag > 0 ? wnd.minScaleWhenDrag : 0.1f);
        if (wnd.txtArmsNum != null)
        {
            // Saved so _refreshArmNum can restore the colour after showing red for zero stock.
            _m_cTxtOrigColor = wnd.txtArmsNum.color;
        }
        if(wnd.monoHumanCost != null)
        {
            _m_wHumanCostSubWnd = new WCGGGUIWndCommonBattleResItem(wnd.monoHumanCost);
        }
        if (wnd.txtArmsCount != null)
        {
            ALUGUICommon.setUIObjColor(wnd.txtArmsCount, Color.yellow);
        }
        _m_bIsProduceProcessShow = true;
        _m_bIsCardGay = false;
    }
    /// <summary>
    /// Cancels construction only when the card has a prime actor whose operation lasts at least
    /// 2000 ms; shorter or missing operations are ignored.
    /// </summary>
    private void _onCancelBuildBtnClick(GameObject _go)
    {
        if(cardProduce == null || cardProduce.ConditionPrimeActor == null)
        {
            return;
        }
        if (cardProduce.ConditionPrimeActor.OperationInfo == null 
            || cardProduce.ConditionPrimeActor.OperationInfo.operationTimeMS < 2000L)
        {
            return;
        }
        WCGSingleton<WCGBattleInteract>.instance.CancelOperation(cardProduce.ConditionPrimeActor);
    }
    protected override void _onItemReset()
    {
        ALUGUICommon.setGameObjEnable(wnd.humanCost,false);
        ALUGUICommon.setLabelTxt(wnd.txtTime, 0);
        __m_iShowTimeTag = 0;
        if(_m_wHumanCostSubWnd != null)
        {
            _m_wHumanCostSubWnd.resetWnd();
        }
        _m_aDragActorEnd = null;
        // Because of the cache, this reaches _setItemGray only if the card was grayed.
        _setGary(false);
    }
    protected override void _onItemDiscard()
    {
        if(_m_wHumanCostSubWnd != null)
        {
            _m_wHumanCostSubWnd.discard();
        }
        _m_wHumanCostSubWnd = null;
        _m_aDragActorEnd = null;
        _setGary(false);
    }
    /// <summary>
    /// Order: view-type visibility, then population cost, then queue, stock and production bar,
    /// then construction state.
    /// </summary>
    protected override void _onRefresh()
    {
        refreshViewWithWndType();
        _refreshHumanCost();
        refreshProduceInfo();
        _refreshBuildingProgress();
    }

    public void refreshHumanCost()
    {
        _refreshHumanCost();
    }
    /// <summary>
    /// The population badge shows only when cost_population is above zero; its text colour depends
    /// on whether the team still has surplus population.
    /// </summary>
    private void _refreshHumanCost()
    {
        if(wnd == null || ActorLevel == null)
        {
            return;
        }
        if(ActorLevel.cost_population > 0)
        {
            ALUGUICommon.setGameObjEnable(wnd.humanCost,true);
            if (_m_wHumanCostSubWnd != null)
            {
                _m_wHumanCostSubWnd.setBattleResItem(EWCGTeamPropertyType.POPULATION,ActorLevel.cost_population,string.Empty);
                _m_wHumanCostSubWnd.refreshTextColor(_m_btTeam.surplusPopulation > 0);
            }
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.humanCost,false);
        }
    }

    /// <summary>
    /// Updates only the two bars, without touching counts or visibility.
    /// </summary>
    public override void refreshProgress()
    {
        _refreshProduceProgress();
        _refreshBuildingProgress();
    }
    /// <summary>
    /// The production bar is 0 while no producing building exists (ConditionActor null), and
    /// produceRate otherwise.
    /// </summary>
    private void _refreshProduceProgress()
    {
        if (null == wnd || _m_cpCardProduce == null)
        {
            Debug.LogError("_m_cpCardProduce null");
            return;
        }
        if (_m_cpCardProduce.ConditionActor == null)
        {
            ALUGUICommon.setSliderTransScale(wnd.sldProgress, 0);
        }
        else
        {
            ALUGUICommon.setSliderTransScale(wnd.sldProgress, _m_cpCardProduce.produceRate);
        }
    }
    /// <summary>
    /// Three states. If ConditionActor exists, the building stands: the card appears, the
    /// construction group is hidden and the card is ungrayed. If only ConditionPrimeActor exists,
    /// construction is running: countdown, bar and gray are applied. If neither exists, the bar is
    /// emptied, the label is blanked and the card is ungrayed.
    /// </summary>
    private void _refreshBuildingProgress()//建筑进度
    {
        if (null == wnd || _m_cpCardProduce == null)
        {
            return;
        }
        if (_m_cpCardProduce.ConditionActor == null)//actor为空，
        {
            ALUGUICommon.setUIObjScale(wnd.onProduceShowList,1.0f);
            if (_m_cpCardProduce.ConditionPrimeActor != null)//建造
            {
                if (cardProduce.ConditionPrimeActor.OperationInfo != null)
                {
                    float _timeLeft = _m_cpCardProduce.ConditionPrimeActor.OperationInfo.curOperationTimeLeft;
                    // The tag counts truncated tenths of a second, so the label is rewritten only
                    // when that count changes: 3.47 and 3.41 both give 34, so the second frame
                    // leaves the label as it is, while 3.39 gives 33 and rewrites it.
                    int _showTimeTag = (int)(_timeLeft * 10);
                    if (__m_iShowTimeTag != _showTimeTag)
                    {
                        __m_iShowTimeTag = _showTimeTag;
                        ALUGUICommon.setLabelTxt(wnd.txtTime,string.Format("{0:F1}S",_timeLeft));
                    }
                    ALUGUICommon.setSliderTransScale(wnd.sldBuildingBar,_m_cpCardProduce.ConditionPrimeActor.OperationInfo.curOperationDealedRate);
                }
                _setGary(true);
            }
            else
            {
                ALUGUICommon.setSliderTransScale(wnd.sldBuildingBar,0.0f);
                ALUGUICommon.setLabelTxt(wnd.txtTime,string.Empty);
                // -1 makes the first countdown of the next construction rewrite the label, since a
                // tag of 0 or more differs from it.
                __m_iShowTimeTag = -1;
                _setGary(false);
            }
        }
        else
        {
            toAppear();
            ALUGUICommon.setUIObjScale(wnd.onProduceShowList, 0.0f);
            _setGary(false);
        }

    }
    /// <summary>
    /// Starts at -1, but _onItemInit and _onItemReset set it to 0.
    /// </summary>
    private int __m_iShowTimeTag = -1;

    /// <summary>
    /// Forwards to _setItemGray only when the requested state differs from the cached one.
    /// </summary>
    protected void _setGary(bool _gray)
    {
        if (_m_bIsCardGay == _gray)
        {
            return;
        }
        _m_bIsCardGay = _gray;
        _setItemGray(_m_bIsCardGay);
    }
    /// <summary>
    /// The home-level icon shows only when recommend_condition is nonzero, using blood_icon as its
    /// texture; it needs both the base _m_wtHomeLv and a bound card.
    /// </summary>
    public override void _refreshHomeLv()
    {
        if(_m_wtHomeLv != null && _m_cpCardProduce != null)
        {
            if(_m_cpCardProduce.ActorData.recommend_condition == 0)
            {
                ALUGUICommon.setGameObjEnable(wnd.homeLvGo,false);
            }
            else
            {
                ALUGUICommon.setGameObjEnable(wnd.homeLvGo,true);
                _m_wtHomeLv.setTexture(_m_cpCardProduce.ActorData.blood_icon);
            }
        }
    }
    /// <summary>
    /// Builds a CreateActorStageOp for this team, actor and level, installs it as the stage's
    /// current operation and returns it; onClearDrag later replaces it with NormalStageOp.
    /// </summary>
    public override StageOperation dealSelectOp()
    {
        CreateActorStageOp _op = new CreateActorStageOp(_m_btTeam,ActorRefObj,level);
        _AWCGGStageBattle.instance.SetOperationState(_op);
        return _op;
    }
    /// <summary>
    /// A click that arrives during a drag does not select the card.
    /// </summary>
    protected override void _onClickSelectButton(GameObject _go)
    {
        if(_m_bIsDraging)
        {
            return;
        }
        WCGGGUIWndBattleBar.instance.setSelectActor(this);
    }
    protected override void _onClickCacncelButton(GameObject _go)
    {
        WCGGGUIWndBattleBar.instance.disSelectActor(this);
    }
    /// <summary>
    /// Binding a new card triggers a full Refresh, so every view reflects the new record at once.
    /// </summary>
    public void setActorRef(WCGActorCardMgr.CardProduce _cardProduce)
    {
        _m_cpCardProduce = _cardProduce;
        Refresh();
    }
    /// <summary>
    /// Reads _m_cpCardProduce without a null check, so a card must be bound before this is called.
    /// </summary>
    public void refreshProduceInfo()
    {
        if(null != wnd.produceProcessGo)
        {
            // The progress object is shown only while units are queued and showing is enabled;
            // otherwise it is hidden.
            if (_m_cpCardProduce.ViewProduceCount > 0 && _m_bIsProduceProcessShow)
            {
                ALUGUICommon.setUIObjScale(wnd.produceProcessGo,1.0f);
            }
            else
            {
                ALUGUICommon.setUIObjScale(wnd.produceProcessGo,0.0f);
            }
        }
        _showPendingProduceCount(_m_cpCardProduce.ViewProduceCount);
        _refreshArmNum();
        _refreshProduceProgress();
        ALUGUICommon.setLabelTxt(wnd.txtArmsCount,string.Format("+{0}",_m_cpCardProduce.ViewProduceCount));
    }
    private Color _m_cTxtOrigColor;
    /// <summary>
    /// Stock above zero keeps the original colour and anything else turns red, but the gray list is
    /// applied only when the stock is exactly zero.
    /// </summary>
    private void _refreshArmNum()
    {
        if(_m_cpCardProduce == null)
        {
            return;
        }
        ALUGUICommon.setLabelTxt(wnd.txtArmsNum,WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*XNum",_m_cpCardProduce.ViewHaveCount));
        ALUGUICommon.setUIObjColor(wnd.txtArmsNum,_m_cpCardProduce.ViewHaveCount > 0 ? _m_cTxtOrigColor : Color.red);
        _setItemGrayWhenArmZero(_m_cpCardProduce.ViewHaveCount == 0);
    }
    /// <summary>
    /// Shows the first min(count, list size) markers and hides the rest. E.g. 5 queued with 3
    /// markers shows all 3 and turns on the overflow indicator; 0 queued hides every marker and the
    /// less button.
    /// </summary>
    private void _showPendingProduceCount(int _count)
    {
        if (_count < 0)
        {
            _count = 0;
        }
        if(wnd.pendingProduceTipList != null)
        {
            for (int i = 0; i < _count; i++)
			{
                if(i >= wnd.pendingProduceTipList.Count)
                {
                    break;
                }
                ALUGUICommon.setUIObjScale(wnd.pendingProduceTipList[i],1.0f);
			}
            if(_count < wnd.pendingProduceTipList.Count)
            {
                for (int i = _count; i < wnd.pendingProduceTipList.Count; i++)
                {
                    ALUGUICommon.setUIObjScale(wnd.pendingProduceTipList[i],0);
                }
            }
        }
        // A null list counts as having no markers.
        ALUGUICommon.setUIObjScale(wnd.pendingProduceTooMuch,_count > (wnd.pendingProduceTipList == null ? 0 : wnd.pendingProduceTipList.Count) ? 1.0f : 0.0f);
        ALUGUICommon.setUIObjScale(wnd.rectLessButton,_count > 0 ? 1.0f : 0.0f);
    }
    private void _onClickMoreButton(GameObject _go)
    {
        _addProduceActor(1);
    }
    private void _onClickLessButton(GameObject _go)
    {
        _lessProduceActor(1);
    }
    /// <summary>
    /// Checks in order: producing building present, resources enough for _count, pending cap (only
    /// when the cap is above 0), then population. With cap 5, a current count of 5 passes and 6 is
    /// refused. The population notice does not stop the request.
    /// </summary>
    private void _addProduceActor(int _count)
    {
        if(_m_cpCardProduce != null && _m_cpCardProduce.ConditionActor == null)//未建造
        {
            _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*LACKPRODUCTIONBUILDING"));
            return;
        }
        if(!_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.OperationEnough(ActorLevel.produce_cost,_count))
        {
            _AWCGGStageBattle.instance.noticeResNotEnough(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.notEnoughResouceType(ActorLevel.produce_cost));
            return;
        }
        if( WCGSingleton<WCGRefCoreMgr>.instance.general.max_pending_produce_count > 0 
            && _m_cpCardProduce.ViewProduceCount > WCGSingleton<WCGRefCoreMgr>.instance.general.max_pending_produce_count)
        {
            _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*pending_produce_count_max"));
            return;
        }
        if(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.surplusPopulation <= 0)
        {
            _AWCGGStageBattle.instance.noticePopulationNotEnough();
        }
        WCGSingleton<WCGBattleInteract>.instance.AddProduceActor(ActorRefObj,ActorLevel,_m_btTeam,_count);
        ToProduceCountChg();
    }

    /// <summary>
    /// Only the building check applies here; removal needs no resource or population test.
    /// </summary>
    private void _lessProduceActor(int _count)
    {
        if (_m_cpCardProduce != null && _m_cpCardProduce.ConditionActor == null)//未建造
        {
            _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*LACKPRODUCTIONBUILDING"));
            return;
        }
        WCGSingleton<WCGBattleInteract>.instance.DelProduceActor(ActorRefObj,ActorLevel,_m_btTeam,_count);
        ToProduceCountChg();
    }

    #region 拖动
    private float _m_fTimeCheckTag = 0;
    /// <summary>
    /// Adds unscaled frame time and runs the action once the total reaches the duration, then
    /// resets it to 0. With a duration of 0.5 and frames of 0.2, it fires on the third frame and
    /// the 0.1 overshoot is dropped.
    /// </summary>
    private void _doTimerCheck(float _chuckDuration,System.Action _action)
    {
        if(_action == null)
        {
            return;
        }
        _m_fTimeCheckTag += Time.unscaledDeltaTime;
        if(_m_fTimeCheckTag < _chuckDuration)
        {
            return;
        }
        _m_fTimeCheckTag = 0;
        _action();
    }
    private Vector2 _m_vPosBegin = Vector2.zero;
    /// <summary>
    /// A drag starts only with a bound card and no construction operation running. It records the
    /// pointer in UI space and its starting local y inside dragOpRectTs, then clears both mode
    /// flags.
    /// </summary>
    public override void _onBeginDragSelectButton(Vector2 _screenPos)
    {
        if(_m_cpCardProduce == null)
        {
            return;
        }
        if(_m_cpCardProduce.ConditionPrimeActor != null && _m_cpCardProduce.ConditionPrimeActor.OperationInfo != null)
        {
            return;
        }
        _m_vPosBegin = WCGSingleton<WCGGame>.instance.mainCamera.swapUIVector(_screenPos);
        Vector2 _posStart;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(wnd.dragOpRectTs,_screenPos,WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera,out _posStart);
        // This starting local y is added to later vertical movement, so the distance is measured
        // from the rect's local origin, not from the touch point.
        _m_vStartMovePos = _posStart.y;
        _m_bIsDraging = true;
        _m_bIsDragingActorView = false;
        _m_bIsDragingActorUI = false;
        WCGGGUIWndBattleBar.instance.setBattleGridItemDrag(this,_screenPos);
        WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.PUT_ACTOR);
        if(_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos != null)
        {
            _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_screenPos);
        }
    }
    private bool _m_bIsDragingActorView;
    private bool _m_bIsDragingActorUI;
    private float _m_vStartMovePos;
    /// <summary>
    /// Card scale is 1 up to the rect height, then falls linearly to _m_fMinScale over the next
    /// _m_fDragMinDisY, and is 0 beyond that in world-placement mode. Example with height 100, min
    /// distance 50 and min scale 0.1: a distance of 125 gives 1 - 25/50*0.9 = 0.55, and 160 gives 0
    /// and placement.
    /// </summary>
    public override void _onDragSelectButton(Vector2 _screenPos)
    {
        if(!_m_bIsDraging)
        {
            return;
        }
        Vector2 _vec = WCGSingleton<WCGGame>.instance.mainCamera.swapUIVector(_screenPos);
        float _disY = (_vec.y - _m_vPosBegin.y) + _m_vStartMovePos;
        float _scale = 1.0f;
        if(_disY > wnd.dragOpRectTs.rect.height)
        {
            _scale = Mathf.Clamp01(1.0f - (_disY - wnd.dragOpRectTs.rect.height) / _m_fDragMinDisY * (1 - _m_fMinScale));
        }
        if(_disY > _m_fDragMinDisY + wnd.dragOpRectTs.rect.height)
        {
            _scale = 0.0f;
            // Each mode switch runs once per transition. Entering world mode selects the actor in
            // the bar and in WCGPutActor; dropping back below the threshold undoes both. The
            // placement position then follows the pointer every frame.
            if(!_m_bIsDragingActorView)
            {
                _m_bIsDragingActorView = true;
                _m_bIsDragingActorUI = false;
                WCGGGUIWndBattleBar.instance.setSelectActor(this);
                WCGSingleton<WCGPutActor>.instance.selectActor(_m_btTeam,_m_cpCardProduce.ActorData,_m_cpCardProduce.level,_m_cpCardProduce.ActorLevel);
            }
            WCGSingleton<WCGPutActor>.instance.refreshCreatePos(_screenPos);
        }
        else
        {
            if(!_m_bIsDragingActorUI)
            {
                _m_bIsDragingActorUI = true;
                _m_bIsDragingActorView = false;
                WCGGGUIWndBattleBar.instance.disSelectActor(this);
                WCGSingleton<WCGPutActor>.instance.clearSelect();
            }
        }
       
        
        WCGGGUIWndBattleBar.instance.refreshItemDragPos(this,_scale,_screenPos);
        if(_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos != null)
        {
            _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_screenPos);
        }
    }
    /// <summary>
    /// Hides the add-count label even when no drag was active. Only a world-mode release with stock
    /// calls DragActorEnd; a release with no stock shows a notice and plays the shortage animation.
    /// The rest of the teardown runs for every active drag.
    /// </summary>
    public override void _onDragEndSelectButton(Vector2 _position)
    {
        HideDragAddActorNum();
        if(!_m_bIsDraging)
        {
            return;
        }
        _m_bIsDraging = false;
        WCGGGUIWndBattleBar.instance.disSelectActor(this);
        if(_m_bIsDragingActorView)
        {
            if(_m_cpCardProduce.ViewHaveCount > 0)
            {
                if(_m_aDragActorEnd != null)
                {
                    _m_aDragActorEnd(_position,this);
                }
            }
            else//不再触发任何操作， 提示不足
            {
                _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*NOSTOCKUNIT"));
                actorNumNoEnough();
            }
        }
        _m_bIsDragingActorView = false;
        _m_bIsDragingActorUI = false;
        WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.NONE);
        WCGSingleton<WCGPutActor>.instance.clearSelect();
        WCGGGUIWndBattleBar.instance.clearDrag(this);
        if(_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos != null)
        {
            _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_position);
        }
    }
    /// <summary>
    /// click failure
    /// </summary>
    /// <param name="_vec"></param>
    public void dragDailure(Vector2 _vec)
    {
        HideDragAddActorNum();
        _m_bIsDraging = false;
        _m_bIsDragingActorView = false;
        _m_bIsDragingActorUI = false;
        WCGGGUIWndBattleBar.instance.disSelectActor(this);
        WCGSingleton<WCGPutActor>.instance.clearSelect();
        WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.NONE);
        WCGGGUIWndBattleBar.instance.clearDrag(this);
    }
    #endregion
    #region 动画
    public void ToProduceCountChg()
    {
        playerAnimation("produce_chg");
    }
    public void ToProduceDone()
    {
        playerAnimation("produce_done");
    }
    public void actorNumNoEnough()
    {
        playerAnimation("actor_num_no_enough");
    }
    /// <summary>
    /// Enables sfxGo but does not disable it later.
    /// </summary>
    public void onBattleActorProduceDone()
    {
        ToProduceDone();
        ALUGUICommon.setGameObjEnable(wnd.sfxGo, true);
    }
    public void onActorBuildingSelected(bool _show)
    {
        ALUGUICommon.setGameObjEnable(wnd.selectSfxGo,_show);
    }

    private int _m_iShowOpCount = 0;
    /// <summary>
    /// 0 hides the label. Other values set the animator "show" flag and rewrite the text only when
    /// the number changes: positives get a "+" prefix, and negatives print with their own minus
    /// sign.
    /// </summary>
    private void ShowDragAddActorNum(int _num)
    {
        if(null == wnd || null == wnd.dragAddActorNumShowAni)
        {
            return;
        }
        if(_num == 0)
        {
            HideDragAddActorNum();
        }
        else
        {
            wnd.dragAddActorNumShowAni.SetBool("show",true);
            if(_m_iShowOpCount != _num)
            {
                _m_iShowOpCount = _num;
                if(_m_iShowOpCount > 0)
                {
                    ALUGUICommon.setLabelTxt(wnd.txtDragAddActorNum,string.Format("+{0}",_m_iShowOpCount));
                }
                else
                {
                    ALUGUICommon.setLabelTxt(wnd.txtDragAddActorNum,string.Format("{0}",_m_iShowOpCount));
                }
            }
        }
    }
    /// <summary>
    /// Resetting the cached count to 0 makes the next non-zero show rewrite the text.
    /// </summary>
    public void HideDragAddActorNum()
    {
        if(null == wnd || null == wnd.dragAddActorNumShowAni)
        {
            return;
        }
        wnd.dragAddActorNumShowAni.SetBool("show",false);
        _m_iShowOpCount = 0;
    }
    #endregion
    #region longclick
    /// <summary>
    /// Pressing down does nothing; releasing closes the actor tooltip if it is open.
    /// </summary>
    protected override void _onPressSelectButton(bool _press,PointerEventData _eventData)
    {
        if(_press)
        {
        }
        else
        {
            if(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.isEntered)
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.hideTip();
            }
        }
    }
    /// <summary>
    /// No tooltip while the card has a construction prime actor; otherwise it shows actor data,
    /// level and the producing building.
    /// </summary>
    protected override void _onLongPressSelectButton()
    {
        if (_m_cpCardProduce.ConditionPrimeActor != null)
        {
            return;
        }
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.showActorTooltip(_m_cpCardProduce.ActorData, _m_cpCardProduce.level, _m_cpCardProduce.ConditionActor);
    }
    #endregion

    /// <summary>
    /// Each entry's objects are enabled only if the battle manager enables that entry's window
    /// type; null entries and null lists are skipped.
    /// </summary>
    public void refreshViewWithWndType()
    {
        if(wnd == null || wnd.viewTypeGoInfoList == null)
        {
            return;
        }
        for (int i = 0; i < wnd.viewTypeGoInfoList.Count; i++)
		{
            _m_dTempViewTypeGoInfo = wnd.viewTypeGoInfoList[i];
            if(_m_dTempViewTypeGoInfo == null)
            {
                continue;
            }
            bool _show = false;
            if(_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(_m_dTempViewTypeGoInfo.type))
            {
                _show = true;
            }
            if(_m_dTempViewTypeGoInfo.GoList != null)
            {
                for (int j = 0; j < _m_dTempViewTypeGoInfo.GoList.Count; j++)
			    {
                    ALUGUICommon.setGameObjEnable(_m_dTempViewTypeGoInfo.GoList[j],_show);
			    }
            }
		}
    }
    /// <summary>
    /// Used only as the loop variable of refreshViewWithWndType.
    /// </summary>
    WCGBattleWndViewTypeGOInfo _m_dTempViewTypeGoInfo = null;

    private bool _m_bIsBackCityDoneTrigger = false;
    /// <summary>
    /// 对战推出之前的兵种动画播放
    /// </summary>
    public void onBackCityDoneDeal()
    {
        if(_m_bIsBackCityDoneTrigger)
        {//停止播放中
            return;
        }
        _m_bIsBackCityDoneTrigger = true;
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(()=>
            {
                _m_bIsBackCityDoneTrigger = false;
                playerAnimation("recyle_done");
            }));
    }

    private float _m_fDragMinDisY;
    private float _m_fMinScale;
    /// <summary>
    /// Expects armCountZeroGrayList to be non-null; every image is grayed or ungrayed together.
    /// </summary>
    private void _setItemGrayWhenArmZero(bool _gray)
    {
        if(_gray)
        {
            for (int i = 0; i < wnd.armCountZeroGrayList.Count; i++)
		    {
                WCGGameCommonInfo.grayImage(wnd.armCountZeroGrayList[i]);
		    }
        }
        else
        {
            for (int i = 0; i < wnd.armCountZeroGrayList.Count; i++)
		    {
                WCGGameCommonInfo.disgrayImage(wnd.armCountZeroGrayList[i]);
		    }
        }
    }
    #region DRAG_FOR_ACTION_SCENE

    /// <summary>
    /// This card is always a normal unit card, never a team skill.
    /// </summary>
    public bool isTeamSkill
    {
        get
        {
            return false;
        }
    }
    public EWCGActorType actorType { get { return EWCGActorType.NORMAL; } }

    /// <summary>
    /// Hides dragHideList for any caller, but positions only a WCGGGUIWndBattleGridActorDragItem.
    /// It passes the rect's screen position, the pointer's screen position and the pointer's local
    /// position in dragOpRectTs.
    /// </summary>
    public void onEnterDrag(_IBattleGridDragItemMove _dragMoveItem,Vector2 _screenPos)
    {
        if(wnd != null)
        {
            ALUGUICommon.setUIObjScale(wnd.dragHideList,0f);
        }
        if(_dragMoveItem == null || !(_dragMoveItem is WCGGGUIWndBattleGridActorDragItem))
        {
            return;
        }
        _dragMoveItem.initDragState(this);

        Vector2 _posWnd = RectTransformUtility.WorldToScreenPoint(WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, wnd.dragOpRectTs.transform.position);
        Vector2 _localPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(wnd.dragOpRectTs,_screenPos,WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera,out _localPos);

        _dragMoveItem.initPos(_posWnd,_screenPos,_localPos);
    }

    /// <summary>
    /// Undoes onEnterDrag by resetting the moving item and showing dragHideList again.
    /// </summary>
    public void onExitDrag(_IBattleGridDragItemMove _dragMoveItem)
    {
        if(_dragMoveItem != null)
        {
            _dragMoveItem.reset();
        }
        if(wnd != null)
        {
            ALUGUICommon.setUIObjScale(wnd.dragHideList,1f);
        }
    }

    public void onRefreshDragItemPos(_IBattleGridDragItemMove _dragMoveItem,float _scale,Vector2 _screenPos)
    {
        if(_dragMoveItem != null)
        {
            _dragMoveItem.setWndPos(_scale,_screenPos);
        }
    }

    public void onRefreshDragItemScale(_IBattleGridDragItemMove _dragMoveItem,float _scale)
    {
        if(_dragMoveItem != null)
        {
            _dragMoveItem.setWndScale(_scale);
        }
    }

    /// <summary>
    /// Besides clearing the selection and the cancel view, this swaps the stage operation back to
    /// NormalStageOp, undoing the CreateActorStageOp set by dealSelectOp.
    /// </summary>
    public void onClearDrag()
    {
        WCGGGUIWndBattleBar.instance.disSelectActor(this);
        WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.NONE);
        WCGSingleton<WCGPutActor>.instance.clearSelect();
        _AWCGGStageBattle.instance.SetOperationState(new NormalStageOp());
    }

    #endregion
}
