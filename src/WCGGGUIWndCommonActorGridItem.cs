/*
 * Two classes drive one actor card cell in a grid UI. The info class wraps a card record and gives
 * it a sort order. It also loads the actor icon texture once and queues any callbacks that arrive
 * while the load is running. The grid item class binds a card record and an optional skin to its
 * window widgets: icon, quality frame, level text, population and resource costs, a new-card tag,
 * and either the card group or the chip-progress group. Its widget wrappers and cost item list are
 * built in _onWndInitDone and then used by setActorRef. Reset releases textures and drops the
 * card; discard also frees the wrappers and clears both button callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndCommonActorGridItemActorInfo : IComparable<WCGGGUIWndCommonActorGridItemActorInfo>
{
	private WCGCardInfo _m_dCardInfo;

	/// <summary>
	/// Set once a load has been requested, so repeated getTexture calls start only one load.
	/// </summary>
	private bool _m_bIsInited;
	/// <summary>
	/// Set when the load callback has arrived, or at once when there is no actor reference; from
	/// then on callers are answered immediately.
	/// </summary>
	private bool _m_bIsLoaded;
	private _ATALObjResObj<Texture> _m_atActorTexture;
	private _AALResObjContainer _m_rcResContainer;
	/// <summary>
	/// Callbacks queued while the load is in flight; _onIconLoaded calls them together and then
	/// clears them.
	/// </summary>
	private Action<Texture> _m_dLoadedDelegate;

	public WCGGGUIWndCommonActorGridItemActorInfo(WCGCardInfo _cardInfo, _AALResObjContainer _textureResContainer)
	{
		_m_dCardInfo = _cardInfo;
		_m_rcResContainer = _textureResContainer;
		_m_bIsInited = false;
		_m_bIsLoaded = false;
		_m_atActorTexture = null;
		_m_dLoadedDelegate = null;
	}

	public override string ToString ()
	{
		return string.Format ("recommend_condition: {0}, isCanUse: {1},  isUnlocked: {2}, level:  {3}, cardId: {4}", actorRef.recommend_condition, _m_dCardInfo.isCanUse, _m_dCardInfo.isUnlocked, _m_dCardInfo.cardLevel, _m_dCardInfo.cardId);
	}

	public WCGCardInfo CardInfo { get { return _m_dCardInfo; } }
	public WCGActorRefObj actorRef { get { return _m_dCardInfo.actorRef; } }
	public WCGActorLevel actorLvl { get { return _m_dCardInfo.actorLevel; } }

	/// <summary>
	/// Sorts by ascending recommend_condition. Usable cards come before unusable ones, unlocked
	/// before locked, and higher levels first, because those three compare other against this. Ties
	/// fall back to ascending cardId. Example: same condition, both usable and unlocked, levels 5
	/// and 3: for the level-5 card, 3.CompareTo(5) gives -1, so it sorts first.
	/// </summary>
	public int CompareTo(WCGGGUIWndCommonActorGridItemActorInfo other)
	{
		int iRst = actorRef.recommend_condition.CompareTo(other.actorRef.recommend_condition);
		if (iRst == 0)
		{
			iRst = other.CardInfo.isCanUse.CompareTo(_m_dCardInfo.isCanUse);
			if (iRst == 0)
			{
				iRst = other.CardInfo.isUnlocked.CompareTo(_m_dCardInfo.isUnlocked);
				if (iRst == 0)
				{
					iRst = other.CardInfo.cardLevel.CompareTo(_m_dCardInfo.cardLevel);
					if (iRst == 0)
					{
						iRst = _m_dCardInfo.cardId.CompareTo(other.CardInfo.cardId);
					}
				}
			}
		}
		return iRst;
	}

	/// <summary>
	/// Comparison for List.Sort that orders items by ascending actor reference id, ignoring card
	/// state.
	/// </summary>
	public static int sortByRefId(WCGGGUIWndCommonActorGridItemActorInfo a, WCGGGUIWndCommonActorGridItemActorInfo b)
	{
		return a.actorRef.id.CompareTo(b.actorRef.id);
	}

	/// <summary>
	/// Starts the icon load without a callback, so a later getTexture call is queued or answered at
	/// once.
	/// </summary>
	public void loadTexture()
	{
		getTexture(null);
	}

	/// <summary>
	/// Three states. On the first call the load is started. While loading, the callback is queued.
	/// After loading, the callback gets the texture, or null if none was loaded.
	/// </summary>
	public void getTexture(Action<Texture> _delegate)
	{
		if (!_m_bIsInited)
		{
			_m_bIsInited = true;
			
			// With no actor reference nothing is loaded; the item counts as loaded with no
			// texture, so later callers get null at once.
			if (actorRef == null)
			{
				_m_bIsLoaded = true;
				if (_delegate != null)
				{
					_delegate(null);
				}
				return;
			}

			// Queued before the request so the callback is in place even if the loader answers
			// during this call.
			if (_delegate != null)
			{
				_m_dLoadedDelegate += _delegate;
			}

			WCGGTextureResCore.instance.loadObj(actorRef.icon, _onIconLoaded);
		}
		else if (!_m_bIsLoaded)
		{
			if (_delegate != null)
			{
				_m_dLoadedDelegate += _delegate;
			}
		}
		else
		{
			if (_delegate != null)
			{
				if (_m_atActorTexture == null)
				{
					_delegate(null);
				}
				else
				{
					_delegate(_m_atActorTexture.obj);
				}
			}
		}
	}

	/// <summary>
	/// Frees the texture and clears both flags, so a later getTexture starts a new load. Because
	/// the container is dropped, that new load skips createObj.
	/// </summary>
	public void discard()
	{
		_m_rcResContainer = null;

		_m_bIsInited = false;
		_m_bIsLoaded = false;
		if (_m_atActorTexture != null)
		{
			_m_atActorTexture.discard();
		}
		_m_atActorTexture = null;
		_m_dLoadedDelegate = null;
	}

	/// <summary>
	/// A null result marks the item loaded but leaves the texture null, so later getTexture calls
	/// hand their callbacks null.
	/// </summary>
	protected void _onIconLoaded(_ATALObjResObj<Texture> _resObj)
	{
		_m_bIsLoaded = true;
		if (_resObj == null)
		{
			return;
		}
		_m_atActorTexture = _resObj;
		if (_m_atActorTexture != null && _m_rcResContainer != null)
		{
			// Creates the texture object inside the container given at construction; skipped once
			// discard has cleared the container.
			_m_atActorTexture.createObj(_m_rcResContainer);
		}
		if (_m_dLoadedDelegate != null)
		{
			_m_dLoadedDelegate(_m_atActorTexture.obj);
		}
		// Cleared so each queued callback runs only once.
		_m_dLoadedDelegate = null;
	}
}

public class WCGGGUIWndCommonActorGridItem : _AWCGGGUIBasicGridItemWnd<WCGGGUIMonoCommonActorItem>
{
	private WCGCardInfo _m_dCardInfo;		//基础卡牌数据
	private WCGSkinRefObj _m_dSkinRef;	//载入进来的皮肤信息
	
	/// <summary>
	/// Wraps wnd.imgArms; shows the skin icon when a skin is set, otherwise the actor icon.
	/// </summary>
	WCGGuiWndTexture _m_wtTexArmsWnd;
	protected WCGGuiWndSprite _m_wtIconQuality;	//卡牌品质，暂时只用于部分调用
	WCGGuiWndSprite _m_wtHomeLv;
	
	/// <summary>
	/// One wrapper for each non-null mono in wnd.costResList; _refreshResCost fills them by index.
	/// </summary>
	List<WCGGGUIWndCommonBattleResItem> resCostUIItemList;

	private Action<WCGGGUIWndCommonActorGridItem> _m_dClickDelegate;
	private Action<WCGGGUIWndCommonActorGridItem> _m_dLongPressDelegate;

	private WCGGGUICardCommonNewTag _m_wNewTag;
	/// <summary>
	/// Scratch field reused by the init and cost loops; it holds no lasting state.
	/// </summary>
	WCGGGUIWndCommonBattleResItem tempResUIItem;
	#region -- 构造 --
	public WCGGGUIWndCommonActorGridItem(WCGGGUIMonoCommonActorItem _wnd) : base(_wnd)
	{
		_m_dClickDelegate = null;
		_m_dLongPressDelegate = null;
	}
	#endregion
	#region -- 属性 --
	public WCGCardInfo CardInfo { get { return _m_dCardInfo; } }
	public WCGActorRefObj actorRef { get { return (_m_dCardInfo == null) ? null : _m_dCardInfo.actorRef; } }
	public int cardLevel { get { return _m_dCardInfo.cardLevel; } }
	public WCGActorLevel actorLvlRef { get { return (_m_dCardInfo == null) ? null : _m_dCardInfo.actorLevel; } }

	public Action<WCGGGUIWndCommonActorGridItem> clickDelegate
	{
		get { return _m_dClickDelegate; }
		set { _m_dClickDelegate = value; }
	}

	public Action<WCGGGUIWndCommonActorGridItem> LongPressDelegate
	{
		get { return _m_dLongPressDelegate; }
		set { _m_dLongPressDelegate = value; }
	}

	public long skinID
	{
		// 0 means no skin is set.
		get { return (_m_dSkinRef == null) ? 0 : _m_dSkinRef.id; }
	}
	#endregion

	#region -- 窗口基础实现 --
	protected override void _onShowWnd()
	{}

	protected override void _onHideWnd()
	{}

	/// <summary>
	/// Frees textures but keeps the wrappers so the item can be bound again; _onDiscard also frees
	/// the wrappers.
	/// </summary>
	protected override void _onReset()
	{
		if (_m_wtTexArmsWnd != null) { _m_wtTexArmsWnd.discardTexture(); }
		if (_m_wtHomeLv != null) { _m_wtHomeLv.discardTexture(); }
		if (_m_wtIconQuality != null) {_m_wtIconQuality.discardTexture();}
		_m_dCardInfo = null;
	}

	protected override void _onDiscard()
	{
		if (_m_wtTexArmsWnd != null) { _m_wtTexArmsWnd.discard(); }
		_m_wtTexArmsWnd = null;

		if (_m_wtHomeLv != null) { _m_wtHomeLv.discard(); }
		_m_wtHomeLv = null;
		
		if(_m_wtIconQuality!=null){_m_wtIconQuality.discard();}
		_m_wtIconQuality = null;

		_m_dCardInfo = null;

		_m_dClickDelegate = null;
		_m_dLongPressDelegate = null;
		
		if(_m_wNewTag!=null){_m_wNewTag.discard();}
		_m_wNewTag = null;
	}

	protected override void _onWndInitDone()
	{
		if(null == wnd)
		{
			return;
		}

		if (null != wnd.imgArms)
		{
			_m_wtTexArmsWnd = new WCGGuiWndTexture(wnd.imgArms);
		}

		if (null != wnd.imgHomeLv)
		{
			_m_wtHomeLv = new WCGGuiWndSprite(wnd.imgHomeLv);
		}
		
		if (null != wnd.imgQuality)
		{
			_m_wtIconQuality = new WCGGuiWndSprite(wnd.imgQuality);
		}

		// The select button sends a click to clickDelegate and a long press to LongPressDelegate.
		ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
		ALUGUICommon.combineBtnLongPress(wnd.btnSelect, _onLongPressSelectButton);

		ALUGUICommon.combineBtnClick(wnd.btnDetail, _onClickDetailButton);

		//下面的负责战斗消耗资源显示的mono物件初始化
		resCostUIItemList = new List<WCGGGUIWndCommonBattleResItem>();
		if (wnd.costResList != null)
		{
			WCGGGUIMonoCommonBattleResItem tempMono = null;
			for (int i = 0; i < wnd.costResList.Count; i++)
			{
				tempMono = wnd.costResList[i];
				// Null monos are skipped, so the wrapper list can be shorter than costResList.
				if(tempMono==null){continue;}				
				tempResUIItem = new WCGGGUIWndCommonBattleResItem(tempMono);
				resCostUIItemList.Add(tempResUIItem);
			}
		}
	}
	#endregion

	/// <summary>
	/// A null card resets the window instead of binding. With _isLevelDependWithQuality set, the
	/// displayed level comes from the quality table.
	/// </summary>
	public void setActorRef(WCGCardInfo _cardInfo, WCGSkinRefObj _skinRef, bool _isLevelDependWithQuality = false)
	{
		if (_cardInfo == null)
		{
			resetWnd();
			return;
		}
		_setActorRef(_cardInfo, _skinRef, _isLevelDependWithQuality);
	}

	/// <summary>
	/// Swaps only the icon; it does nothing when the same skin object is passed again or no card is
	/// bound. A null skin falls back to the actor icon.
	/// </summary>
	public void refreshTexture(WCGSkinRefObj _skinRef)
	{
		//皮肤刷新
		if (_m_dSkinRef == _skinRef || _m_dCardInfo == null) { return; }
		_m_dSkinRef = _skinRef;
		if (_m_wtTexArmsWnd != null)
		{
			_m_wtTexArmsWnd.setTexture(_m_dSkinRef == null ? _m_dCardInfo.actorRef.icon : _m_dSkinRef.texIcon);
		}
	}

	protected void _setActorRef(WCGCardInfo _cardInfo, WCGSkinRefObj _skinRef, bool _isLevelDependWithQuality = false)
	{
		if (_cardInfo == null)
		{
			resetWnd();
			return;
		}
		_m_dCardInfo = _cardInfo;
		_m_dSkinRef = _skinRef;
		if (_m_wtTexArmsWnd != null)
		{
			_m_wtTexArmsWnd.setTexture(_m_dSkinRef == null ? _m_dCardInfo.actorRef.icon : _m_dSkinRef.texIcon);
		}

		// The quality row is looked up by the actor's quality cast to long. Heroes and hero
		// buildings get icon_hero; other actors get icon.
		WCGActorQualityRefObj actorQualityRef = WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((long)_m_dCardInfo.actorRef.quality);
		if(actorQualityRef != null && _m_wtIconQuality != null)
		{
			if(_m_dCardInfo.actorRef.actor_type == EWCGActorType.HERO || _m_dCardInfo.actorRef.actor_unit_type == EWCGActorUnitType.HEROBUILDING)
			{
				_m_wtIconQuality.setTexture(actorQualityRef.icon_hero);
			}
			else
			{
				_m_wtIconQuality.setTexture(actorQualityRef.icon);
			}
		}

		// Base level is equitable_arena_lv when the flag is set and a quality row exists,
		// otherwise cardLevel; quality_lv_add is then added. Example: cardLevel 7 and
		// quality_lv_add 2 shows 9; with the flag and equitable_arena_lv 10 it shows 12.
		int _lvRef = (_isLevelDependWithQuality && actorQualityRef != null) ? actorQualityRef.equitable_arena_lv : _cardInfo.cardLevel;
		if (null != wnd.txtID)
		{
			ALUGUICommon.setLabelTxt(wnd.txtID, _m_dCardInfo.actorRef.id);
		}
		//资源消耗
		_refreshResCost(_m_dCardInfo.actorLevel.produce_cost);

		//等级
		ALUGUICommon.setLabelTxt(wnd.cardLevelText, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", _lvRef + (actorQualityRef == null ? 0 : actorQualityRef.quality_lv_add)));
		// The population badge is shown only for a positive cost.
		if (_m_dCardInfo.actorLevel.cost_population > 0)
		{
			ALUGUICommon.setGameObjEnable(wnd.humancost, true);
			ALUGUICommon.setLabelTxt(wnd.txtHumancost, _m_dCardInfo.actorLevel.cost_population);
		}
		else
		{
			ALUGUICommon.setGameObjEnable(wnd.humancost, false);		
		}
		_refreshHomeLv();
		_refreshCardNewTag(_m_dCardInfo);
		// Cards that cannot be obtained always show the card group. Obtainable cards show the
		// no-use mark when unusable, then either the card group if unlocked or the chip group with
		// progress if locked.
		if (!_m_dCardInfo.actorRef.can_get)
		{
			_showCardCanvansGroup(true);
			_showChipCanvansGroup(false);
		}
		else
		{
			ALUGUICommon.setUIObjScale(wnd.rectNoUseTimeCardMark, _m_dCardInfo.isCanUse ? 0 : 1);
			if (_m_dCardInfo.isUnlocked)
			{
				_showCardCanvansGroup(true);
				_showChipCanvansGroup(false);
			}
			else
			{
				_showCardCanvansGroup(false);
				_showChipCanvansGroup(true);

				ALUGUICommon.setLabelTxt(wnd.txtLeftUseTimes, _m_dCardInfo.canUseNum);
				// Multiplying by 1f forces float division. Example: 3 chips of 10 gives 0.3 on the
				// slider and the text "3/10".
				ALUGUICommon.setSliderScale(wnd.sldChipProgress, _m_dCardInfo.chipNum * 1f / _m_dCardInfo.chipCombineNum);
				ALUGUICommon.setLabelTxt(wnd.txtChipProgress, string.Format("{0}/{1}", _m_dCardInfo.chipNum, _m_dCardInfo.chipCombineNum));
				ALUGUICommon.setUIObjScale(wnd.rectCanCombineMark, _m_dCardInfo.isCanCombine ? 1 : 0);
			}
		}
	}

	/// <summary>
	/// Hides by scaling to 0 rather than deactivating the objects.
	/// </summary>
	private void _showCardCanvansGroup(bool _show)
	{
		if (wnd.cardCanvansGroupList != null)
		{
			float _scale = (_show ? 1 : 0);
			for (int i = 0; i < wnd.cardCanvansGroupList.Count; i++)
			{
				ALUGUICommon.setUIObjScale(wnd.cardCanvansGroupList[i], _scale);
			}
		}
	}

	private void _showChipCanvansGroup(bool _show)
	{
		if (wnd.chipCanvansGroupList != null)
		{
			float _scale = (_show ? 1 : 0);
			for (int i = 0; i < wnd.chipCanvansGroupList.Count; i++)
			{
				ALUGUICommon.setUIObjScale(wnd.chipCanvansGroupList[i], _scale);
			}
		}
	}

	/// <summary>
	/// recommend_condition 0 hides the home level object; any other value shows it with blood_icon.
	/// </summary>
	public void _refreshHomeLv()
	{
		if (_m_wtHomeLv != null && _m_dCardInfo != null && _m_dCardInfo.actorRef != null)
		{
			if (_m_dCardInfo.actorRef.recommend_condition == 0)
			{
				ALUGUICommon.setGameObjEnable(wnd.homeLvGo, false);
			}
			else
			{
				ALUGUICommon.setGameObjEnable(wnd.homeLvGo, true);
				_m_wtHomeLv.setTexture(_m_dCardInfo.actorRef.blood_icon);
			}
		}
	}
	/// <summary>
	/// Cost entry i goes to UI item i, and the loop stops at the shorter list. j counts the entries
	/// shown, and the second loop hides the items from j to the end. The amount passed is
	/// produce_cost divided by 100.
	/// </summary>
	private void _refreshResCost(List<WCGActorCost> _actorCostList)
	{
		WCGActorCost costInfo = null;
		int j = 0;
		for (int i = 0; i < _actorCostList.Count; i++)
		{
			if (i >= resCostUIItemList.Count)
			{
				break;
			}
			costInfo = _actorCostList[i];
			if(costInfo==null){continue;}
			tempResUIItem = resCostUIItemList[i];
			tempResUIItem.showWnd();
			tempResUIItem.setBattleResItem(costInfo.cost_resource_type,costInfo.produce_cost/100,string.Empty);
			j++;
		}
		
		//不足列表的窗口，需要隐藏
		for (int i = j; i < resCostUIItemList.Count; i++)
		{			
			tempResUIItem = resCostUIItemList[i];
			if(tempResUIItem==null){continue;}
			tempResUIItem.hideWnd();
		}
	}

	/// <summary>
	/// 刷新描述里的New标签
	/// </summary>
	/// <param name="_cardInfo"></param>
	private void _refreshCardNewTag(WCGCardInfo _cardInfo) 
	{
		if (_cardInfo == null) { return; }
		if (_cardInfo.isNewCardUnlock)
		{
			this._showCardNewTagSubPrefab(_cardInfo.cardId);
		}
		else
		{
			if (_m_wNewTag != null)
			{
				_m_wNewTag.hide();
			}
		}
	}

	/// <summary>
	/// 显示解锁卡牌悬浮窗
	/// </summary>
	private void _showCardNewTagSubPrefab(long _cardId)
	{
		// An existing tag is reused only for the same card id; for another card it is discarded
		// and loaded anew.
		if (_m_wNewTag == null)
		{
			this._loadCardNewTagSubPrefab(_cardId);
		}
		else
		{
			if (_m_wNewTag.cardId != _cardId)
			{
				_m_wNewTag.discard();

				this._loadCardNewTagSubPrefab(_cardId);
			}
			else
			{
				_m_wNewTag.show();
			}
		}
	}
	
	/// <summary>
	/// 载入解锁卡牌悬浮窗
	/// </summary>
	private void _loadCardNewTagSubPrefab(long _cardId)
	{
		// No tag is made unless a parent, asset path info, a non-empty asset path and a non-empty
		// object name are all set.
		if (wnd == null || wnd.newTagParent == null || wnd.new_mark_asset_path_info == null || string.IsNullOrEmpty(wnd.new_mark_asset_path_info.assetPath) || string.IsNullOrEmpty(wnd.new_mark_asset_path_info.wndObjName))
		{
			return;
		}
		_m_wNewTag = new WCGGGUICardCommonNewTag(wnd.new_mark_asset_path_info, wnd.newTagParent, _cardId);
		// The tag is shown only once its load completes.
		_m_wNewTag.load(delegate()
		{
			_m_wNewTag.show();
		});
	}
	/// <summary>
	/// 按键的响应 
	/// </summary>
	/// <param name="_go">_go.</param>
	private void _onClickSelectButton(GameObject _go)
	{
		if (_m_dClickDelegate != null)
		{
			_m_dClickDelegate(this);
		}
	}

	void _onLongPressSelectButton()
	{
		if (_m_dLongPressDelegate != null)
		{
			_m_dLongPressDelegate(this);
		}
	}

	/// <summary>
	/// The detail button uses the long-press callback, not the click callback.
	/// </summary>
	private void _onClickDetailButton(GameObject _go)
	{
		_onLongPressSelectButton();
	}

	/// <summary>
	/// Adds to the click callbacks and ignores null, whereas the clickDelegate setter replaces them
	/// all.
	/// </summary>
	public void RegClickDelegate(Action<WCGGGUIWndCommonActorGridItem> _action)
	{
		if (_action == null)
		{
			return;
		}
		if (_m_dClickDelegate == null)
		{
			_m_dClickDelegate = _action;
		}
		else
		{
			_m_dClickDelegate += _action;
		}
	}

	/// <summary>
	/// Removes one copy of the action; removing the last one leaves the callback null.
	/// </summary>
	public void UnRegClickDelegate(Action<WCGGGUIWndCommonActorGridItem> _action)
	{
		if (_action == null)
		{
			return;
		}
		if (_m_dClickDelegate != null)
		{
			_m_dClickDelegate -= _action;
		}
	}

	public void SetIsJoinLineup(bool _isJoinLineup)
	{
		if (null == wnd)
		{
			return;
		}
		// Scale 1 shows the in-lineup mark and 0 hides it.
		ALUGUICommon.setUIObjScale(wnd.joinLineupGo, _isJoinLineup ? 1 : 0);
	}

	public void setDisable(bool _isDisable)
	{
		if (null == wnd)
		{
			return;
		}
		ALUGUICommon.setGameObjEnable(wnd.disableGo, _isDisable);
	}
}
