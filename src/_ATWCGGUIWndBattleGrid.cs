/*
 * Grid of battle unit items that keeps its own list of child items and listens to the player's
 * team. On init it subscribes to self-group changes and to the team's resource, card production,
 * actor selection, team value and back-to-city events. A group change moves those subscriptions to
 * the new self team, and discard removes them. Resource changes rerun each item's cost check.
 * appearAllItem and disappearAllItem play item animations in sequence through delayed mono tasks,
 * and a serial number invalidates tasks still pending when the grid is reset, discarded or
 * re-animated. Selecting an item raises it and starts its stage operation.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GarvaFen;

/** 
 *@FileName:   2_ATWCGGUIWndBattleGrid.cs 
 *@Description: GUI战斗单元格 -- 子站位单位视图视图
*/

public abstract class _ATWCGGUIWndBattleGrid<T, M, I> : _ATWCGGGUIWndBattleSelectGrid<T, M, I> where T : WCGGGUIMonoBattleGridItem where M : _TWCGGGUIMonoBattleGrid<T> where I : _ATWCGGGUIWndBattleGridItem<T>
{
    /// <summary>
    /// 当前节点集合
    /// </summary>
    protected List<I> _m_lChildItemList;
    /// <summary>
    /// 自治流水号
    /// </summary>
    protected long _m_iSerialize = 0;
    /// <summary>
    /// 当前阵营
    /// </summary>
    protected WCGBattleTeam _m_btCurBattleTeam;

    //--------------------------------------------------
    /// 当刷新战斗单元时
    //--------------------------------------------------
    public abstract void onRefreshBattleUnit(WCGActorLogic _actor, EWCGActorChgType _type);
	//--------------------------------------------------
	//当节点生产状态改变时
	//--------------------------------------------------
	protected abstract void _onProductStateChg(WCGActorCardMgr.CardProduce _produce);
	//--------------------------------------------------
	//当节点生产完成时
	//--------------------------------------------------
	protected abstract void _onProductDone(WCGActorCardMgr.CardProduce _produce);

	//--------------------------------------------------
	//当选中节点战斗逻辑时
	//--------------------------------------------------
	protected abstract void _onSelectActorLogic(WCGActorLogic _actor);

	//--------------------------------------------------
	//当阵营资源类型改变时
	//--------------------------------------------------
	protected abstract void _onTeamValueTypeChg(EWCGTeamValueType _teamValueType, long _chgValue);

	//--------------------------------------------------
    //当卡片回收完毕
    //--------------------------------------------------
    protected abstract void _onBackToCityDone(long _actorId);

	//--------------------------------------------------
    //当格子列表重置时
    //--------------------------------------------------
    protected abstract void _onGridReset();
    //--------------------------------------------------
    //当格子列表销毁时
    //--------------------------------------------------
    protected abstract void _onGridDiscard();
    //--------------------------------------------------
    //当格子列表初始化下半身
    //--------------------------------------------------
    protected abstract void _extInitDown();

