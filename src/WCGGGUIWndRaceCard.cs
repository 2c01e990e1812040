/*
 * A card atlas sub-window grouped into race tabs. Init builds one tab item per tab mono, with
 * clicks routed to _onClickRace, and one card grid per race card entry. Selecting a tab deselects
 * the old one and clears its new-card marks, then _onSelectRace refreshes the unlock count and
 * passes the race id to every grid. Card updates and tag changes go to one grid: for heroes, the
 * grid whose ActorType matches; for other actors, the grid whose RecommendCondition matches. The
 * unlock count decides whether the shop button or the count label shows, and it is passed to
 * WCGGGUIWndCardAtlas for the team config grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class WCGGGUIWndRaceCard : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoRaceCard>
{
	#region var
	/// <summary>
	/// 种族Tab列表
	/// </summary>
	private List<WCGGGUIWndCommonRaceTabItem>		_m_lRaceTabList;
    /// <summary>
    /// 卡片展示Grid列表
    /// </summary>
	private List<WCGGGUIWndCardAtlasGrid>			_m_lRaceCardGridList;
    /// <summary>
    /// 当前选择的种族
    /// </summary>
	private WCGGGUIWndCommonRaceTabItem				_m_wSelectRaceItem;
	
	/// <summary>
	/// 临时用的
	/// </summary>
	private WCGGGUIWndCommonRaceTabItem					tmpTabWndItem;
	/// <summary>
	/// Scratch fields reused by the loops in init, reset, discard and race selection. They hold no
	/// meaning between calls.
	/// </summary>
	private WCGGGUIWndCardAtlasGrid						tmpRaceCardGrid;
	
	#endregion
	#region constructors
	/// <summary>
	/// 构造函数
	/// </summary>
	/// <param name="_wnd">wnd.</param>
	public WCGGGUIWndRaceCard(WCGGGUIMonoRaceCard _wnd)
		: base(_wnd)
	{
		
	}
	#endregion
	#region properties
	/// <summary>
	/// 所选的种族
	/// </summary>
	/// <value>The select race.</value>
	public WCGGGUIWndCommonRaceTabItem selectRace
	{
		get {
			return _m_wSelectRaceItem;
		}
	}
	#endregion
	#region public method
	
	/// <summary>
	/// 刷新wnd
	/// </summary>
	public void refreshWnd()
	{
		// The lists exist only after _onWndInitDone, so before that a refresh does nothing.
		if (_m_lRaceTabList == null)
			return ;
		
		//默认为第一个Tab
		if (_m_wSelectRaceItem == null)
		{
			WCGGGUIWndCommonRaceTabItem showRaceTab = null;
			// Selects the first non-null tab whose GameObject is active. If no tab is active,
			// nothing is selected and the grids stay as they were.
			for (int i=0; i<_m_lRaceTabList.Count; ++i)
			{
				showRaceTab = _m_lRaceTabList[i];
				if (showRaceTab == null || !showRaceTab.go.activeSelf)
					continue;
				
				_onClickRace(showRaceTab);
				break;
			}
		}
		else
		{
			//默认选择上次记录的位置
			_onSelectRace(_m_wSelectRaceItem.wnd.raceId);
		}

		// Red tips are refreshed on every call, after selection, and only on active tabs.
		refreshRaceTabRedTip();
	}
	#endregion
	#region abstract method implement
	/// <summary>
	/// 显示时调用
	/// 由上函数showWnd()自动调用
	/// </summary>
	protected override void _onShowWnd()
	{
	}

	/// <summary>
	/// 隐藏时调用
	/// 由上函数hideWnd()自动调用
	/// </summary>
	protected override void _onHideWnd()
	{
		// Hiding clears the new-card unlock marks for the selected tab's race.
		if (_m_wSelectRaceItem != null && _m_wSelectRaceItem.raceCard != null)
		{
			_m_wSelectRaceItem.raceCard.resetNewCardUnlock();
		}
	}
	
	/// <summary>
	/// 重置
	/// 主要指其子控件的重置，目前好像没用到
	/// 由上函数resetWnd()自动调用
	/// </summary>
	protected override void _onReset()
	{
		//重置Tab页
		if (_m_lRaceTabList != null)
		{
			for (int i=0; i<_m_lRaceTabList.Count; ++i)
			{
				tmpTabWndItem = _m_lRaceTabList[i];
				if (tmpTabWndItem == null)
					continue;
				
				tmpTabWndItem.resetWnd();
			}
		}

		//重置卡片grid
		if (_m_lRaceCardGridList != null)
		{
			for (int i=0; i<_m_lRaceCardGridList.Count; ++i)
			{
				tmpRaceCardGrid = _m_lRaceCardGridList[i];
				if (tmpRaceCardGrid != null)
				{
					tmpRaceCardGrid.resetWnd();
				}
			}
		}
	}
	
	/// <summary>
	/// 销毁
	/// 主要指其子控件的销毁
	/// 由上函数discard()自动调用
	/// </summary>
	protected override void _onDiscard()
	{
		//销毁Tab
		if (_m_lRaceTabList != null)
		{
			for (int i=0; i<_m_lRaceTabList.Count; ++i)
			{
				tmpTabWndItem = _m_lRaceTabList[i];
				if (tmpTabWndItem == null)
					continue;
				
				tmpTabWndItem.discard();
			}
			// The lists are emptied but kept non-null, so later loops over them still run without
			// error.
			_m_lRaceTabList.Clear();
		}

		//销毁卡片grid
		if (_m_lRaceCardGridList != null)
		{
			for (int i=0; i<_m_lRaceCardGridList.Count; ++i)
			{
				tmpRaceCardGrid = _m_lRaceCardGridList[i];
				if (tmpRaceCardGrid != null)
				{
					tmpRaceCardGrid.discard();
				}
			}
			_m_lRaceCardGridList.Clear();
		}
	}

	/// <summary>
	/// Raises the wnd init done event.
	/// mono属性赋值完成时
    /// 由gui队列控制器建立或初始化时调用一次，标志着整个wnd建立完成
	/// </summary>
	protected override void _onWndInitDone()
	{
		if (null == wnd)
        {
			return;
        }

        // Both lists are created only here, and the public methods below index them directly.
        _m_lRaceTabList = new List<WCGGGUIWndCommonRaceTabItem>();
        _m_lRaceCardGridList = new List<WCGGGUIWndCardAtlasGrid>();

		//初始化种族Tab
		if(wnd.monoRaceTabList != null)
		{
			for (int i=0; i<wnd.monoRaceTabList.Count; ++i)
			{
				// Each tab wraps the mono at the same index. Its clickDelegate is set to
				// _onClickRace, so every tab click runs through the selection logic.
				tmpTabWndItem = new WCGGGUIWndCommonRaceTabItem(wnd.monoRaceTabList[i]);
				_m_lRaceTabList.Add(tmpTabWndItem);
				
				//注册点击委托
				tmpTabWndItem.clickDelegate+=_onClickRace;
			}
		}

		//初始化种族卡片Grid
		if (wnd.raceCardGridList != null)
		{
			WCGGUIRaceCardData RaceCardData = null;
			for (int i=0; i<wnd.raceCardGridList.Count; ++i)
			{
                RaceCardData = wnd.raceCardGridList[i];
				if (RaceCardData == null)
					continue;

				// Each grid keeps its actor type and recommend condition. These are the keys used
				// later to route card updates to it.
				tmpRaceCardGrid = new WCGGGUIWndCardAtlasGrid (RaceCardData.monoCardGrid, 
				                                               RaceCardData.actorType,
															   RaceCardData.recommend_condition);
				_m_lRaceCardGridList.Add(tmpRaceCardGrid);
			}
		}

		//注册跳转卡片商城
		GarvaFen.ALUGUICommon.combineBtnClick(wnd.gotoCardShopBtn, _clickGoToCardShopBtn);
	}

	/// <summary>
	/// 跳转到卡片商城界面
	/// </summary>
	/// <param name="_btn">_btn.</param>
	private void _clickGoToCardShopBtn(GameObject _btn)
	{
		// Opening depends on SHOP_RECHARGE being enterable. If it is, a reusable main node for
		// SHOP_SUMMON is queued.
		if (!WCGGStageMain.instance.judgeViewEnterEnable(EWCGUIViewType.SHOP_RECHARGE))
			return;

		WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.SHOP_SUMMON));
	}

	/// <summary>
	/// 显示解锁卡片数量
	/// </summary>
	private void _showUnlockCardNum()
	{
		if (_m_wSelectRaceItem == null)
			return;
		
		//根据所选的种族  显示解锁卡片数量 如（1/5）
		WCGRaceCardInfo raceInfo = WCGSingleton<WCGCardInfoMgr>.instance.getRaceCard(_m_wSelectRaceItem.wnd.raceId);
		// A race with no info counts as 0 unlocked out of 0.
		int unlockCardNum = (raceInfo != null) ? raceInfo.unlockCardCount : 0;
		int totalCardNum = (raceInfo != null) ? raceInfo.cardListCount : 0;
		
		//设置前往卡片商城按钮的隐藏显示状态
		GarvaFen.ALUGUICommon.setGameObjEnable(wnd.gotoCardShopBtn, 
		                                              (unlockCardNum == 0));
		
		//设置 解锁卡片显示（1/5）的隐藏显示状态
		GarvaFen.ALUGUICommon.setGameObjEnable(wnd.showUnlockNumTextList, 
		                                              (unlockCardNum > 0));

		// 技能配置的Grid列表
		WCGGGUIWndCardAtlas.instance.setTeamConfigBtnGrid(unlockCardNum);

		// Text is set only when at least one card is unlocked. For example, 1 of 5 fills
		// #*unlock_card_num with 1 and 5. At 0 the label objects are hidden and the shop button is
		// shown instead.
		if (unlockCardNum > 0) {
			GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtUnlockCardNum, 
			                                         WCGSingleton<WCGTextTranslate>.instance.getLanguage(
				                                         "#*unlock_card_num",
			                                             unlockCardNum, totalCardNum));
		}
	}

	public void onCardUpdate(WCGActorRefObj _refObj, WCGActorLevel _level, bool _hasNewTag)
	{
		if (_refObj == null)
			return;
		
		//找出相应的WCGGGUIWndCardAtlasGrid
		WCGGGUIWndCardAtlasGrid tmpRaceGrid = _m_lRaceCardGridList.Find(delegate(WCGGGUIWndCardAtlasGrid subWnd) {
			// Hero cards match on actor type; other cards match on recommend condition. List.Find
			// returns the first match or null.
			if (_refObj.actor_type == EWCGActorType.HERO)
			{
				return (subWnd.ActorType == _refObj.actor_type);
			}
			else
			{
				return (subWnd.RecommendCondition == _refObj.recommend_condition);
			}
		});
		
		if (tmpRaceGrid != null)
		{
			tmpRaceGrid.onCardUpdate(_refObj, _level, _hasNewTag);
		}
		
		// The count is refreshed even when no grid matched, because unlocking can change it for
		// the selected race.
		_showUnlockCardNum();
	}
	
	public void onCardNewUnlockTagChange(long _cardId)
    {
		// The id is resolved to an actor reference first. Unknown ids are ignored.
		WCGActorRefObj cardRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_cardId);
		if (cardRef == null)
			return;

		WCGGGUIWndCardAtlasGrid tmpRaceGrid = _m_lRaceCardGridList.Find(delegate(WCGGGUIWndCardAtlasGrid subWnd) {
			if (cardRef.actor_type == EWCGActorType.HERO)
			{
				return (subWnd.ActorType == cardRef.actor_type);
			}
			else
			{
				return (subWnd.RecommendCondition == cardRef.recommend_condition);
			}
		});
		
		if (tmpRaceGrid != null)
		{
			tmpRaceGrid.onCardNewUnlockTagChange(_cardId);
		}
	}

	/// <summary>
	/// 记录玩家的选择记录 默认显示为主界面回去之前的 界面状态
	/// </summary>
	/// <param name="_raceId">_race identifier.</param>
	public void setSelectRace(long _raceId)
	{
		WCGGGUIWndCommonRaceTabItem raceTabItem = null;
		// A linear search by RaceID. An unknown id leaves the selection unchanged, and an already
		// selected tab returns early inside _onClickRace.
		for (int i=0; i<_m_lRaceTabList.Count; ++i)
		{
			raceTabItem = _m_lRaceTabList[i];
			if (raceTabItem == null)
				continue;
			if (raceTabItem.RaceID == _raceId)
			{
				_onClickRace(raceTabItem);
				break;
			}
		}
	}
	
	/// <summary>
	/// 刷卡片记录和头像红点提示
	/// </summary>
	public void refreshRaceTabRedTip()
	{
		WCGGGUIWndCommonRaceTabItem showRaceTab = null;
		for (int i=0; i<_m_lRaceTabList.Count; ++i)
		{
			showRaceTab = _m_lRaceTabList[i];
			if (showRaceTab == null || !showRaceTab.go.activeSelf)
				continue;
			
			showRaceTab.showRedTip();
		}
	}

	/// <summary>
	/// 获得卡片的Rect 用于演出引导
	/// </summary>
	/// <param name="_rect">_rect.</param>
	public bool getUIRectWithActorID(long _cardId, out Rect _rect)
    {
		// Returns the rect from the grid holding this card. If there is no grid or no rect, the
		// default Rect and false are returned.
		WCGGGUIWndCardAtlasGrid raceArmsGrid = _getWCGGGUIWndRaceArmsGrid(_cardId);
		if (raceArmsGrid != null && raceArmsGrid.getUIRectWithActorID(_cardId, out _rect))
		{
			return true;
		}
		
		// The out parameter must be assigned on the failure path too.
		_rect = new Rect();
		return false;
	}
	
	private WCGGGUIWndCardAtlasGrid _getWCGGGUIWndRaceArmsGrid(long _cardId)
    {
		return _getWCGGGUIWndCardAtlasGrid( WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_cardId) );
	}
	
	private WCGGGUIWndCardAtlasGrid _getWCGGGUIWndCardAtlasGrid(WCGActorRefObj _refObj)
    {
		if (_refObj == null)
			return null;
		
		WCGGGUIWndCardAtlasGrid tmpRaceAtlasGrid = null;
		// This lookup uses the grid's isHero flag for heroes rather than comparing ActorType, and
		// it returns the first non-null match. Other actors match on RecommendCondition.
		if (_refObj.actor_type == EWCGActorType.HERO)
		{
			for (int i=0; i<_m_lRaceCardGridList.Count; ++i)
			{
				tmpRaceAtlasGrid = _m_lRaceCardGridList[i];
				if (tmpRaceAtlasGrid == null)
					continue;
				//获得英雄界面
				if (tmpRaceAtlasGrid.isHero)
					return tmpRaceAtlasGrid;
			}
		}
		else
		{
			for (int i=0; i<_m_lRaceCardGridList.Count; ++i)
			{
				tmpRaceAtlasGrid = _m_lRaceCardGridList[i];
				if (tmpRaceAtlasGrid == null)
					continue;
				if (tmpRaceAtlasGrid.RecommendCondition == _refObj.recommend_condition)
					return tmpRaceAtlasGrid;
			}
		}
		return null;
	}
	#endregion
	#region event handle
	/// <summary>
	/// Raises the click race event.
	/// 响应点击种族Tab
	/// </summary>
	/// <param name="_tabItem">_tab item.</param>
	protected void _onClickRace(WCGGGUIWndCommonRaceTabItem _tabItem)
	{
		// Clicking the selected tab again does nothing, so its grids are not refilled.
		if (_m_wSelectRaceItem == _tabItem)
			return;
		
		//重置上次的数据
		if (_m_wSelectRaceItem != null)
		{
			_m_wSelectRaceItem.setSelected(false);

			//重置 新卡片 标记
			if (_m_wSelectRaceItem.raceCard != null)
			{
				_m_wSelectRaceItem.raceCard.resetNewCardUnlock();
			}
		}
		
		// A null tab clears the selection and leaves the grids untouched.
		_m_wSelectRaceItem = _tabItem;
		
		if (_m_wSelectRaceItem != null)
		{
			_m_wSelectRaceItem.setSelected(true);
			_onSelectRace(_m_wSelectRaceItem.wnd.raceId);
		}
	}

	/// <summary>
	/// 响应种族Tab选择
	/// </summary>
	/// <param name="_raceId">_race identifier.</param>
	private void _onSelectRace(long _raceId)
	{
		//显示解锁卡片数量
		_showUnlockCardNum();
		
		//填充 相应种族卡片 数据
		for (int i=0; i<_m_lRaceCardGridList.Count; ++i)
		{
			// Every non-null grid receives the same race id.
			tmpRaceCardGrid = _m_lRaceCardGridList[i];
			if(tmpRaceCardGrid == null)
				continue;
			
			tmpRaceCardGrid.setItemsList(_raceId);
		}
	}
	#endregion
}
