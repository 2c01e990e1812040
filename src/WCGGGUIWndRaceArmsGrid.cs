/*
 * Shows one race's hero or unit cards in a scrolling grid for the team editor and tracks which of
 * them are in the lineup. setItemsList filters the race's cards through a predicate and the usable
 * check, wraps each kept card in an actor-info object that shares one resource container, sorts
 * them and hands the count to the base grid. The base grid then calls _createItemWnd for new item
 * views and _refreshItemwnd for each index. Lineup membership is kept in a separate list, changed
 * by joinLineupActor and LeaveLineupActor and matched by actorRef, and each change redraws every
 * item. Clicks and long presses leave through onSetActorSelect and the GUI queue, so the owner
 * decides what a selection does.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

using GarvaFen;

/// <summary>
/// 种族兵种编辑器,显示兵种列表wnd
/// </summary>
public class WCGGGUIWndRaceArmsGrid : _AWCGGGUIBasicGridSubWnd<WCGGGUIMonoCommonActorItem, WCGGGUIMonoRaceArmsGrid, WCGGGUIWndCommonActorGridItem> 
{
    /// <summary>
    /// 英雄或者兵种列表数据
    /// </summary>
    private List<WCGGGUIWndCommonActorGridItemActorInfo> _m_lActorInfoList;
    /// <summary>
    /// 卡牌资源
    /// </summary>
    private ALResObjListContainer _m_rcResContainer;
    /// <summary>
    /// 记录当前选择的种族ID
    /// </summary>
    private long _m_lSelectRaceId;
    /// <summary>
    /// 缓存队伍
    /// </summary>
    private List<WCGGGUIWndCommonActorGridItemActorInfo> tempActorInfoList;
    /// <summary>
    /// 记录已加入的卡牌信息
    /// </summary>
    private List<WCGGGUIWndCommonActorGridItemActorInfo> _m_lJoinLineupActorInfoList;
    /// <summary>
    /// 玩家选择卡牌，传入选择的卡牌需要记录该卡牌是否加入阵容中
    /// </summary>
    public Action<WCGCardInfo, bool> onSetActorSelect;
    /// <summary>
    /// 设置缓存队伍选择的卡牌
    /// </summary>
    public Action<WCGCardInfo> onSetCacheActorSelect;
    /// <summary>
    /// 是否隐藏不可使用的卡牌
    /// </summary>
    public bool _m_bIsDisableItem = false;

    /// <summary>
    /// 记录当前gridItem
    /// </summary>
    private List<WCGGGUIWndCommonActorGridItem> _m_lCurActorItemList;

    /// <summary>
    /// Only the resource container is built here; the lists are created in _onWndInitDone, so they
    /// are null until initialisation has finished.
    /// </summary>
    public WCGGGUIWndRaceArmsGrid(WCGGGUIMonoRaceArmsGrid _containerMono)
        : base(_containerMono)
    {
        _m_rcResContainer = new ALResObjListContainer();
    }
    /// <summary>
    /// Rank filter stored by setItemsList and read by _armsPredicate; 0 means every rank.
    /// </summary>
    private int _m_iRecommendCondition;

    public int RecommendCondition {
        get { 
            return _m_iRecommendCondition;
        }
    }
    
    /// <summary>
    /// Set by setItemsList to choose between _heroPredicate and _armsPredicate.
    /// </summary>
    private bool _m_bIsHero;
    
    public bool IsHero {
        get {
            return _m_bIsHero;
        }
    }

    /// <summary>
    /// 是否显示无法使用的卡牌
    /// </summary>
    private bool _m_bIsShowCanNotUseCard;
    
    #region Override

    /// <summary>
    /// 当需要生成对应wnd 客户端认知的item实例时候的回调
    /// 一般是初始化时候的回调 - 这时候还没绑定数据
    /// </summary>
    /// <param name="_itemMono"></param>
    /// <returns></returns>
    protected override WCGGGUIWndCommonActorGridItem _createItemWnd(WCGGGUIMonoCommonActorItem _itemMono)
    {
        // Every new item view is wired to the same click and long-press handlers, so all items
        // route through _onClickActor and _LongPressActor.
        WCGGGUIWndCommonActorGridItem retItem = new WCGGGUIWndCommonActorGridItem(_itemMono);
        retItem.clickDelegate += _onClickActor;
        retItem.LongPressDelegate += _LongPressActor;
        //记录本次刷新的gridItem
        _m_lCurActorItemList.Add(retItem);
        return retItem;
    }

    /// <summary>
    /// 当需要刷新某个Index数据时的回调
    /// </summary>
    /// <param name="_itemWnd"></param>
    /// <param name="_itemIdx"></param>
    protected override void _refreshItemwnd(WCGGGUIWndCommonActorGridItem _itemWnd, int _itemIdx)
    {
        // The grid can ask for an index past the data, for example when the list has shrunk; such
        // a slot is blanked with null card, null skin and false.
        if (_itemIdx >= _m_lActorInfoList.Count)
        {
            _itemWnd.setActorRef(null , null ,false);
            return;
        }
        WCGGGUIWndCommonActorGridItemActorInfo val = _m_lActorInfoList[_itemIdx];
        // The texture is loaded before setActorRef, so the item receives a card whose image has
        // already been requested from the shared container.
        val.loadTexture();
        _itemWnd.setActorRef(val.CardInfo, WCGSingleton<WCGCardSkinMgr>.instance.getSkinRefByActor(val.actorRef.id), _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.IsLevelDependWithQuality);
        //刷新是否已加入阵容状态
        if (_m_lJoinLineupActorInfoList.Contains(val))
        {
            // A joined item gets the joined marker and skips setDisable, so the disable flag from
            // setGridItemDisable only reaches items that are not in the lineup.
            _itemWnd.SetIsJoinLineup(true);
        }
        else
        {
            _itemWnd.SetIsJoinLineup(false);
            // 刷新是否禁止选中状态
            _itemWnd.setDisable(_m_bIsDisableItem);
        }

    }
	
	/// <summary>
	/// The screen rect of the item showing the card (matched by actor id, as onCardUpdate does), for
	/// tutorial notices; false with an empty rect when no item shows it.
	/// </summary>
	public bool getUIRectWithActorID(long _cardId, out Rect _rect)
	{
		// The item list holds only views created since it was last cleared, and the loop returns
		// the first item whose actor id matches.
		if (null != _m_lCurActorItemList)
		{
			for (int i = 0; i < _m_lCurActorItemList.Count; ++i)
			{
				WCGGGUIWndCommonActorGridItem item = _m_lCurActorItemList[i];
				if (null != item && null != item.actorRef && item.actorRef.id == _cardId)
				{
					return _structureRect(item, out _rect);
				}
			}
		}
		// The out parameter must be assigned on every path, so a miss returns an empty rect.
		_rect = new Rect();
		return false;
	}

	/// <summary>
	/// 卡片更新
	/// </summary>
	public void onCardUpdate(long _cardId)
	{
		// FindIndex gives -1 when the card is not in the current race list, and in that case
		// nothing is refreshed.
		int index = _m_lActorInfoList.FindIndex((WCGGGUIWndCommonActorGridItemActorInfo actor) => actor.actorRef.id == _cardId);
		if (index >= 0)
		{
			forceRefreshItem(index);
		}
	}

    /// <summary>
    /// 显示当前Wnd自定义逻辑
    /// </summary>
    protected override void _onShowWnd() { }

    /// <summary>
    /// 隐藏当前Wnd自定义逻辑
    /// </summary>
    protected override void _onHideWnd() { }

    /// <summary>
    /// 复位当前Wnd自定义成员
    /// </summary>
    protected override void _onReset() {
        // Clears the data and item records and puts the race id back to 0; the lists themselves
        // stay allocated for reuse.
        _clearAllActor();
        _m_lCurActorItemList.Clear();
        _m_lSelectRaceId = 0;
    }

    /// <summary>
    /// 释放当前Wnd自定义成员
    /// </summary>
    protected override void _onDiscard() {
        // After this, _m_lActorInfoList is null, so a later _clearAllActor stops after hiding the
        // mask tip and _refreshAllItem sets the count to 0.
        _clearAllActor();
        _m_lCurActorItemList.Clear();
        _m_lCurActorItemList = null;
        _m_lSelectRaceId = 0;
        _m_lActorInfoList = null;
        _m_lJoinLineupActorInfoList = null;
        tempActorInfoList = null;
        onSetActorSelect = null;
        onSetCacheActorSelect = null;
    }

    /// <summary>
    /// Wnd初始化完成当时回调
    /// </summary>
    protected override void _onWndInitDone() { 
        _m_lActorInfoList = new List<WCGGGUIWndCommonActorGridItemActorInfo>();
        _m_lJoinLineupActorInfoList = new List<WCGGGUIWndCommonActorGridItemActorInfo>();
        tempActorInfoList = new List<WCGGGUIWndCommonActorGridItemActorInfo>();
        onSetActorSelect = null;
        onSetCacheActorSelect = null;
        _m_lCurActorItemList = new List<WCGGGUIWndCommonActorGridItem>();
    }
    #endregion

    #region Filter Predicate

    /// <summary>
    /// Returns true to exclude the card: null cards, cards of another race, and any card that is
    /// not a HERO.
    /// </summary>
    private bool _heroPredicate(WCGCardInfo _cardInfo)
    {
        if (_cardInfo == null || _cardInfo.actorRef == null)
        {
            return true;
        }

        return _cardInfo.actorRef.raceId != _m_lSelectRaceId || _cardInfo.actorRef.actor_type != EWCGActorType.HERO;
    }

    private bool _armsPredicate(WCGCardInfo _cardInfo) {
        if (_cardInfo == null || _cardInfo.actorRef == null) {
            return true;
        }

        // Returns true to exclude: a unit card is kept only when it is of the selected race, not a
        // hero, and its recommend_condition equals the stored rank, unless the rank is 0 (all
        // ranks).
        return _cardInfo.actorRef.raceId != _m_lSelectRaceId || _cardInfo.actorRef.actor_type == EWCGActorType.HERO
        || (_m_iRecommendCondition != 0 && _cardInfo.actorRef.recommend_condition != _m_iRecommendCondition);
    }
    
	/// <summary>
	/// The loop does not stop at the first match, so every recorded item that shows this actor
	/// reloads its skin texture.
	/// </summary>
	public void refreshSkinInfo(WCGCardSkinInfo _cardSkinInfo)
	{
		if(null == _m_lCurActorItemList ||
			null == _cardSkinInfo)
		{
			return;
		}
		for(int i=0; i<_m_lCurActorItemList.Count; ++i)
		{
			WCGGGUIWndCommonActorGridItem item = _m_lCurActorItemList[i];
			if (null != item && null != item.actorRef
				&& item.actorRef.id == _cardSkinInfo.actorID)
			{					
				item.refreshTexture(WCGSingleton<WCGCardSkinMgr>.instance.getSkinRefByActor(_cardSkinInfo.actorID));
			}
		}
	}


    #endregion

    /// <summary>
    /// 通过种族ID过滤读取创建列表
    /// </summary>
    /// <param name="_raceId">选取的种族ID</param>
    /// <param name="_isHero">英雄or兵种</param>
    /// <param name="_armsLev">兵种品阶 0: 全部 1:白卡 2:石卡 3:蓝卡 4:金卡 5:紫卡 6：橙卡 (1.白卡 2.石卡 3.蓝卡 4.金卡 5.紫卡 6.橙卡 7.绿卡 )</param>
    /// <param name="_isShowCanNotUseCard">是否显示无法使用（等级满并且进化完毕）</param>
    public void setItemsList(long _raceId , bool _isHero ,int _armsLev, bool _isShowCanNotUseCard)
    {
        // The list is rebuilt only when the race id or the show-unusable flag differs from the
        // last call; the hero flag and rank are not part of this comparison.
        if (_m_lSelectRaceId == _raceId && _m_bIsShowCanNotUseCard == _isShowCanNotUseCard)
        {
            return;
        }
        // State is stored before the null-race check, so even after an error the next call with
        // the same arguments returns at the early exit.
        _m_lSelectRaceId = _raceId;
        _m_iRecommendCondition = _armsLev;
        _m_bIsHero = _isHero;
        _m_bIsShowCanNotUseCard = _isShowCanNotUseCard;
        //清空所有数据
        _clearAllActor();
        _m_lCurActorItemList.Clear();
        WCGRaceCardInfo raceInfo = WCGSingleton<WCGCardInfoMgr>.instance.getRaceCard(_raceId);

        if (raceInfo == null)
        {
            UnityEngine.Debug.LogError(string.Format("出错了,找不到raceI = {0}对应的WCGRaceCardInfo" , _raceId));
            return;
        }
        WCGCardInfo cardInfo = null;

        if (_m_bIsHero)
        {
            for (int i = 0; i < raceInfo.cardListCount; i++)
            {
                cardInfo = raceInfo.getCardInfoByIdx(i);

                if (cardInfo == null || _heroPredicate(cardInfo))
                {
                    continue;
                }

                // With the show flag false, a card whose isCanUse is false is dropped; with it
                // true, all cards that pass the predicate are kept.
                if (!_isShowCanNotUseCard && !cardInfo.isCanUse)
                {
                    continue;
                }

                _m_lActorInfoList.Add(new WCGGGUIWndCommonActorGridItemActorInfo(cardInfo, _m_rcResContainer));
            }
        }
        else
        {
            for (int i = 0; i < raceInfo.cardListCount; i++)
            {
                cardInfo = raceInfo.getCardInfoByIdx(i);

                if (cardInfo == null || _armsPredicate(cardInfo))
                {
                    continue;
                }

                if (!_isShowCanNotUseCard && !cardInfo.isCanUse)
                {
                    continue;
                }

                _m_lActorInfoList.Add(new WCGGGUIWndCommonActorGridItemActorInfo(cardInfo, _m_rcResContainer));
            }
        }
        // Sort uses the default comparer of the actor-info type, so the order depends on how that
        // type compares itself.
        _m_lActorInfoList.Sort();

        // The count is set before the scroll, and the scroll itself only runs on the next frame.
        _refreshAllItem();
        //list归到顶部
        scrollMoveToTop();
    }
    /// <summary>
    /// 将List滚动到最顶部
    /// </summary>
    public void scrollMoveToTop()
    {
        // moveToTop is queued as a task on the mono task manager and runs one frame later, not
        // during this call.
        GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(() =>
        {
            moveToTop();
        }));
    }
    /// <summary>
    /// 设置缓存队伍
    /// </summary>
    /// <param name="_raceTeamInfo"></param>
    public void setCacheTeam(LANRARIABattleTeamInfo _raceTeamInfo)
    {
        // A cached team for a different race than the one on show is ignored, because its cards
        // cannot be found in the current list.
        if (null == _raceTeamInfo || _raceTeamInfo.RaceId != _m_lSelectRaceId)
        {
            return;
        }

        tempActorInfoList = LANRARIABattleTeamSetting.getCacheTeam(_raceTeamInfo, _m_lActorInfoList);

        WCGGGUIWndCommonActorGridItemActorInfo info = null;
        for (int i = 0; i < tempActorInfoList.Count; i++)
        {
            info = tempActorInfoList[i];
            // Entries without an actorLvl are skipped, so only those with level data are reported
            // through onSetCacheActorSelect.
            if (info == null || info.actorLvl == null)
            {
                continue;
            }

            if (null != onSetCacheActorSelect)
            {
                onSetCacheActorSelect(info.CardInfo);
            }
        }
    }
    /// <summary>
    /// 已加入阵容(刷新)
    /// </summary>
    /// <param name="_cardInfo"></param>
    /// <returns></returns>
    public bool joinLineupActor(WCGCardInfo _cardInfo)
    {
        if (null == _m_lActorInfoList || _m_lActorInfoList.Count == 0 || _cardInfo == null)
        {
            return false;
        }

        WCGGGUIWndCommonActorGridItemActorInfo info = null;
        for (int i = 0; i < _m_lActorInfoList.Count; i++)
        {
            info = _m_lActorInfoList[i];
            if (info == null)
            {
                continue;
            }
            // Matches on actorRef, as leaving and checking do, because the CardInfo object can be
            // replaced after card data refreshes.
            if (info.actorRef == _cardInfo.actorRef)
            {
                // A card that is already joined returns false and does not redraw, so adding it
                // twice leaves a single entry.
                if (_m_lJoinLineupActorInfoList.Contains(info))
                {
                    // Returns true only when the card is in the current list and was not yet
                    // joined; a card of another race falls through and returns false.
                    return false;
                }

                _m_lJoinLineupActorInfoList.Add(info);
                _refreshAllItem();

                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 离开阵容(刷新)
    /// </summary>
    /// <param name="_cardInfo"></param>
    /// <returns></returns>
    public bool LeaveLineupActor(WCGCardInfo _cardInfo)
    {
        if (null == _m_lActorInfoList || _m_lActorInfoList.Count == 0 || _cardInfo == null || _cardInfo.actorRef == null)
        {
            return false;
        }

        WCGGGUIWndCommonActorGridItemActorInfo info = null;
        for (int i = 0; i < _m_lActorInfoList.Count; i++)
        {
            info = _m_lActorInfoList[i];
            if (info == null)
            {
                continue;
            }

			if (info.actorRef == _cardInfo.actorRef)//保持同一张卡牌刷新 卡师数据刷新后CardInfo会变
            {
                // Removing a card that was never joined returns false and redraws nothing.
                if (!_m_lJoinLineupActorInfoList.Contains(info))
                {
                    return false;
                }

                _m_lJoinLineupActorInfoList.Remove(info);
                _refreshAllItem();
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 验证是否已加入阵容
    /// </summary>
    /// <param name="_cardInfo"></param>
    /// <returns></returns>
    public bool isJoinLineup(WCGCardInfo _cardInfo)
    {
        if (null == _m_lActorInfoList || _m_lActorInfoList.Count == 0 || _cardInfo == null || _cardInfo.actorRef == null)
        {
            return false;
        }
        WCGGGUIWndCommonActorGridItemActorInfo info = null;
        for (int i = 0; i < _m_lActorInfoList.Count; i++)
        {
            info = _m_lActorInfoList[i];
            if (info == null)
            {
                continue;
            }
            // A card counts as joined only if it is both in the current race list and in the
            // joined list.
            if (info.actorRef == _cardInfo.actorRef && _m_lJoinLineupActorInfoList.Contains(info))	//保持同一张卡牌刷新 卡师数据刷新后CardInfo会变
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 刷新List数据
    /// </summary>
    protected void _refreshAllItem()
    {
        if (null == _m_lActorInfoList)
        {
            // The base grid's setItemCount drives the redraw, and a null list shows zero items.
            setItemCount(0);
        }
        else
        {
            setItemCount(_m_lActorInfoList.Count);
        }
    }
    /// <summary>
    /// 清空所有数据
    /// </summary>
    protected void _clearAllActor()
    {
        if (null != wnd)
        {
            // The mask tip is hidden even when the data list is already null.
            ALUGUICommon.setGameObjEnable(wnd.goMaskTip, false);
        }

        if (null == _m_lActorInfoList)
        {
            return;
        }

        // The container holds resources shared by all actor infos, so it is discarded once before
        // each info is discarded in turn.
        _m_rcResContainer.discard();

        WCGGGUIWndCommonActorGridItemActorInfo actorInfo = null;
        for (int i = 0; i < _m_lActorInfoList.Count; i++)
        {
            actorInfo = _m_lActorInfoList[i];
            if (actorInfo == null)
            {
                continue;
            }
            actorInfo.discard();
        }
        _m_lActorInfoList.Clear();
        // The joined-lineup list is not touched here; only the data and item records are cleared.
        _m_lCurActorItemList.Clear();
    }
    /// <summary>
    /// 点击Item
    /// </summary>
    /// <param name="_actorGridItem"></param>
    protected void _onClickActor(WCGGGUIWndCommonActorGridItem _actorGridItem)
    {
        if (_actorGridItem == null || _actorGridItem.actorRef == null)
        {
            return;
        }

        if (null != onSetActorSelect)
        {
            // The second argument is true when the card is not yet joined, so the handler is asked
            // to add it, and false asks it to remove it; this class does not change the lineup
            // itself.
            onSetActorSelect(_actorGridItem.CardInfo, !this.isJoinLineup(_actorGridItem.CardInfo));
        }
    }
    /// <summary>
    /// 长按item
    /// </summary>
    /// <param name="_actorGridItem"></param>
    protected void _LongPressActor(WCGGGUIWndCommonActorGridItem _actorGridItem)
    {
        if (null == _actorGridItem)
        {
            return;
        }

        // Unlike a click, a long press only needs a non-null item and passes its CardInfo to the
        // GUI queue manager as a new node.
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueCardInfoByWndTeamNode(_actorGridItem.CardInfo));
    }
    
    /// <summary>
    /// 设置禁用元素
    /// </summary>
    /// <param name="_isDisable"></param>
    public void setGridItemDisable(bool _isDisable) {
        // The flag is stored before the redraw so that _refreshItemwnd applies it to every
        // non-joined item, and the mask tip is shown exactly while items are disabled.
        _m_bIsDisableItem = _isDisable;
        _refreshAllItem();
        if (null != wnd) {
            ALUGUICommon.setGameObjEnable(wnd.goMaskTip, _isDisable);
        }
    }
}