	/// <summary>
	/// 创建
	/// </summary>
	public _ATWCGGUIWndBattleGrid(M _containerMono) : base(_containerMono)
	{
		this._m_lChildItemList = new List<I>();
    }
	protected override void _onShowWnd()
	{
    }
	protected override void _onHideWnd()
	{
	}
	//当放弃管理
	protected override void _onDiscard()
	{
        //销毁table
        this._onGridDiscard();
        // Incremented so any staggered animation or done callback still queued does nothing after
        // discard.
        this._m_iSerialize++;

        this._m_lChildItemList.Clear();

        // The group-change unsubscribe is skipped when the stage instance is null.
        if (null != _AWCGGStageBattle.instance)
        {
            _AWCGGStageBattle.instance.BattleMgr.onSelfGroupChg -= this._onSelfGroupChgChange;
        }

        if (null != this._m_btCurBattleTeam)
        {
            this._m_btCurBattleTeam.ResourceMgr.onResourceCountChg -= this._onResourceCountChange;
            this._m_btCurBattleTeam.CardMgr.onProductStateChg -= this._onProductStateChg;
            this._m_btCurBattleTeam.CardMgr.onProductDone -= this._onProductDone;
            this._m_btCurBattleTeam.ActorMgr.onSelectActorLogic -= this._onSelectActorLogic;
			this._m_btCurBattleTeam.TeamValueTypeChg -= this._onTeamValueTypeChg;

            this._m_btCurBattleTeam.onBackToCityDone -= this._onBackToCityDone;
        }

        this._m_btCurBattleTeam = null;

    }
    //当重置操作
    protected override void _onReset()
	{
        //reset table
        this._onGridReset();
        this._m_iSerialize++;

        this._m_lChildItemList.Clear();
    }
	//当初始化完毕
	protected override void _onWndInitDone()
	{
		if (null == wnd)
			return;

        //SLG Group更改 监控改变
        _AWCGGStageBattle.instance.BattleMgr.onSelfGroupChg += this._onSelfGroupChgChange;
        this._m_btCurBattleTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
        //监控经济改变
        if (null != this._m_btCurBattleTeam)
        {
            this._m_btCurBattleTeam.ResourceMgr.onResourceCountChg += this._onResourceCountChange;
            this._m_btCurBattleTeam.CardMgr.onProductStateChg += this._onProductStateChg;
            this._m_btCurBattleTeam.CardMgr.onProductDone += this._onProductDone;
            this._m_btCurBattleTeam.ActorMgr.onSelectActorLogic += this._onSelectActorLogic;
			this._m_btCurBattleTeam.TeamValueTypeChg += this._onTeamValueTypeChg;

            this._m_btCurBattleTeam.onBackToCityDone += this._onBackToCityDone;
        }

    }
	//--------------------------------------------------
    //视图元素接口
    //--------------------------------------------------
	//创建Item
	public new I addItemWnd()
	{
		// Declared with new, so it replaces the base method only for calls made through this type;
		// the child list stays in step with the base container only when callers use these
		// versions.
		I _item = base.addItemWnd();
		// A failed base creation adds nothing to the list.
		if (null == _item)
			return null;
		//加入到子节点
		this._m_lChildItemList.Add(_item);
		return _item;
	}
	//从视图里面删除Item
	public new void removeItemWnd(I _itemWnd)
	{
        base.removeItemWnd(_itemWnd);
        this._m_lChildItemList.Remove(_itemWnd);
	}
	//清楚所有Item
	public new void clearAll()
	{
        this._m_lChildItemList.Clear();
        base.clearAll();
    }
	//--------------------------------------------------
    //整体隐藏所有节点
    //--------------------------------------------------
	public void disappearAllItem(Action _doneAction)
	{
        // Bumped first, so tasks from an earlier appear or disappear are dropped while the new
        // tasks carry the new value.
        this._m_iSerialize++;

        // Any current selection and its stage operation end before items start leaving.
        this.deselectItem();

        I _tempItem = null;
        float _processTime = 0;
        float _totalProcessTime = this.wnd.disapearAniTime;
        for (int i = 0; i < this._m_lChildItemList.Count; i++)
        {
            _tempItem = this._m_lChildItemList[i];
            if (null == _tempItem)
                continue;

            // With a positive interval, each item's remove is delayed one interval more than the
            // previous one; with intervalTime 0.1, disapearAniTime 0.5 and three items, removes
            // run at 0, 0.1 and 0.2 and the done action at 0.8.
            if (this.wnd.intervalTime > 0)
            {
                // Copied into a loop-local because _tempItem is reused each pass; capturing it
                // directly would make every delayed task act on the last item.
                I _removeItem = _tempItem;
                ALMonoTaskMgr.instance.addMonoTask(
                    new WCGGUIWndBattleGridDisapearMonoTask(
                        this,
                        () => {
                            _removeItem.toRemove(null);
                        }
                    ),
                    _processTime
                );

                _totalProcessTime += this.wnd.intervalTime;
                _processTime += this.wnd.intervalTime;
            }
            else
            {
                // With no interval, all items start removing at once and the done action waits
                // only disapearAniTime.
                _tempItem.toRemove(null);
            }

        }

        if (null != _doneAction)
        {
            ALMonoTaskMgr.instance.addMonoTask(
                new WCGGUIWndBattleGridDisapearMonoTask(
                    this,
                    _doneAction
                ),
                _totalProcessTime
            );
        }
        // The mask object is scaled to zero right away, not after the animations.
        ALUGUICommon.setUIObjScale(base.wnd.maskGo, 0);
	}
	//--------------------------------------------------
    //整体显示所有节点
    //--------------------------------------------------
	public void appearAllItem(Action _doneAction)
	{
        this._m_iSerialize++;

        I _tempItem = null;
        float _processTime = 0;
        // Mirrors disappearAllItem with apearAniTime and toAppear, but leaves the selection alone
        // and scales the mask back to one.
        float _totalProcessTime = this.wnd.apearAniTime;
        for (int i = 0; i < this._m_lChildItemList.Count; i++)
        {
            _tempItem = this._m_lChildItemList[i];
            if (null == _tempItem)
                continue;

            if (this.wnd.intervalTime > 0)
            {
                I _appearItem = _tempItem;
                ALMonoTaskMgr.instance.addMonoTask(
                    new WCGGUIWndBattleGridDisapearMonoTask(
                        this,
                        () =>
                        {
                            _appearItem.toAppear();
                        }
                    ),
                    _processTime
                );

                _totalProcessTime += this.wnd.intervalTime;
                _processTime += this.wnd.intervalTime;
            }
            else
            {
                _tempItem.toAppear();
            }
            
        }
        if (null != _doneAction)
        {
            ALMonoTaskMgr.instance.addMonoTask(
                new WCGGUIWndBattleGridDisapearMonoTask(
                    this,
                    _doneAction
                ),
                _totalProcessTime
            );
        }
        ALUGUICommon.setUIObjScale(base.wnd.maskGo, 1);
    }
    /// <summary>
    /// Selecting raises the item through its animator and returns the item's own operation;
    /// deselecting lowers it again.
    /// </summary>
    protected override StageOperation _onSelectItem(I _item, bool _isDragSelect)
    {
        if (null == _item)
            return null;
        _item.setAnimSelectState(true);
        return _item.dealSelectOp();
    }
    protected override void _onDeselectItem(I _item)
    {
        if (null == _item)
            return;
        _item.setAnimSelectState(false);
    }

