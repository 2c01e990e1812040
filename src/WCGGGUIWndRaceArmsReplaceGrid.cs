using System;
using System.Collections.Generic;

using UnityEngine;
using GarvaFen;


/// <summary>
/// @class WCGGGUIWndRaceArmsReplaceGrid
/// @brief 种族士兵/英雄替换Grid窗口(泛型：Item界面，Grid界面，ItemWnd窗口)
/// </summary>
public class WCGGGUIWndRaceArmsReplaceGrid : _AWCGGGUIBasicGridSubWnd<
	WCGGGUIMonoCommonActorItem, WCGGGUIMonoRaceArmsReplaceGrid, WCGGGUIWndCommonActorGridItem>
{
	/// <summary>
	/// Filled by setItemsList and sorted there; null only after _onDiscard, which _clearAllActor
	/// and _refreshAllItem both tolerate.
	/// </summary>
	private List<WCGGGUIWndCommonActorGridItemActorInfo> _m_lActorInfoList;
	/// <summary>
	/// Shared by every actor info built in setItemsList, so one discard in _clearAllActor releases
	/// all their loaded resources together.
	/// </summary>
	private ALResObjListContainer _m_rcResContainer;

	///// @PART 窗口业务事件 /////
	/// <summary>
	/// @brief 竞技场士兵布阵-选择士兵/英雄
	/// </summary>
	public Action<WCGActorRefObj, int> onSetActorSelect;
	/// <summary>
	/// Filter state read by _heroPredicate and _armsPredicate; set only after the race lookup
	/// succeeds, so a failed lookup keeps the previous values.
	/// </summary>
	private long _m_lSelectRaceId = 0;
	private int _m_iRecommendCondition = 0;
	private bool _m_bIsHero = false;

	/// <summary>
	/// @brief ctor - 构造Selec窗口
	/// </summary>
	/// <param name="_containerMono"></param>
	public WCGGGUIWndRaceArmsReplaceGrid(WCGGGUIMonoRaceArmsReplaceGrid _containerMono)
		: base(_containerMono)
	{
		_m_rcResContainer = new ALResObjListContainer();
	}

	#region _AWCGGGUIBasicGridSubWnd

	/// <summary>
	/// @brief 创建面板
	/// </summary>
	/// <param name="_itemMono"></param>
	/// <returns></returns>
	protected override WCGGGUIWndCommonActorGridItem _createItemWnd(WCGGGUIMonoCommonActorItem _itemMono)
	{
		WCGGGUIWndCommonActorGridItem rcRet = new WCGGGUIWndCommonActorGridItem(_itemMono);
		rcRet.clickDelegate += _onClickActor;
		return rcRet;
	}

	/// <summary>
	/// @brief 刷新成员界面
	/// </summary>
	/// <param name="_itemWnd"></param>
	/// <param name="_itemIdx"></param>
	protected override void _refreshItemwnd(WCGGGUIWndCommonActorGridItem _itemWnd, int _itemIdx)
	{
		// Re-sorting on every item refresh keeps the index-to-actor mapping consistent with the
		// sort already done in setItemsList.
		_m_lActorInfoList.Sort();
		// The grid may hold more slots than actors; extra slots are cleared to an empty item
		// instead of indexing past the list.
		if (_itemIdx >= _m_lActorInfoList.Count)
		{
			_itemWnd.setActorRef(null,null, false);
			return;
		}

		//刷新数据
		WCGGGUIWndCommonActorGridItemActorInfo rcActorInfo = _m_lActorInfoList[_itemIdx];
		
		rcActorInfo.loadTexture();

		//获得皮肤INFO
		WCGSkinRefObj skinRefObj = null;
		// Without a battle manager, team or player the item is shown with a null skin, so the grid
		// still works outside a battle.
		if (_AWCGGStageBattle.instance.BattleMgr != null && _AWCGGStageBattle.instance.BattleMgr.SelfTeam != null && _AWCGGStageBattle.instance.BattleMgr.SelfTeam.Player != null)
		{
			skinRefObj = rcActorInfo.CardInfo.getSkinRef(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.Player.getActorSkinID(rcActorInfo.actorRef.id));
		}

		//刷新数据
		_itemWnd.setActorRef(rcActorInfo.CardInfo, skinRefObj, false);
	}
	#endregion

	#region Method: life cycle - onShow/onHide/do_evt/...
	/// <summary>
	/// @brief 窗口显示(激活)
	/// </summary>
	protected override void _onShowWnd()
	{
	}

	/// <summary>
	/// @brief 窗口隐藏(禁用)
	/// </summary>
	protected override void _onHideWnd()
	{
	}

	/// <summary>
	/// @brief 界面重设 - Reset & 内部状态机切换
	/// </summary>
	protected override void _onReset()
	{
		_clearAllActor();
	}


	/// <summary>
	/// @brief 丢弃界面
	/// </summary>
	protected override void _onDiscard()
	{
		_clearAllActor();
		_m_lActorInfoList = null;
	}

	/// <summary>
	/// @brief 窗口初始化完成
	/// </summary>
	protected override void _onWndInitDone()
	{
		_m_lActorInfoList = new List<WCGGGUIWndCommonActorGridItemActorInfo>();
		onSetActorSelect = null;
	}
	#endregion

	/// <summary>
	/// @brief 英雄过滤器（true则表明要过滤）
	/// </summary>
	/// <param name="_cardInfo"></param>
	/// <returns></returns>
	private bool _heroPredicate(WCGCardInfo _cardInfo)
	{
		// Returning true means skip, so cards with no actor reference never reach the grid.
		if (_cardInfo == null || _cardInfo.actorRef == null) { return true; }

		// A hero is listed only if it belongs to the selected race and GetProduce finds nothing
		// for its card id; that lookup is skipped when BattleMgr or SelfTeam is not set.
		return _cardInfo.actorRef.raceId != _m_lSelectRaceId ||
			   _cardInfo.actorRef.actor_type != EWCGActorType.HERO ||
			   (_AWCGGStageBattle.instance.BattleMgr != null && _AWCGGStageBattle.instance.BattleMgr.SelfTeam != null &&
			    _AWCGGStageBattle.instance.BattleMgr.SelfTeam.CardMgr.GetProduce(_cardInfo.cardId) != null);
	}

	/// <summary>
	/// @brief 军团士兵过滤器（true则表明要过滤）
	/// </summary>
	/// <param name="_cardInfo"></param>
	/// <returns></returns>
	private bool _armsPredicate(WCGCardInfo _cardInfo)
	{
		if (_cardInfo == null || _cardInfo.actorRef == null) { return true; }

		// Soldiers must also match the recommend condition and must not be heroes, unlike the hero
		// filter, which ignores the recommend condition.
		return _cardInfo.actorRef.raceId != _m_lSelectRaceId ||
			   _cardInfo.actorRef.recommend_condition != _m_iRecommendCondition ||
			   _cardInfo.actorRef.actor_type == EWCGActorType.HERO ||
			   (_AWCGGStageBattle.instance.BattleMgr != null && _AWCGGStageBattle.instance.BattleMgr.SelfTeam != null &&
			    _AWCGGStageBattle.instance.BattleMgr.SelfTeam.CardMgr.GetProduce(_cardInfo.cardId) != null);
	}

	#region Method: Operating - 业务操作
	/// <summary>
	/// @brief 设置ItemList
	/// 要通过RaceID来处理过滤
	/// </summary>
	/// <param name="_raceId">种族ID</param>
	/// <param name="_isHero">对英雄还是士兵处理</param>
	public void setItemsList(long _raceId, int _recommendCondition, bool _isHero)
	{
		//先清理
		_clearAllActor();
		
		//对军团获取cardlist
		WCGRaceCardInfo rcRaceledgerItem = WCGSingleton<WCGCardInfoMgr>.instance.getRaceCard(_raceId);
		
		// On an unknown race the list stays cleared but _refreshAllItem is not called, so the grid
		// keeps showing its previous item count.
		if (rcRaceledgerItem == null)
		{
			Debug.LogError(string.Format("出错了,找不到raceI = {0}对应的WCGRaceCardInfo", _raceId));
			return;
		}
		_m_lSelectRaceId = _raceId;
		_m_iRecommendCondition = _recommendCondition;
		_m_bIsHero = _isHero;

		WCGCardInfo rcCardInfo = null;

		//根据英雄还是士兵区分
		if (_m_bIsHero)
		{
			//开始处理过虑
			for (int i = 0; i < rcRaceledgerItem.cardListCount; i++)
			{
				//取出CardInfo
				rcCardInfo = rcRaceledgerItem.getCardInfoByIdx(i);
				if (rcCardInfo == null || _heroPredicate(rcCardInfo)) { continue; }

				_m_lActorInfoList.Add(new WCGGGUIWndCommonActorGridItemActorInfo(rcCardInfo, _m_rcResContainer));
			}
		}
		else
		{
			//开始处理过虑
			for (int i = 0; i < rcRaceledgerItem.cardListCount; i++)
			{
				//取出CardInfo
				rcCardInfo = rcRaceledgerItem.getCardInfoByIdx(i);
				if (rcCardInfo == null || _armsPredicate(rcCardInfo)) { continue; }

				_m_lActorInfoList.Add(new WCGGGUIWndCommonActorGridItemActorInfo(rcCardInfo, _m_rcResContainer));
			}
		}

		//排序
		_m_lActorInfoList.Sort();

		//刷新Item
		_refreshAllItem();
	}

	/// <summary>
	/// @brief 刷新界面全部Item
	/// </summary>
	protected void _refreshAllItem()
	{
		if (_m_lActorInfoList == null)
		{
			this.setItemCount(0);
		}
		else
		{
			this.setItemCount(_m_lActorInfoList.Count);
		}

		//开启提示信息
		ALUGUICommon.setGameObjEnable(wnd.goNoCardTip, (_m_lActorInfoList == null || _m_lActorInfoList.Count == 0));
	}

	/// <summary>
	/// @brief 清理所有actor
	/// </summary>
	protected void _clearAllActor()
	{
		// Before _onWndInitDone or after _onDiscard there is nothing to release, and the shared
		// container is left untouched.
		if (_m_lActorInfoList == null) { return; }

		//清理容器
		_m_rcResContainer.discard();

		//清理List
		WCGGGUIWndCommonActorGridItemActorInfo rcActorInfo = null;
		for(int i = 0; i < _m_lActorInfoList.Count; i++)
		{
			rcActorInfo = _m_lActorInfoList[i];
			if (rcActorInfo == null) { continue; }

			//清理
			rcActorInfo.discard();
		}
		// Cleared rather than replaced, because the same list instance is reused by the next
		// setItemsList.
		_m_lActorInfoList.Clear();
	}
	#endregion



	#region Method: Events - UI事件
	/// <summary>
	/// @brief 点击Actor响应...
	/// </summary>
	/// <param name="_actorGridItem"></param>
	protected void _onClickActor(WCGGGUIWndCommonActorGridItem _actorGridItem)
	{
		// onSetActorSelect is reset to null in _onWndInitDone, so an owner must assign it before
		// items are clicked.
		if (_actorGridItem == null) { return; }
		
        //发送消息，设置补充actor
		onSetActorSelect(_actorGridItem.actorRef, _actorGridItem.cardLevel);
	}
	#endregion

}
