/*
 * Drives the floating copy of a building card that follows the finger while a building item is
 * dragged out of the battle grid. The source item calls initDragState to show this window and fill
 * it from the item's data, then initPos to place it under the press point. setWndPos and
 * setWndScale then move and shrink it on each drag step, and reset hides it at scale zero.
 * Resource cost rows are refilled from the level's produce_cost whenever the self team's resource
 * counts change, through a handler subscribed at init and removed on discard.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GarvaFen;

public class WCGGGUIWndBattleGridBuildingDragItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleGridBuildingDragItem>,
    _IBattleGridDragItemMove
{
    //-----------------------成员变量---------------------
    private WCGGuiWndTexture _m_twImgWnd;
    private WCGGuiWndSprite _m_wtSpriteProductArms;

    /// <summary>
    /// Cost rows built once from the prefab's costResList, skipping null entries, so this list
    /// holds no nulls; its length caps how many costs can be shown.
    /// </summary>
    private List<WCGGGUIWndCommonBattleResItem> resCostUIItemList;
    /// <summary>
    /// Scratch reference reused by the loops in several methods; it carries no meaning between
    /// calls.
    /// </summary>
    private WCGGGUIWndCommonBattleResItem tempResUIItem;

    //拖拽需要使用的参数
    private Vector2 _m_vBeginPos;               //拖拽时item的起始位置
    private Vector2 _m_vDragStartPos;           //拖拽时手指按下的位置
    private Vector2 _m_vDragItemLocalPos;       //拖拽时，按下位置距离item的位置

    /// <summary>
    /// Self team taken at init; its ResourceMgr event drives cost refreshes, and the same reference
    /// is used to unsubscribe on discard.
    /// </summary>
    private WCGBattleTeam _m_btTeam;
    private WCGGGUIWndBattleGridBuildingItemData _m_buildingItemData;
    private WCGActorRefObj _m_arBuildingRefObj;
    private WCGActorLevel _m_alBuildingLevel;
    /// <summary>
    /// Set from the item data; when true the produced-unit icon is shown beside the building icon.
    /// </summary>
    private bool _m_bIsProduceBuilding;
    /// <summary>
    /// Unit whose small icon is shown for produce buildings: the card's actor when a card is
    /// attached, otherwise the building itself.
    /// </summary>
    private WCGActorRefObj _m_arProduceActorRefObj;
    //---------------------访问接口-----------------------



    //-----------------------成员函数---------------------
    public WCGGGUIWndBattleGridBuildingDragItem(WCGGGUIMonoBattleGridBuildingDragItem _wnd)
        : base(_wnd)
    {

    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// Returns the window to its hidden drag state: textures released, drag scale list at zero,
    /// position back at the local origin and every cost row reset.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_twImgWnd != null)
        {
            _m_twImgWnd.discardTexture();
        }
        if (_m_wtSpriteProductArms != null)
        {
            _m_wtSpriteProductArms.discardTexture();
        }
        ALUGUICommon.setUIObjScale(wnd.scaleListWhenDrag, 0f);
        go.transform.localPosition = Vector3.zero;

        if (resCostUIItemList != null)
        {
            for (int i = 0; i < resCostUIItemList.Count; i++)
            {
                tempResUIItem = resCostUIItemList[i];
                if (tempResUIItem == null)
                {
                    continue;
                }

                tempResUIItem.resetWnd();
            }
        }


    }

    /// <summary>
    /// Discard releases the texture wrappers and cost rows and unsubscribes from resource changes;
    /// without the unsubscribe the team would keep calling into a discarded window.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_twImgWnd != null)
        {
            _m_twImgWnd.discard();
        }
        _m_twImgWnd = null;

        if (_m_wtSpriteProductArms != null)
        {
            _m_wtSpriteProductArms.discard();
        }
        _m_wtSpriteProductArms = null;


        if (resCostUIItemList != null)
        {
            for (int i = 0; i < resCostUIItemList.Count; i++)
            {
                tempResUIItem = resCostUIItemList[i];
                if (tempResUIItem == null)
                {
                    continue;
                }

                tempResUIItem.discard();
            }

            resCostUIItemList.Clear();
            resCostUIItemList = null;
        }


        if (_m_btTeam != null)
        {
            _m_btTeam.ResourceMgr.onResourceCountChg -= _onResourceCountChange;
        }
    }

    /// <summary>
    /// Runs once the prefab is bound; with no prefab it stops early, leaving the wrappers and the
    /// cost list null, which the other methods check for.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        // The subscription happens only here, paired with the removal in _onDiscard.
        _m_btTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
        if (_m_btTeam != null)
        {
            _m_btTeam.ResourceMgr.onResourceCountChg += _onResourceCountChange;
        }
        if (null != wnd.rImagIcon)
        {
            _m_twImgWnd = new WCGGuiWndTexture(wnd.rImagIcon);
        }

        if (null != wnd.imgProductArms)
        {
            _m_wtSpriteProductArms = new WCGGuiWndSprite(wnd.imgProductArms);
        }

        resCostUIItemList = new List<WCGGGUIWndCommonBattleResItem>();
        if (wnd.costResList != null)
        {
            WCGGGUIMonoCommonBattleResItem itemRef = null;
            for (int i = 0; i < wnd.costResList.Count; i++)
            {
                itemRef = wnd.costResList[i];
                if (itemRef == null)
                {
                    continue;
                }

                tempResUIItem = new WCGGGUIWndCommonBattleResItem(itemRef);
                resCostUIItemList.Add(tempResUIItem);
            }
        }

        _m_bIsProduceBuilding = false;
    }

    /// <summary>
    /// Stores the item data and fills icons and costs; on null data or a missing actor or level it
    /// stops early, leaving the earlier icons in place.
    /// </summary>
    public void setItem(WCGGGUIWndBattleGridBuildingItemData _buildingItemData)
    {
        _m_buildingItemData = _buildingItemData;
        if (_m_buildingItemData == null)
        {
            return;
        }
        _m_arBuildingRefObj = _m_buildingItemData.actorRefObj;
        _m_alBuildingLevel = _m_buildingItemData.actorLevel;
        if (_m_buildingItemData == null 
            || _m_arBuildingRefObj == null 
            || _m_alBuildingLevel == null)
        {
            return;
        }
        _m_bIsProduceBuilding = _buildingItemData.isProduceBuilding;
        if (_buildingItemData.cardProduce != null)
        {
            _m_arProduceActorRefObj = _buildingItemData.cardProduce.ActorData;
        }
        else
        {
            _m_arProduceActorRefObj = _buildingItemData.actorRefObj;
        }
        if (_m_twImgWnd != null)
        {
            _m_twImgWnd.setTexture(_m_buildingItemData.actorRefObj.icon);
            _m_twImgWnd.showWnd();
        }

        // The arms sprite object is toggled for every item, so a non-produce building never keeps
        // an icon from an earlier produce building.
        ALUGUICommon.setGameObjEnable(wnd.productArms, _m_bIsProduceBuilding);
        if (_m_bIsProduceBuilding && _m_wtSpriteProductArms != null)
        {
            _m_wtSpriteProductArms.setTexture(_m_arProduceActorRefObj.small_icon);
        }

        // Costs render only if the window is already shown, which initDragState ensures by calling
        // showWnd first.
        _refreshResCost(_m_alBuildingLevel.produce_cost);
    }

    /// <summary>
    /// Fills one cost row per cost entry, in order, up to the number of rows, then hides the rows
    /// from the filled count onward.
    /// </summary>
    private void _refreshResCost(List<WCGActorCost> _actorCostList)
    {
        if (wnd == null || !isShow)
        {
            return;
        }

        if (_actorCostList == null || resCostUIItemList == null)
        {
            return;
        }

        WCGActorCost actorCost = null;
        int okShowCount = 0;
        for (int i = 0; i < _actorCostList.Count; i++)
        {
            // With 3 costs and 2 rows, the third cost is dropped rather than indexed out of range.
            if (i >= resCostUIItemList.Count)
            {
                break;
            }
            actorCost = _actorCostList[i];
            if (actorCost == null)
            {
                continue;
            }

            tempResUIItem = resCostUIItemList[i];
            tempResUIItem.showWnd();
            // The label shows produce_cost divided by 100, so 1500 shows as 15, while the
            // enough-check below uses the undivided 1500 to color the text by whether the self
            // team can pay.
            tempResUIItem.setBattleResItem(actorCost.cost_resource_type, actorCost.produce_cost/100,string.Empty);
            tempResUIItem.refreshTextColor(_m_btTeam.ResourceMgr.OperationEnough(actorCost.cost_resource_type, actorCost.produce_cost));

            okShowCount++;
        }

        // A null cost entry was skipped without raising okShowCount, so hiding starts at the
        // number of rows actually filled.
        for (int i = okShowCount; i < resCostUIItemList.Count; i++)
        {
            tempResUIItem = resCostUIItemList[i];
            if (tempResUIItem == null)
            {
                continue;
            }
            tempResUIItem.hideWnd();
        }
    }

    /// <summary>
    /// A change of any resource type triggers a full cost refresh; nothing happens before setItem
    /// has supplied a level.
    /// </summary>
    protected void _onResourceCountChange(EWCGResouceType _type,
        EWCGResourceTipType _chgType,
        Int64 _curValue,
        Int64 _chgValue)
    {
        if (_m_alBuildingLevel == null)
        {
            return;
        }

        _refreshResCost(_m_alBuildingLevel.produce_cost);
    }

    public void refresh()
    {
    }

    /// <summary>
    /// Used when the drag leaves the source item: the window stays alive but is shrunk to zero and
    /// moved back to the origin.
    /// </summary>
    public void reset()
    {
        if (wnd == null)
        {
            return;
        }
        ALUGUICommon.setUIObjScale(wnd.scaleListWhenDrag, 0f);
        go.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Converts a screen point into this rect's local space using the full canvas's camera.
    /// </summary>
    private Vector2 _screenPosToLocalPos(Vector2 _screenPos, RectTransform _rectTs)
    {
        Vector2 resVec;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_rectTs, _screenPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, out resVec);
        return resVec;
    }
    //-----------------事件响应函数-------------------
    //实现拖拽接口_IBattleGridDragItemMove
    public void initDragState(_IBattleGridDragItem _dragItem)
    {
        // Only building grid items are accepted; any other drag source leaves this window
        // untouched.
        if (_dragItem == null || !(_dragItem is WCGGGUIWndBattleGridBuildingItem))
        {
            return;
        }
        WCGGGUIWndBattleGridBuildingItem buildingItem = _dragItem as WCGGGUIWndBattleGridBuildingItem;
        // showWnd must come before setItem, because the cost refresh inside setItem returns early
        // while the window is hidden.
        showWnd();
        if (wnd != null)
        {
            ALUGUICommon.setUIObjScale(wnd.scaleListWhenDrag, 1f);
        }
        setItem(buildingItem.buildingItemData);
    }

    /// <summary>
    /// _screenPos is the source item's screen position, _initScreenPos the press point and
    /// _dragPointLocalPos the press point in the source item's rect, as onEnterDrag passes them.
    /// </summary>
    public void initPos(Vector2 _screenPos, Vector2 _initScreenPos, Vector2 _dragPointLocalPos)
    {
        if(wnd == null)
        {
            return;
        }
        // Press point in UI coordinates; later moves are measured against it.
        _m_vDragStartPos = WCGSingleton<WCGGame>.instance.mainCamera.swapUIVector(_initScreenPos);
        // Press point shifted by half the rect's width and height: a press at local (60, 40) on a
        // 100 by 60 rect gives (10, 10).
        _m_vDragItemLocalPos = _dragPointLocalPos - new Vector2(rectTransform.rect.width * 0.5f, rectTransform.rect.height * 0.5f);
        // Start position: the current anchored position plus the source item's position in this
        // rect, shifted by half the rect's size.
        _m_vBeginPos = rectTransform.anchoredPosition + _screenPosToLocalPos(_screenPos, rectTransform) + new Vector2(rectTransform.rect.width*0.5f, rectTransform.rect.height * 0.5f);
        ALUGUICommon.setUIPos(rectTransform, _m_vBeginPos);
    }

    /// <summary>
    /// Each step moves the window by the finger's travel since the press and shrinks it to _scale.
    /// </summary>
    public void setWndPos(float _scale, Vector2 _screenPos)
    {
        if (wnd == null)
        {
            return;
        }
        Vector2 nextUIPos = WCGSingleton<WCGGame>.instance.mainCamera.swapUIVector(_screenPos);
        ALUGUICommon.setUIObjScale(wnd.scaleListWhenDrag, _scale);
        // Shifts the window toward the press offset as it shrinks: with offset (40, 20) and scale
        // 0.5 it adds (20, 10); at scale 1 it adds nothing.
        Vector2 scaleMovePos = _m_vDragItemLocalPos * (1f - _scale);
        // If the finger has moved (0, 100) since the press, the window sits 100 units above its
        // start position plus that shift.
        ALUGUICommon.setUIPos(rectTransform, _m_vBeginPos + scaleMovePos + nextUIPos - _m_vDragStartPos);
    }

    /// <summary>
    /// Scales only, leaving the position where the last setWndPos put it.
    /// </summary>
    public void setWndScale(float _scale)
    {
        if (wnd == null)
        {
            return;
        }
        ALUGUICommon.setUIObjScale(wnd.scaleListWhenDrag, _scale);
    }

    /// <summary>
    /// Exposes the window's own RectTransform through the drag interface.
    /// </summary>
    public RectTransform wndRect
    {
        get
        {
            return rectTransform;
        }
    }
}
