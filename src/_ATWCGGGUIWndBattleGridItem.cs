/*
 * Base for one selectable battle unit card in a grid, with subclasses supplying the actor, skin
 * and level data. On window init it wraps the icon and home-level images, binds click, press,
 * long-press and drag input to the abstract callbacks, builds a cost widget for each non-null cost
 * slot and captures the player's own battle team. Refresh and the cost refresh read the actor
 * level's produce cost list, show one cost widget per entry and color each by whether the team can
 * afford it. Animation helpers write parameters on the item's animator, and reset and discard undo
 * the texture, gray and cost-widget state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine.EventSystems;

public abstract class _ATWCGGGUIWndBattleGridItem<T> : _AWCCGGGUIBasicSubWnd<T> where T : WCGGGUIMonoBattleGridItem
{
    /// <summary>
    /// Created only when the mono has an icon image; otherwise it stays null, so every use is
    /// guarded.
    /// </summary>
    private WCGGuiWndTexture          _m_twImgWnd    = null;
    protected WCGGuiWndSprite _m_wtHomeLv	 = null;
    /// <summary>
    /// This class sets it only in _onWndInitDone, from the stage's self team; the cost
    /// affordability checks read it.
    /// </summary>
    protected WCGBattleTeam _m_btTeam = null;
    /// <summary>
    /// Built in _onWndInitDone; widget i shows produce cost entry i, so costs beyond its count are
    /// never shown.
    /// </summary>
    private List<WCGGGUIWndCommonBattleResItem> resCostUIItemList;
    private WCGGGUIWndCommonBattleResItem tempResUIItem;

    /// <summary>
    /// 最后一次判断标记
    /// </summary>
    private bool _m_bCurIsEnough = false;
    //--------------------------------------------------
	//子类需要重写方法
	//--------------------------------------------------
	public abstract WCGSkinRefObj SkinRef {
		get;
	}
	public abstract WCGActorRefObj ActorRefObj {
		get;
	}
	public abstract int level {
		get;
	}
	public abstract WCGActorLevel ActorLevel {
		get;
	}

	//--------------------------------------------------
    //当节点激活时
    //--------------------------------------------------
	protected abstract void _onItemInit();
	//--------------------------------------------------
    //当节点重置时
    //--------------------------------------------------
	protected abstract void _onItemReset();
	//--------------------------------------------------
    //当节点放弃管理时
    //--------------------------------------------------
	protected abstract void _onItemDiscard();
	//--------------------------------------------------
    //当节点刷新时
    //--------------------------------------------------
	protected abstract void _onRefresh();
	//--------------------------------------------------
	//当节点刷新进度时
	//--------------------------------------------------
	public abstract void refreshProgress();
	//--------------------------------------------------
    //刷新等级标记
    //--------------------------------------------------
	public abstract void _refreshHomeLv();

    //--------------------------------------------------
    //创建操作
    //--------------------------------------------------
    public abstract StageOperation dealSelectOp();

    //--------------------------------------------------
    //当节点被选中时
    //--------------------------------------------------
    protected abstract void _onClickSelectButton(GameObject _go);
    //--------------------------------------------------
    //当节点被取消时
    //--------------------------------------------------
    protected abstract void _onClickCacncelButton(GameObject _go);
	//--------------------------------------------------
	//当节点被按住时
	//--------------------------------------------------
	protected abstract void _onPressSelectButton(bool _press, PointerEventData _eventData);
    //--------------------------------------------------
    //当节点被长按时
    //--------------------------------------------------
    protected abstract void _onLongPressSelectButton();
    //--------------------------------------------------
    //拖拽选取开始
    //--------------------------------------------------
    public abstract void _onBeginDragSelectButton(Vector2 _position);
    public abstract void _onDragSelectButton(Vector2 _position);
    public abstract void _onDragEndSelectButton(Vector2 _position);
	//创建
	public _ATWCGGGUIWndBattleGridItem(T _wnd) : base(_wnd)
	{
	}
	//显示Item
	public override void showWnd()
	{
	}
	//隐藏Item
	public override void hideWnd()
	{
	}
	//当视图显示
	protected override void _onShowWnd()
	{

	}
	//当视图隐藏
	protected override void _onHideWnd()
	{

	}
    //当重置操作
    protected override void _onReset()
	{
        // Reset releases the textures but keeps the wrappers for reuse, clears graying, lets the
        // subclass reset, then hides all cost widgets until the next refresh.
        if (this._m_twImgWnd != null)
        {
            this._m_twImgWnd.discardTexture();
        }
        if (this._m_wtHomeLv != null)
        {
            this._m_wtHomeLv.discardTexture();
        }
        _setItemGray(false);
        this._onItemReset();
        //隐藏UI资源实例
        for (int i = 0; i < this.resCostUIItemList.Count; i++)
        {
            this.resCostUIItemList[i].hideWnd();
        }
    }
    //当放弃管理
    protected override void _onDiscard()
	{
        // Unlike reset, the icon wrapper is discarded outright and both wrappers are dropped;
        // afterwards Refresh skips the icon because the wrapper is null.
        if (this._m_twImgWnd != null)
        {
            this._m_twImgWnd.discard();
        }
        this._m_twImgWnd = null;
        
        if(this._m_wtHomeLv != null)
        {
            this._m_wtHomeLv.discardTexture();
        }
        this._m_wtHomeLv = null;
        _setItemGray(false);
        this._onItemDiscard();
        //销毁UI资源实例
        this.resCostUIItemList.Clear();
    }
    //当初始化完毕
    protected override void _onWndInitDone()
	{
        // Handler binding and team capture below run only when the mono exists; the select button
        // receives click, press and long press, while dragging is bound to a separate drag object.
        if (null == this.wnd)
            return;

        //贴图展示组件
        if (null != this.wnd.rImagIcon)
        {
            this._m_twImgWnd = new WCGGuiWndTexture(this.wnd.rImagIcon);
        }

        
        if (null != this.wnd.imgHomeLv)
        {
            this._m_wtHomeLv = new WCGGuiWndSprite(this.wnd.imgHomeLv);
        }

        //bottom点击事件
        ALUGUICommon.combineBtnClick(this.wnd.btnSelect, this._onClickSelectButton);
        //cancel点击事件
        ALUGUICommon.combineBtnClick(this.wnd.cancelSelectBtn, this._onClickCacncelButton);
        //按住，释放 
        ALUGUICommon.combineBtnPress(this.wnd.btnSelect, this._onPressSelectButton);
		//长按
		ALUGUICommon.combineBtnLongPress(this.wnd.btnSelect, this._onLongPressSelectButton);
        //开始拖拽
        ALUGUICommon.combineBeginDrag(wnd.dragOpGo, this._onBeginDragSelectButton);
        //进行拖拽
        ALUGUICommon.combineDrag(wnd.dragOpGo, this._onDragSelectButton);
        //结束拖拽
        ALUGUICommon.combineEndDrag(wnd.dragOpGo, this._onDragEndSelectButton);

        //初始化资源实例
        this.resCostUIItemList = new List<WCGGGUIWndCommonBattleResItem>();
        // Null mono entries are skipped, so the widget list can be shorter than costResList.
        if (null != this.wnd.costResList)
        {
            WCGGGUIMonoCommonBattleResItem tempMonoResItem = null;
            for (int i = 0; i < this.wnd.costResList.Count; i++)
            {
                tempMonoResItem = this.wnd.costResList[i];
                if (null == tempMonoResItem)
                    continue;
                this.tempResUIItem = new WCGGGUIWndCommonBattleResItem(tempMonoResItem);
                this.resCostUIItemList.Add(this.tempResUIItem);
            }
        }
        // Read from the stage singleton at init; cost colors are checked against this team's
        // resources.
        this._m_btTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;

        //初始化item
        this._onItemInit();
    }
    //刷新数据
    public void Refresh()
    {
        // Nothing is refreshed until both the actor data and the level data exist.
        if (null == this.ActorRefObj ||
            null == this.ActorLevel)
            return;

        if (this._m_twImgWnd != null)
        {
            //皮肤不为空就应用皮肤否则就用actor的默认ICON
            if (null != this.SkinRef)
            {
                this._m_twImgWnd.setTexture(SkinRef.texIcon);
            }
            else
            {
                this._m_twImgWnd.setTexture(ActorRefObj.icon);
            }
            this._m_twImgWnd.showWnd();
        }

        // Order: home level mark, then cost widgets, then the subclass hook, which therefore sees
        // the cost state already updated.
        _refreshHomeLv();
        _refreshUnitCost();
        this._onRefresh();
    }
    //--------------------------------------------------
    //刷新单位标记颜色
    //--------------------------------------------------
    protected void _setItemGray(bool _gray)
    {
        // Applies the gray or un-gray helper to every image in the mono's grayImgList; reset and
        // discard both pass false.
        if (_gray)
        {
            for (int i = 0; i < this.wnd.grayImgList.Count; i++)
            {
                WCGGameCommonInfo.grayImage(this.wnd.grayImgList[i]);
            }
        }
        else
        {
            for (int j = 0; j < this.wnd.grayImgList.Count; j++)
            {
                WCGGameCommonInfo.disgrayImage(this.wnd.grayImgList[j]);
            }
        }
    }
    //--------------------------------------------------
    //战斗单位生产消耗是否足够
    //--------------------------------------------------
    public void refreshBattleUnitCostEnough()
    {
        // Public entry called by the grid when resources change; it reruns the same cost refresh
        // as _refreshUnitCost.
        this._refreshBattleUnitCostEnough();
    }


    //--------------------------------------------------
    //刷新生产消耗
    //--------------------------------------------------
    protected void _refreshUnitCost()
    {
        if (null == this.ActorRefObj ||
            null == this.ActorLevel)
            return;
        
        this._refreshResCost(this.ActorLevel.produce_cost);
    }
    //--------------------------------------------------
    //刷新生产消耗
    //--------------------------------------------------
    private void _refreshResCost(List<WCGActorCost> _actorCostList)
    {
        WCGActorCost tempActorCost = null;
        int tempActiveIndex = 0;
        // Walks costs in order and stops when the widgets run out; for example, three costs and
        // two widgets show only the first two.
        for (int i = 0; i < _actorCostList.Count; i++)
        {
            if (i >= this.resCostUIItemList.Count)
                break;

            tempActorCost = _actorCostList[i];
            // A null cost leaves its widget untouched and does not count toward tempActiveIndex.
            if (null == tempActorCost)
                continue;
            
            // The displayed amount is produce_cost divided by 100 with integer division, while
            // affordability uses the full value: a cost of 250 shows 2 and is checked as 250.
            this.tempResUIItem = this.resCostUIItemList[i];
            this.tempResUIItem.showWnd();
            //设置资源类型，需要量，添加额外的标记
            this.tempResUIItem.setBattleResItem(tempActorCost.cost_resource_type, tempActorCost.produce_cost / 100, string.Empty);
            //判断是否足够
            this.tempResUIItem.refreshTextColor(
                this._m_btTeam.ResourceMgr.OperationEnough(tempActorCost.cost_resource_type, tempActorCost.produce_cost));
            tempActiveIndex++;
        }

        // Widgets from the count of shown entries onward are hidden; with two costs and four
        // widgets, widgets 2 and 3 are hidden.
        for (int i = tempActiveIndex; i < this.resCostUIItemList.Count; i++)
        {
            tempResUIItem = this.resCostUIItemList[i];
            if (null == tempResUIItem)
                continue;
            tempResUIItem.hideWnd();
        }
    }
    //--------------------------------------------------
    //刷新生产消耗
    //--------------------------------------------------
    protected void _refreshBattleUnitCostEnough()
    {
        if (null == this.ActorRefObj ||
            null == this.ActorLevel)
            return;

        this._refreshResCost(this.ActorLevel.produce_cost);
    }
    //--------------------------------------------------
    //出现动画
    //--------------------------------------------------
    public void toAppear()
    {
        // Appearing sets the animator's integer state to IDLE; toAddNew and toRemove set ADD and
        // REMOVE on the same parameter.
        _setAnimState(EWCGGUIBattleActorUIState.IDLE);
    }
    private void _setAnimState(EWCGGUIBattleActorUIState _state)
    {
        if (null == this.wnd || null == this.wnd.anim)
            return;

        this.wnd.anim.SetInteger("state", (int)_state);
    }
    public void setAnimSelectState(bool _isSelect)
    {
        if (null == this.wnd || null == this.wnd.anim)
            return;

        // Raised while the item is selected; the grid sets it true on select and false on
        // deselect.
        this.wnd.anim.SetBool("toMoveUp", _isSelect);
    }
    public void setAnimOpenAutoResurrectState(bool _isAutoResurrect)
    {
        if (null == this.wnd || null == this.wnd.anim)
            return;

        this.wnd.anim.SetBool("autoadd", _isAutoResurrect);
    }
    public void setAnimLockState(bool _isUnlock)
    {
        if (null == this.wnd || null == this.wnd.anim)
            return;

        this.wnd.anim.SetBool("to_unlock", _isUnlock);
    }
    public void toAddNew()
    {
        _setAnimState(EWCGGUIBattleActorUIState.ADD);
    }
    public void redNotice()
    {
    }
    /// <summary>
    /// Starts the REMOVE animation at once; the callback, if given, runs through the mono task
    /// manager after the mono's removeAniTime, without waiting on the animator itself.
    /// </summary>
    public void toRemove(Action _doneDelegate = null)
    {
        _setAnimState(EWCGGUIBattleActorUIState.REMOVE);
        
        if (null != _doneDelegate)
        {
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_doneDelegate), this.wnd.removeAniTime);
        }
    }

    //--------------------------------------------------
    //刷新节点状态动画事件
    //--------------------------------------------------
    public void _setTriggerEvent(string _eventStr)
    {
        if (null == this.wnd || null == this.wnd.anim)
            return;

        // The trigger name is passed straight to the animator; _resetTriggerEvent clears a pending
        // trigger of the same name.
        this.wnd.anim.SetTrigger(_eventStr);
    }
    public void _resetTriggerEvent(string _eventStr)
    {
        if (null == this.wnd || null == this.wnd.anim)
            return;

        this.wnd.anim.ResetTrigger(_eventStr);
    }

    public void playerAnimation(string _animName)
    {
        if (null == this.wnd || null == this.wnd.actorAnim)
            return;

        // Plays by state name on the separate actorAnim animator, not the item's own anim.
        this.wnd.actorAnim.Play(_animName);
    }
}