    public void refreshBattleUnitProgress()
    {
        I tempItem = null;
        for (int i=0; i<this._m_lChildItemList.Count; i++)
        {
            tempItem = this._m_lChildItemList[i];
            if (null == tempItem)
                continue;

            tempItem.refreshProgress();
        }
    }
    /// <summary>
    /// Pushes the auto-resurrect flag to every item's animator.
    /// </summary>
    public void onAutoResurrectChg(bool _isOpen)
    {
        I tempItem = null;
        for (int i = 0; i < this._m_lChildItemList.Count; i++)
        {
            tempItem = this._m_lChildItemList[i];
            if (null == tempItem)
                continue;

            tempItem.setAnimOpenAutoResurrectState(_isOpen);
        }
    }
    public void refreshBattleUnitCostEnough()
    {
        I tempItem = null;
        for (int i = 0; i < this._m_lChildItemList.Count; i++)
        {
            tempItem = this._m_lChildItemList[i];
            if (null == tempItem)
                continue;

            tempItem.refreshBattleUnitCostEnough();
        }
    }
    /// <summary>
    /// Unsubscribes every handler from the old team before binding the new SelfTeam, so the old
    /// team's events stop reaching the grid; a null new team leaves the grid unbound.
    /// </summary>
    private void _onSelfGroupChgChange()
    {
        if (null != this._m_btCurBattleTeam)
        {
            this._m_btCurBattleTeam.ResourceMgr.onResourceCountChg -= this._onResourceCountChange;
            this._m_btCurBattleTeam.CardMgr.onProductStateChg -= this._onProductStateChg;
            this._m_btCurBattleTeam.CardMgr.onProductDone -= this._onProductDone;
            this._m_btCurBattleTeam.ActorMgr.onSelectActorLogic -= this._onSelectActorLogic;
            this._m_btCurBattleTeam.TeamValueTypeChg -= this._onTeamValueTypeChg;
            this._m_btCurBattleTeam.onBackToCityDone -= this._onBackToCityDone;
        }
        
        this._m_btCurBattleTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;

        if (null != this._m_btCurBattleTeam)
        {
            this._m_btCurBattleTeam.ResourceMgr.onResourceCountChg += this._onResourceCountChange;
            this._m_btCurBattleTeam.CardMgr.onProductStateChg += this._onProductStateChg;
            this._m_btCurBattleTeam.CardMgr.onProductDone += this._onProductDone;
            this._m_btCurBattleTeam.ActorMgr.onSelectActorLogic += this._onSelectActorLogic;
            this._m_btCurBattleTeam.TeamValueTypeChg += this._onTeamValueTypeChg;
            this._m_btCurBattleTeam.onBackToCityDone += this._onBackToCityDone;
        }
    }
    protected void _onResourceCountChange(EWCGResouceType _type, EWCGResourceTipType _chgType, long _curValue, long _chgValue)
    {
        // The resource type and amounts are ignored; every item rechecks all its costs.
        this.refreshBattleUnitCostEnough();
    }

    //--------------------------------------------------
    //组件方法
    //--------------------------------------------------
    //批量移出
    public class WCGGUIWndBattleGridDisapearMonoTask : _IALBaseMonoTask
    {
        /// <summary>
        /// Task run by the mono task manager after a delay; it records the grid's serial at
        /// construction and later acts only if it still matches.
        /// </summary>
        private _ATWCGGUIWndBattleGrid<T, M, I> _m_wGrid;
        private long _m_iSerialize;
        private Action _m_dAction;
        public WCGGUIWndBattleGridDisapearMonoTask(_ATWCGGUIWndBattleGrid<T,M,I> _gridWnd, Action _delegate)
        {
            this._m_wGrid = _gridWnd;
            this._m_iSerialize = _gridWnd._m_iSerialize;
            this._m_dAction = _delegate;
        }
        public void deal()
        {
            // For example, a task built at serial 4 does nothing if the grid has since moved to 5.
            if (this._m_iSerialize != this._m_wGrid._m_iSerialize)
                return;

            if (null != this._m_dAction)
            {
                this._m_dAction();
            }
            // Dropped after running so a repeated deal call does nothing.
            this._m_dAction = null;
        }
    }
}
