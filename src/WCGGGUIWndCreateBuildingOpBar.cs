/*
 * Drives the floating bar shown over a building being placed. Its confirm button forwards press,
 * drag and click events to the WCGCreateBuilding singleton, and cancel returns the stage to
 * NormalStageOp. ShowBuildingOpBar positions the bar above the map cell on screen and grays the
 * confirm images when the spot or resources rule out building. setTextContent stores a copy of the
 * build costs, and the cost slots are redrawn from that copy on each call and whenever the self
 * team's resource counts change while the bar is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;
using System;
using UnityEngine.EventSystems;


public class WCGGGUIWndCreateBuildingOpBar : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCreateBuildingOpBar>
{
    /// <summary>
    /// Set by any drag on the confirm button and cleared when a press starts, so a press that turns
    /// into a drag does not also confirm.
    /// </summary>
    private bool _m_bInDrag;
    private List<WCGGGUIWndCommonBattleResItem> resCostUIItemList;

    private WCGGGUIWndCommonBattleResItem tempResUIItem;

    protected WCGBattleTeam _m_btTeam;

    /// <summary>
    /// Holds copies of the costs passed to setTextContent, so later resource refreshes redraw from
    /// them rather than from the caller's list.
    /// </summary>
    private List<WCGActorCost> _m_lActorCostList = new List<WCGActorCost>();

    public WCGGGUIWndCreateBuildingOpBar(WCGGGUIMonoCreateBuildingOpBar _wnd)
        : base(_wnd)
    {

    }

    override protected void _onShowWnd()
    {

    }

    override protected void _onHideWnd()
    {

    }

    override protected void _onReset()
    {
    }

    override protected void _onDiscard()
    {
        this.resCostUIItemList.Clear();
        // Unsubscribing stops resource changes from redrawing a discarded bar.
        if (_m_btTeam != null)
        {
            _m_btTeam.ResourceMgr.onResourceCountChg -= _onResourceCountChange;
        }
    }

    override protected void _onWndInitDone()
    {
        if (wnd == null)
            return;
        ALUGUICommon.combineBtnClick(wnd.btnConfirm, this._onClickConfirmBtn);
        // Press, click and drag handlers all sit on the same confirm button; _m_bInDrag lets the
        // click handler tell a tap from the end of a drag.
        ALUGUICommon.combineBtnPress(wnd.btnConfirm, this._onPressBuilding);
        ALUGUICommon.combineBeginDrag(wnd.btnConfirm, this._onBeginDrag);
        ALUGUICommon.combineEndDrag(wnd.btnConfirm, this._onEndDrag);
        ALUGUICommon.combineDrag(wnd.btnConfirm, this._onDragBuilding); 
        ALUGUICommon.combineBtnClick(wnd.btnCancel, this._onClickCancel);

        resCostUIItemList = new List<WCGGGUIWndCommonBattleResItem>();
        if (wnd.costResList != null)
        {
            WCGGGUIMonoCommonBattleResItem _tempUIMono = null;
            for (int i = 0; i < wnd.costResList.Count; i++)
            {
                _tempUIMono = wnd.costResList[i];
                if (_tempUIMono == null)
                    continue;
                tempResUIItem = new WCGGGUIWndCommonBattleResItem(_tempUIMono);
                resCostUIItemList.Add(tempResUIItem);
            }
        }
        // Cost slot colors are checked against this team; the subscription keeps them current as
        // resources change.
        _m_btTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
        if (_m_btTeam != null)
        {
            _m_btTeam.ResourceMgr.onResourceCountChg += _onResourceCountChange;
        }

        // Applies the default scale of 1, clamped to the view's min and max limits.
        setScale();
    }

    //设置成本
    public void setTextContent(List<WCGActorCost> costlist)
    {
        // A null or empty list is ignored, leaving the previously shown costs in place.
        if (costlist == null || costlist.Count == 0)
            return;
        _m_lActorCostList.Clear();
        for (int i = 0; i < costlist.Count; i++)
        {
            _m_lActorCostList.Add(new WCGActorCost(costlist[i]));
        }
        _refreshResCost();
    }

    protected void _onResourceCountChange (EWCGResouceType _type, EWCGResourceTipType _chgType, long _curValue, long _chgValue)
    {
        // Resource changes while hidden are skipped; the slots are redrawn on the next
        // setTextContent or the next change while shown.
        if (!isShow)
        {
            return;
        }
        _refreshResCost();
    }

    private void _refreshResCost()
    {
        if(_m_btTeam == null || _m_lActorCostList == null)
        {
            return;
        }

        WCGActorCost _tempCost = null;

        int _index = 0;
        for (int i = 0; i < _m_lActorCostList.Count; i++)
        {
            // Costs beyond the number of UI slots are not shown.
            if (i >= resCostUIItemList.Count)
                break;

            _tempCost = _m_lActorCostList[i];
            if (_tempCost == null)
            {
                continue;
            }

            tempResUIItem = resCostUIItemList[i];
            tempResUIItem.showWnd();
            // The slot shows produce_cost divided by 100, while the enough-check on the next line
            // uses the undivided value.
            tempResUIItem.setBattleResItem(_tempCost.cost_resource_type, _tempCost.produce_cost / 100, string.Empty);
            tempResUIItem.refreshTextColor(_m_btTeam.ResourceMgr.OperationEnough(_tempCost.cost_resource_type, _tempCost.produce_cost));
            _index++;
        }

        // Slots from the count of drawn costs onward are hidden, so a shorter cost list clears
        // leftover slots; with three slots and two costs, slot 2 is hidden.
        for (int i = _index; i < resCostUIItemList.Count; i++)
        {
            tempResUIItem = resCostUIItemList[i];
            if (tempResUIItem == null)
                continue;
            tempResUIItem.hideWnd();
        }
    }

    void _onClickCancel(UnityEngine.GameObject _go)
    {
        _AWCGGStageBattle.instance.SetOperationState(new NormalStageOp());
    }

    void _onBeginDrag(Vector2 obj)
    {
        WCGSingleton<WCGCreateBuilding>.instance.StartDragBuilding();
    }

    void _onEndDrag(Vector2 obj)
    {
        WCGSingleton<WCGCreateBuilding>.instance.EndDragBuilding();
    }

    void _onPressBuilding(bool arg1, PointerEventData arg2)
    {
        // A new press (arg1 true) clears the drag flag; AddOpSerialize runs for both press and
        // release.
        if (arg1)
        {
            _m_bInDrag = false;
        }
        WCGSingleton<WCGCreateBuilding>.instance.AddOpSerialize();
    }

    private void _onDragBuilding(Vector2 _position)
    {
        _m_bInDrag = true;
        WCGSingleton<WCGCreateBuilding>.instance.chgScreenPos(_position, 6);
    }

    void _onClickConfirmBtn(UnityEngine.GameObject _go)
    {
        // A click arriving after a drag is ignored, so releasing a dragged building does not
        // confirm it.
        if (_m_bInDrag)
        { 
            return;
        }

        // On success the bar returns to normal stage operation; on any failure both a resource
        // notice and a build-fail notice for the building id are raised.
        if (WCGSingleton<WCGCreateBuilding>.instance.ConfirmBuilding())
        {
            _onClickCancel(null);            
        }
        else
        {
            _AWCGGStageBattle.instance.noticeResNotEnough();
            _AWCGGStageBattle.instance.noticeBuildingBuildFail(WCGSingleton<WCGCreateBuilding>.instance.buildingData.buildingRef.id);
        }
    }

    public void setScale(float _scale = 1f)
    {
        if (wnd == null)
            return;

        // A limit of zero or less means no bound on that side; with maxScale 1.2 and minScale 0.8,
        // a request of 1.5 becomes 1.2 and 0.5 becomes 0.8.
        if (wnd.maxScale > 0)
            _scale = Mathf.Min(_scale, wnd.maxScale);

        if (wnd.minScale > 0)
            _scale = Mathf.Max(_scale, wnd.minScale);

        ALUGUICommon.setUIObjScale(wnd, _scale);
    }

    /// <summary>
    /// 建造按钮是否可用
    /// </summary>
    public void setBuildBtnEnable(bool _enable)
    {
        // Enabling un-grays every image in grayImgList, disabling grays them all; both branches
        // expect wnd and the list to exist.
        if (_enable)
        {
            for (int i = 0; i < wnd.grayImgList.Count; i++)
            {
                WCGGameCommonInfo.disgrayImage(wnd.grayImgList[i]);
            }
        }
        else
        {
            for (int i = 0; i < wnd.grayImgList.Count; i++)
            {
                WCGGameCommonInfo.grayImage(wnd.grayImgList[i]);
            }
        }
    }

    public void ShowBuildingOpBar(WCGBattleTeam _team, DLMapPos _pos, _AWCGCreateBuildingDataObj _buildingDateObj, WCGActorView _actorView)
    {
        // Calls for any team other than the self team captured at init are ignored.
        if (_team != _m_btTeam) return;
        // The confirm images are un-grayed only if the cell is buildable, lies inside the team's
        // group area, and the team can pay the level's produce cost.
        if (_AWCGGStageBattle.instance.BattleMgr.Map.Buildable(_pos, _buildingDateObj.buildingRef) && _AWCGGStageBattle.instance.BattleMgr.Map.BuildingInGroupArea(_pos, _team.GroupObj.id, _buildingDateObj.buildingRef) && _team.ResourceMgr.OperationEnough(_buildingDateObj.buildingLevel.produce_cost))
        {
            setBuildBtnEnable(true);
        }
        else
        {
            setBuildBtnEnable(false);
        }
        Vector3 _tempPos;
        if (_actorView != null)
        {
            // The actor view's offset shifts the anchor on x and z only; y stays at the map cell's
            // height.
            _tempPos = new Vector3(_pos.ToVector3(0.0f).x + _actorView.ViewPosAdditionValue.x, _pos.ToVector3(0.0f).y, _pos.ToVector3(0.0f).z + _actorView.ViewPosAdditionValue.z); 
        }
        else
        {
            _tempPos = _pos.ToVector3(0.0f);
        }
        

        _tempPos.y += _buildingDateObj.height / 120f;//除以2*60=120
        // The world point is projected by the control camera to screen space, then converted to UI
        // coordinates before the bar is moved.
        Vector2 _pt = _AALMonoMain.instance.swapUIVector(WCGCameraController.instance.controlCamera.WorldToScreenPoint(_tempPos));
        ALUGUICommon.setUIPos(rectTransform, _pt);

    }

    public void setPVEShow(bool _isShow)
    {
        if (wnd == null || wnd.PVEShowList == null)
        {
            return;
        }

        // Toggles the PVE-only objects together as one group.
        ALUGUICommon.setGameObjEnable(wnd.PVEShowList, _isShow);
    }

}
