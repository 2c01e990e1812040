/*
 * Defines the data for one building card in the battle grid and the grid item that shows it and
 * turns a drag into building placement. setBuildingInfo copies the data into the item, taking the
 * unit and level to produce from an attached card when there is one. Dragging upward first shrinks
 * the card, then past a set height switches to placing in the game world through
 * WCGCreateBuilding; dragging back below deselects again. A WCGGGUIWndBattleGridBuildingDragItem
 * mirrors the drag through onEnterDrag, onRefreshDragItemPos and onExitDrag, and DargBuildingEnd
 * fires only for drags ending in world mode.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;
using GarvaFen;

/// <summary>
/// Sorted by recommend_condition, then by actor id; cardProduce is only set by the three-argument
/// constructor, which also marks the building as producing.
/// </summary>
public class WCGGGUIWndBattleGridBuildingItemData : IComparable<WCGGGUIWndBattleGridBuildingItemData>
{
    public WCGActorRefObj actorRefObj;
    private int _m_iLevel;
    public WCGActorLevel actorLevel;

    public bool isProduceBuilding;
    public WCGActorCardMgr.CardProduce cardProduce;

    /// <summary>
    /// Level info is looked up once from the actor at construction.
    /// </summary>
    public WCGGGUIWndBattleGridBuildingItemData(WCGActorRefObj _actorRef, int _level)
    {
        this.actorRefObj = _actorRef;
        _m_iLevel = _level;
        this.actorLevel = _actorRef.GetLevelInfo(_m_iLevel);

        isProduceBuilding = false;
        cardProduce = null;
    }

    public WCGGGUIWndBattleGridBuildingItemData(WCGActorRefObj _actorRef, int _level, WCGActorCardMgr.CardProduce _cardProduce)
    {
        this.actorRefObj = _actorRef;
        _m_iLevel = _level;
        this.actorLevel = _actorRef.GetLevelInfo(_m_iLevel);

        isProduceBuilding = true;
        cardProduce = _cardProduce;
    }

    public int level
    {
        get { return _m_iLevel; }
    }

    /// <summary>
    /// 负数标识前者小于后者
    /// 0标识前后相等
    /// 正数标识前者大于后者
    /// </summary>
    public int CompareTo(WCGGGUIWndBattleGridBuildingItemData other)
    {
        // Conditions 2 and 5 give a negative result, so the first sorts earlier; equal conditions
        // fall back to id, so ids 7 and 3 give a positive result.
        int compareValue = this.actorRefObj.recommend_condition.CompareTo(other.actorRefObj.recommend_condition);

        // 如果需要，可以增加第二条件
        if (compareValue == 0)
        {
            compareValue = this.actorRefObj.id.CompareTo(other.actorRefObj.id);
        }

        return compareValue;
    }
}

public class WCGGGUIWndBattleGridBuildingItem : _ATWCGGGUIWndBattleGridItem<WCGGGUIMonoBattleGridBuildingItem>,
    _IBattleGridDragItem
{
    //-----------------------成员变量---------------------
    private WCGGGUIWndBattleGridBuildingItemData _m_buildingItemData;
    private WCGActorRefObj _m_arBuildingRefObj;
    private int _m_iLevel;
    private WCGActorLevel _m_alBuildingLevel;
    //拖拽事件
    private bool _m_bIsDraging;
    //以及这个是否为生产类型建筑
    private bool _m_bIsProduceBuilding;
    private WCGActorRefObj _m_arProduceActorRefObj;
    /// <summary>
    /// Level passed to the create operations: the card's level when a card is attached, otherwise
    /// the building's own level.
    /// </summary>
    private int _m_iProduceLevel;
    //拖拽结束后调用方法
    private Action<Vector2, WCGGGUIWndBattleGridBuildingItem> _m_aDargBuildingEnd;
    //兵营可生产兵种
    private WCGGuiWndSprite _m_wtSpriteProductArms;
    //-------------------缩放模式---------------
    private float _m_fDragMinDisY;      //开始缩小的y距离
    private float _m_fMinScale;        //最小的缩小比例
    private Vector2 _m_vBeginPos;       //缩小模式下的界面初始位置
    private float _m_vStartMovePos;       //拖拽模式下初始按下的位置

    //拖拽下状态记录
    private bool _m_bIsDragingActorView;         //当前正在拖拽操作游戏世界
    private bool _m_bIsDragingActorUI;           //当前正在拖拽ui操作游戏世界
    //---------------------访问接口-----------------------
    public WCGGGUIWndBattleGridBuildingItem(WCGGGUIMonoBattleGridBuildingItem _wnd) : base(_wnd)
    {
        _m_bIsProduceBuilding = false;
    }

    public Action<Vector2, WCGGGUIWndBattleGridBuildingItem> DargBuildingEnd
    {
        get { return _m_aDargBuildingEnd; }
        set { _m_aDargBuildingEnd = value; }
    }

    public override WCGActorRefObj ActorRefObj
    {
        get { return _m_arBuildingRefObj; }
    }

    public override int level
    {
        get { return _m_iLevel; }
    }

    public override WCGActorLevel ActorLevel
    {
        get { return _m_alBuildingLevel; }
    }

    public WCGGGUIWndBattleGridBuildingItemData buildingItemData
    {
        get { return _m_buildingItemData; }
    }

    public WCGActorRefObj ProduceActorRefObj
    {
        get { return _m_arProduceActorRefObj; }
    }

    public override WCGSkinRefObj SkinRef
    {
        get { return null; }
    }

    public bool IsProduceBuilding
    {
        get { return _m_bIsProduceBuilding; }
    }

    //-----------------------成员函数---------------------
    protected override void _onItemInit()
    {
        if (null != wnd.imgProductArms)
        {
            _m_wtSpriteProductArms = new WCGGuiWndSprite(wnd.imgProductArms);
        }
        // Travel above the drag rect over which the card shrinks from full size to the minimum:
        // the rect's height times dragTriggerHeightRate.
        _m_fDragMinDisY = wnd.dragOpRectTs.rect.height * wnd.dragTriggerHeightRate;
        // A non-positive configured minimum falls back to 0.1, and the result is never below
        // 0.001.
        _m_fMinScale = Mathf.Max(0.001f,wnd.minScaleWhenDrag > 0f ? wnd.minScaleWhenDrag : 0.1f);

        ALUGUICommon.combineBtnClick(wnd.btnReplace, _onClickReplaceButton);
        ALUGUICommon.combineBtnClick(wnd.quickBuildBtn, _onClickQuickBuildBtn);
    }

    protected override void _onItemReset()
    {
        if (_m_wtSpriteProductArms != null)
        {
            _m_wtSpriteProductArms.discardTexture();
        }
        // Reset drops the end callback, so a callback set before the reset is not called
        // afterward.
        _m_aDargBuildingEnd = null;
    }

    protected override void _onItemDiscard()
    {
        if (_m_wtSpriteProductArms != null)
        {
            _m_wtSpriteProductArms.discard();
        }
        _m_wtSpriteProductArms = null;

        _m_aDargBuildingEnd = null;
    }

    protected override void _onRefresh()
    {
        if(null == wnd || !isShow)
        {
            return;
        }

        ALUGUICommon.setGameObjEnable(wnd.productArms, _m_bIsProduceBuilding);
        if (_m_bIsProduceBuilding && _m_wtSpriteProductArms != null)
        {
            _m_wtSpriteProductArms.setTexture(_m_arProduceActorRefObj.small_icon);
        }

        refreshBuildingState();
    }

    public override void _refreshHomeLv()
    {
        if (_m_wtHomeLv != null && _m_arBuildingRefObj != null)
        {
            // A recommend_condition of 0 hides the main-city level badge and clears the tip; any
            // other value shows blood_icon and a translated unlock tip built with that value.
            if (_m_arBuildingRefObj.recommend_condition == 0)
            {
                ALUGUICommon.setGameObjEnable(wnd.homeLvGo, false);
                ALUGUICommon.setLabelTxt(wnd.txtUnlockTip,string.Empty);
            }
            else
            {
                ALUGUICommon.setGameObjEnable(wnd.homeLvGo, true);
                _m_wtHomeLv.setTexture(_m_arBuildingRefObj.blood_icon);
                ALUGUICommon.setLabelTxt(wnd.txtUnlockTip,
                    WCGSingleton<WCGTextTranslate>.instance.getLanguage("$*level_unlock_main_city",
                        _m_arBuildingRefObj.recommend_condition));
            }
        }
    }

    //刷新进度条
    public override void refreshProgress()
    {
    }

    public void refresh()
    {
        refreshProgress();
    }

    /// <summary>
    /// Returns null without changing the stage when the building is locked; otherwise it builds the
    /// create operation, installs it as the stage's operation state and returns it.
    /// </summary>
    public override StageOperation dealSelectOp()
    {
        //判断当前是否可以生产
        if (!_AWCGGStageBattle.instance.BattleMgr.SelfTeam.isUnlockBuilding(_m_arBuildingRefObj))
        {
            _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*building_still_unlock"));
            return null;
        }

        // The replace button is hidden for HOUSE and TOWER_BUILDING units and shown for all
        // others.
        ALUGUICommon.setGameObjEnable(wnd.btnReplace, _m_arBuildingRefObj.actor_unit_type != EWCGActorUnitType.HOUSE
            && _m_arBuildingRefObj.actor_unit_type != EWCGActorUnitType.TOWER_BUILDING);

        StageOperation op = null;
        // Producing buildings create through the produced unit's ref; others through the
        // building's own ref, where _m_iProduceLevel equals the building level because no card is
        // attached.
        if (_m_bIsProduceBuilding)
        {
            op = new CreateActorBuildingStageOp(_m_btTeam, _m_arProduceActorRefObj, _m_iProduceLevel);
        }
        else
        {
            op = new CreateBuildingStageOp(_m_btTeam, _m_arBuildingRefObj, _m_iProduceLevel);
        }

        _AWCGGStageBattle.instance.SetOperationState(op);

        return op;
    }

    protected override void _onClickSelectButton(GameObject _go)
    {
        WCGGGUIWndBattleBar.instance.setSelectBuilding(this);
    }

    protected override void _onClickCacncelButton(GameObject _go)
    {
        WCGGGUIWndBattleBar.instance.disSelectBuilding(this);
    }

    //---------------------------公共接口----------------------
    /// <summary>
    /// 设置建筑信息
    /// </summary>
    /// <param name="_data">建筑数据</param>
    public void setBuildingInfo(WCGGGUIWndBattleGridBuildingItemData _data)
    {
        _m_buildingItemData = _data;
        _m_arBuildingRefObj = _data.actorRefObj;
        _m_iLevel = _data.level;
        _m_alBuildingLevel = _data.actorLevel;
        _m_bIsProduceBuilding = _data.isProduceBuilding;
        if (_data.cardProduce != null)
        {
            _m_arProduceActorRefObj = _data.cardProduce.ActorData;
            _m_iProduceLevel = _data.cardProduce.level;
        }
        else
        {
            _m_arProduceActorRefObj = _data.actorRefObj;
            _m_iProduceLevel = _data.level;
        }

        Refresh();
    }

    public void refreshBuildingState()
    {
        // The lock animation state receives the unlock result directly: true when unlocked.
        if (_AWCGGStageBattle.instance.BattleMgr.SelfTeam.isUnlockBuilding(_m_arBuildingRefObj))
        {
            setAnimLockState(true);
        }
        else
        {
            setAnimLockState(false);
        }
    }

    //----------------------按下选择按钮-------------------
    public override void _onBeginDragSelectButton(Vector2 _position)
    {
        // A locked building shows a notice and never starts a drag, so _m_bIsDraging stays false
        // and later move and end events are ignored.
        if (!_AWCGGStageBattle.instance.BattleMgr.SelfTeam.isUnlockBuilding(_m_arBuildingRefObj))
        {
            _AWCGGStageBattle.instance.noticeTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*building_still_unlock"));
            return;
        }

        // Press point in UI coordinates; vertical travel is measured from here.
        _m_vBeginPos = WCGSingleton<WCGGame>.instance.mainCamera.swapUIVector(_position);

        Vector2 locPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(wnd.dragOpRectTs, _position, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, out locPos);
        // Height of the press point inside the drag rect, so travel plus this value gives the
        // finger's height in the rect.
        _m_vStartMovePos = locPos.y;
        _m_bIsDraging = true;
        // Registers this item as the dragged one with the battle bar, then tells the drag-cancel
        // view and the scene listener where the finger is.
        WCGGGUIWndBattleBar.instance.setBattleGridItemDrag(this, _position);

        WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.DRAG_BUILDING);
        if(_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos != null)
        {
            _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_position);
        }
    }

    public override void _onDragSelectButton(Vector2 _position)
    {
        if (!_m_bIsDraging)
        {
            return;
        }
        
        Vector2 curPos = WCGSingleton<WCGGame>.instance.mainCamera.swapUIVector(_position);
        // Finger height in the drag rect: pressing at local y 40 and moving up 230 gives 270.
        float movePosY = curPos.y - _m_vBeginPos.y + _m_vStartMovePos;
        float scaleRate = 1f;
        // Above the rect top the scale falls linearly: with rect height 200, trigger distance 100
        // and minimum 0.1, height 250 gives 1 - 0.5 * 0.9 = 0.55 and height 300 gives 0.1.
        if (movePosY > wnd.dragOpRectTs.rect.height)
        {
            scaleRate = Mathf.Clamp01(1f - ((movePosY - wnd.dragOpRectTs.rect.height) / _m_fDragMinDisY) * (1f - _m_fMinScale));
        }

        // Beyond the rect height plus the trigger distance the card is hidden at scale 0 and the
        // drag places in the world instead.
        if (movePosY > _m_fDragMinDisY + wnd.dragOpRectTs.rect.height)
        {
            scaleRate = 0f;
            // The flags make each mode switch run once: selection and the WCGCreateBuilding call
            // happen on the first step into world mode, not on every move.
            if (!_m_bIsDragingActorView)
            {
                //切换到拖动选择模式
                _m_bIsDragingActorView = true;
                _m_bIsDragingActorUI = false;
                WCGGGUIWndBattleBar.instance.setSelectBuilding(this);
                if (_m_bIsProduceBuilding)
                {
                    WCGSingleton<WCGCreateBuilding>.instance.SelectActorBuilding(_m_arProduceActorRefObj,
                        _m_iProduceLevel,
                        _m_btTeam);
                }
                else
                {
                    WCGSingleton<WCGCreateBuilding>.instance.SelectBuilding(_m_arBuildingRefObj, _m_iProduceLevel, _m_btTeam);
                }

                if (WCGGGUIWndBlood.instance.createBuildingOpBar != null)
                {
                    WCGGGUIWndBlood.instance.createBuildingOpBar.hideWnd();
                }
            }
            // Every move in world mode updates the placement position from the finger.
            WCGSingleton<WCGCreateBuilding>.instance.refreshCreatePos(_position, 6);
            
        }
        else
        {
            // Returning below the threshold switches back once: the building is deselected and the
            // world selection cleared.
            if (!_m_bIsDragingActorUI)
            {
                //切换到拖动模式
                _m_bIsDragingActorUI = true;
                _m_bIsDragingActorView = false;
                WCGGGUIWndBattleBar.instance.disSelectBuilding(this);
                WCGSingleton<WCGCreateBuilding>.instance.clearSelect();
            }
        }
        // The drag copy is updated in both modes, at scale 0 while placing in the world.
        WCGGGUIWndBattleBar.instance.refreshItemDragPos(this, scaleRate, _position);

        if (_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos != null)
        {
            _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_position);
        }
    }

    public override void _onDragEndSelectButton(Vector2 _position)
    {
        if (!_m_bIsDraging)
        {
            return;
        }

        // Only a drag that ended in world mode reports the end position through DargBuildingEnd;
        // one ending over the grid just clears.
        if (_m_bIsDragingActorView)
        {
            if (_m_aDargBuildingEnd != null)
            {
                _m_aDargBuildingEnd(_position, this);
            }
        }
        // Cleanup runs for both outcomes and resets all three drag flags so the next press starts
        // fresh.
        WCGGGUIWndBattleBar.instance.disSelectBuilding(this);
        WCGSingleton<WCGCreateBuilding>.instance.clearSelect();

        _m_bIsDraging = false;
        _m_bIsDragingActorUI = false;
        _m_bIsDragingActorView = false;
        WCGGGUIWndBattleBar.instance.clearDrag(this);

        WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.NONE);
        if (_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos != null)
        {
            _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_position);
        }
    }

    /// <summary>
    /// Cancel path: besides clearing the drag like a normal end, it sets the stage back to a
    /// NormalStageOp and never calls DargBuildingEnd.
    /// </summary>
    public void dragDailure(Vector2 _vec)
    {
        WCGGGUIWndBattleBar.instance.disSelectBuilding(this);
        WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.NONE);
        _AWCGGStageBattle.instance.SetOperationState(new NormalStageOp());

        _m_bIsDraging = false;
        _m_bIsDragingActorUI = false;
        _m_bIsDragingActorView = false;
        WCGGGUIWndBattleBar.instance.clearDrag(this);

        if (_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos != null)
        {
            _ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleDragCancelScreenPos(_vec);
        }
    }

    /// <summary>
    /// Releasing the press hides the tooltip opened by a long press, if that tooltip scene is
    /// entered; pressing does nothing.
    /// </summary>
    protected override void _onPressSelectButton(bool _press,PointerEventData _eventData)
    {
        if (_press)
        {
        }
        else
        {
            if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.isEntered)
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.hideTip();
            }
        }
    }

    protected override void _onLongPressSelectButton()
    {
        // The tooltip uses the building's own level, not the produce level.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.showBuildingToolTip(_m_arBuildingRefObj, _m_iLevel);
    }

    private void _onClickReplaceButton(GameObject _go)
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneBuildingReplace>.instance.EnterScene(EWCGReplaceBuildingType.ACTOR);
    }

    private void _onClickQuickBuildBtn(GameObject _go)
    {
        WCGSingleton<WCGCreateBuilding>.instance.quickBuild();
    }

    //实现接口_IBattleGridDragItem
    public bool isTeamSkill
    {
        get
        {
            return false;
        }
    }

    public EWCGActorType actorType
    {
        get
        {
            return EWCGActorType.BUILDING;
        }
    }

    public void onEnterDrag(_IBattleGridDragItemMove _dragMoveItem,Vector2 _screenPos)
    {
        if(wnd != null)
        {
            // dragHideList is hidden by scaling to zero before the type check; onExitDrag scales
            // it back to 1.
            ALUGUICommon.setUIObjScale(wnd.dragHideList, 0f);
        }
        // Only a building drag copy is initialised; other move items are left alone.
        if (_dragMoveItem == null || !(_dragMoveItem is WCGGGUIWndBattleGridBuildingDragItem))
        {
            return;
        }
        _dragMoveItem.initDragState(this);
        // Screen position of the drag rect's transform, used by initPos as the copy's start point.
        Vector2 localScreenPos = RectTransformUtility.WorldToScreenPoint(WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, wnd.dragOpRectTs.transform.position);
        Vector2 _locPos;
        // Press point inside the drag rect, which initPos turns into the shrink offset.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(wnd.dragOpRectTs, _screenPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, out _locPos);
        _dragMoveItem.initPos(localScreenPos,_screenPos,_locPos);
    }

    public void onExitDrag(_IBattleGridDragItemMove _dragMoveItem)
    {
        // Exit returns the copy to scale zero at the origin through its reset.
        if(_dragMoveItem != null)
        {
            _dragMoveItem.reset();
        }

        if (wnd != null)
        {
            ALUGUICommon.setUIObjScale(wnd.dragHideList, 1f);
        }
    }


    public void onRefreshDragItemPos(_IBattleGridDragItemMove _dragMoveItem,float _scale,Vector2 _screenPos)
    {
        if(_dragMoveItem != null)
        {
            _dragMoveItem.setWndPos(_scale,_screenPos);
        }
    }

    public void onRefreshDragItemScale(_IBattleGridDragItemMove _dragMoveItem, float _scale)
    {
        if (_dragMoveItem != null)
        {
            _dragMoveItem.setWndScale(_scale);
        }
    }

    //清除拖拽状态
    public void onClearDrag()
    {
        // Clears the selection, drag-cancel view and world selection, and puts the stage back to
        // NormalStageOp.
        WCGGGUIWndBattleBar.instance.disSelectBuilding(this);
        WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.NONE);
        WCGSingleton<WCGCreateBuilding>.instance.clearSelect();
        _AWCGGStageBattle.instance.SetOperationState(new NormalStageOp());
    }
}
