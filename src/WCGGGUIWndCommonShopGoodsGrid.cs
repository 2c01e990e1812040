/*
 * Provides two generic bases for shop UI. A goods cell draws one goods info (item icon, name,
 * quality color, card-chip progress, purchase limit, price, state overlay and optional prefab) and
 * reports clicks. A container keeps a pool of such cells and fills them by index from a goods
 * list, creating cells when the list outgrows the pool and hiding the surplus. The container then
 * locks the cells beyond the count unlocked by player level, or by guild level for the guild shop.
 * Each setGoodsInfo resets the buy count to one, which recomputes the price. Clicks pass through
 * onClickGoodsDelegate to the container's virtual _onClickGoods.
 */
using GarvaFen;
using UnityEngine;
using System.Collections.Generic;

public class _ATWCGGGUIWndCommmonShopGoods<T> : _AWCCGGGUIBasicSubWnd<T>
	where T : WCGGGUIMonoCommonShopGoods
{
	protected LANRARIAShopGoodsInfo _m_wGoodsInfo;
	protected LANRARIAShopGoodsPriceInfo _m_wGoodsPriceInfo;
	/// <summary>
	/// Written only in the non-server price branch of _refreshGoodsPrice, so isEnough reflects the
	/// last price drawn there.
	/// </summary>
	private bool _m_bEnough = true;
	private int _m_iBuyNum = 1;
	/// <summary>
	/// Fixed at construction. When true, every accepted setGoodsInfo reloads the goods' own shop
	/// prefab.
	/// </summary>
	private bool _m_bIsUsePrefab = false;
	private WCGGGUIWndNewCommonItem _m_wItem = null;
	private WCGGGUIWndCommonPlayerResItem _m_wResPriceWnd = null;
	private WCGGGUIGoodsStateSubPrefab _m_wGoodsStateSubPrefab = null;
	private WCGGGUIWndSubPrefab _m_wGoodsPrefabWnd = null;
	private string _m_sLockMsg;
	/// <summary>
	/// Set by refreshGoodsUnlock together with _m_sLockMsg. When false, a click shows the lock
	/// message instead of calling the delegate.
	/// </summary>
	private bool _m_bIsUnlock = true;

	// 点击商品回调
	public System.Action<LANRARIAShopGoodsInfo> onClickGoodsDelegate;

	public _ATWCGGGUIWndCommmonShopGoods(T _wnd,bool _isUsePrefab)
		: base(_wnd)
	{
		_m_bIsUsePrefab = _isUsePrefab;
	}

	/**
		是否足够购买商品
	*/
	public bool isEnough
	{
		get
		{
			return _m_bEnough;
		}
	}

	public long sId
	{
		get
		{
			// Returns 0 while no goods is set. The container matches cells to updated goods by
			// this id.
			return _m_wGoodsInfo != null ? _m_wGoodsInfo.sId : 0;
		}
	}

	protected override void _onDiscard()
	{
		// Clears the delegate so the container's handler is no longer referenced by a discarded
		// cell.
		onClickGoodsDelegate = null;

		if (_m_wItem != null)
		{
			_m_wItem.discard();
		}
		_m_wItem = null;

		if (_m_wResPriceWnd != null)
		{
			_m_wResPriceWnd.discard();
		}
		_m_wResPriceWnd = null;

		if (_m_wGoodsStateSubPrefab != null)
		{
			_m_wGoodsStateSubPrefab.discard();
		}
		_m_wGoodsStateSubPrefab = null;

		if(_m_wGoodsPrefabWnd != null)
		{
			_m_wGoodsPrefabWnd.discard();
		}
		_m_wGoodsPrefabWnd = null;
	}

	protected override void _onHideWnd()
	{

	}

	protected override void _onReset()
	{
		if (_m_wItem != null)
		{
			_m_wItem.resetWnd();
		}

		if (_m_wResPriceWnd != null)
		{
			_m_wResPriceWnd.resetWnd();
		}
	}

	protected override void _onShowWnd()
	{
		if (_m_wItem != null)
		{
			_m_wItem.showWnd();
		}
	}

	protected override void _onWndInitDone()
	{
		if (null == wnd)
		{
			return;
		}

		ALUGUICommon.combineBtnClick(wnd.goodsBtn, _onClickGoods);
		ALUGUICommon.combineBtnClick(wnd.btnCardInfo, _onClickCardInfoButton);

		if (wnd.monoItem != null)
		{
			_m_wItem = new WCGGGUIWndNewCommonItem(wnd.monoItem);
		}

		if (wnd.monoResPrice != null)
		{
			_m_wResPriceWnd = new WCGGGUIWndCommonPlayerResItem(wnd.monoResPrice);
		}
	}
	
	/**
		设置购买数量
	*/
	public void setBuyNum(int _num)
	{
		_m_iBuyNum = _num;

		#region 重新查询需要花费的资源数量并显示

		// Requires _m_wGoodsInfo to be set; setGoodsInfo assigns it before calling this with 1.
		// The price info is looked up for the whole quantity.
		_m_wGoodsPriceInfo = _m_wGoodsInfo.getGoodsPriceInfo(_m_iBuyNum);
		_refreshGoodsPrice();

		#endregion
	}

	public virtual void setGoodsInfo(LANRARIAShopGoodsInfo _goodsInfo)
	{
		// Returns without change when the window or any reference object is missing, so the cell
		// keeps its previous goods.
		if (null == wnd || _goodsInfo == null || _goodsInfo.goodsRefObj == null || _goodsInfo.uniformRefObj == null)
		{
			return;
		}

		_m_wGoodsInfo = _goodsInfo;

		// The old prefab is discarded inside _loadGoodsPrefab, so repeated calls do not stack
		// prefabs.
		if (_m_bIsUsePrefab && _m_wGoodsInfo != null)
		{
			_loadGoodsPrefab();
		}

		if (_m_wItem != null)
		{
			_m_wItem.showWnd(_goodsInfo.isHero(), _goodsInfo.getName(), _goodsInfo.getShowNum(), _goodsInfo.getTexIcon(), _goodsInfo.getSpriteIcon(), _goodsInfo.getQualityIcon(), "#*XNum");
			_m_wItem.setUniformItemId(_goodsInfo.uniformRefObj.uniform_id);
		}

		ALUGUICommon.setLabelTxt(wnd.txtGoodsName, _goodsInfo.getName());
		_showQualityColor();
		// The card-info button and lock markers apply only to card-chip items. Other items have
		// both markers hidden below.
		ALUGUICommon.setGameObjEnable(wnd.btnCardInfo, _goodsInfo.uniformRefObj.type == EWCGItemType.CARD_CHIP);

		if (_goodsInfo.uniformRefObj.type == EWCGItemType.CARD_CHIP)
		{
			WCGCardInfo cardInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(_goodsInfo.uniformRefObj.sub_id);

			ALUGUICommon.setGameObjEnable(wnd.cardlockShow, cardInfo != null && !cardInfo.isUnlocked);
			ALUGUICommon.setGameObjEnable(wnd.cardUnlockShow, cardInfo != null && cardInfo.isUnlocked);

			if (cardInfo != null && cardInfo.CardState == EWCGCradItemState.FULL_LEVEL)
			{
				ALUGUICommon.setSliderScale(wnd.sldCardProgress, 1f);
				ALUGUICommon.setLabelTxt(wnd.txtCardProgress, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*card_up_max"));
			}
			else if (cardInfo != null)
			{
				// The factor 1f forces float division. Example: 12 chips of 30 needed gives a
				// slider of 0.4 and a label of 12/30, where integer division would give 0.
				ALUGUICommon.setSliderScale(wnd.sldCardProgress, cardInfo.chipNum * 1f / cardInfo.cardUpRef.chip_num);
				ALUGUICommon.setLabelTxt(wnd.txtCardProgress, string.Format("{0}/{1}", cardInfo.chipNum, cardInfo.cardUpRef.chip_num));
			}
		}
		else
		{
			ALUGUICommon.setGameObjEnable(wnd.cardUnlockShow, false);
			ALUGUICommon.setGameObjEnable(wnd.cardlockShow, false);
		}
		if (_goodsInfo.goodsRefObj.buy_num == -1)
		{
			// 不限数量
			ALUGUICommon.setGameObjDisable(wnd.canBuyNumText);
			ALUGUICommon.setGameObjEnable(wnd.SoldGo, false);
		}
		else
		{
			// The sold-out marker shows only when the remaining purchasable count is exactly zero.
			int canCanBuyNum = _goodsInfo.getCanbuyNum();
			ALUGUICommon.setLabelTxt(wnd.canBuyNumText, canCanBuyNum);

			ALUGUICommon.setGameObjEnable(wnd.SoldGo, canCanBuyNum == 0);
		}
		ALUGUICommon.setLabelTxt(wnd.detailsText, _goodsInfo.getDesc());
		// Resets the quantity to one, so a quantity chosen for earlier goods does not carry over
		// to the new goods.
		setBuyNum(1);
		_showGoodsStateSubPrefab(_goodsInfo.goodsRefObj.goods_state);
	}

	public void refreshGoodsPriceColor()
	{
		if (null == wnd || _m_wResPriceWnd == null || _m_wGoodsPriceInfo == null)
		{
			return;
		}

		// Only recolors the price text against the player's current resources. The price subId is
		// read as a currency, and the stored price is not recomputed.
		_m_wResPriceWnd.refreshTextColor(WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)_m_wGoodsPriceInfo.subId, _m_wGoodsPriceInfo.num));
	}

	/**
		显示商品品质颜色
	*/
	void _showQualityColor()
	{
		if (wnd == null || wnd.qualityColorControlList == null)
		{
			return;
		}

		if(_m_wGoodsInfo == null)
		{
			return;
		}
		// The goods quality is the key into the actor quality table. When no entry is found, the
		// current colors are left unchanged.
		WCGActorQualityRefObj refObj = WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((int)_m_wGoodsInfo.getQuality());

		if (refObj != null)
		{
			ALUGUICommon.setUIObjColor(wnd.qualityColorControlList, refObj.color);
		}
	}

	/**
		刷新商品解锁状态
	*/
	public void refreshGoodsUnlock(bool _isUnlock, int _unlockLevel)
	{
		_m_bIsUnlock = _isUnlock;

		if (_m_wGoodsInfo == null)
		{
			return;
		}

		// Guild shops use the guild-level unlock text and other shops use the function-unlock
		// text. Both are formatted with the level.
		if (_m_wGoodsInfo.shopType == EWCGShopType.GUILD)
		{
			_m_sLockMsg = string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guild_lv_unlock"), _unlockLevel);
		}
		else
		{
			_m_sLockMsg = string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unlock_fuc_ui_tip"), _unlockLevel);
		}

		// The lock message is built even without a view, so a later click can still show it.
		if (null == wnd)
		{
			return;
		}

		ALUGUICommon.setGameObjEnable(wnd.goLockGoods, !_isUnlock);
		ALUGUICommon.setLabelTxt(wnd.txtLockMsg, _m_sLockMsg);
	}

	/**
		滞灰布丁商品(动效)
	*/
	void _showGoodsStateSubPrefab(EWCGGoodsStateType _goodsState)
	{
		if(_m_wGoodsStateSubPrefab == null)
		{
			_loadGoodsStateSubPrefab(_goodsState);
		}
		else
		{
			// When the new state is NONE, the old overlay is discarded here and
			// _loadGoodsStateSubPrefab adds none, leaving the cell with no overlay.
			if (_m_wGoodsStateSubPrefab.goodsState != _goodsState)
			{
				_m_wGoodsStateSubPrefab.discard();
				_m_wGoodsStateSubPrefab = null;
				_loadGoodsStateSubPrefab(_goodsState);
			}
			else
			{
				_m_wGoodsStateSubPrefab.show();
			}
		}
	}

	/**
		加载滞灰布丁商品
	*/
	void _loadGoodsStateSubPrefab(EWCGGoodsStateType _goodsState)
	{
		// NONE means no overlay; any existing overlay is left as it is.
		if (wnd == null || _goodsState == EWCGGoodsStateType.NONE)
		{
			return;
		}

		WCGCommonAssetPathInfo info = wnd.getGoodsStateAssetPathInfo(_goodsState);

		if (info == null)
		{
			return;
		}

		_m_wGoodsStateSubPrefab = new WCGGGUIGoodsStateSubPrefab(info, wnd.parentGoodsState,_goodsState);
		// The overlay is shown from the load callback, once its asset has loaded.
		_m_wGoodsStateSubPrefab.load(
			delegate (){
				_m_wGoodsStateSubPrefab.show();
			}
		);
	}

	void _loadGoodsPrefab()
	{
		if (_m_wGoodsPrefabWnd != null)
		{
			_m_wGoodsPrefabWnd.discard();
			_m_wGoodsPrefabWnd = null;
		}

		if (wnd == null)
			return;

		// Loads a prefab only when the goods' shop_item_prefab entry is enabled. Otherwise the
		// cell keeps no prefab.
		if (_m_wGoodsInfo == null || !_m_wGoodsInfo.goodsRefObj.shop_item_prefab.enable)
			return;

		_m_wGoodsPrefabWnd = new WCGGGUIWndSubPrefab(_m_wGoodsInfo.goodsRefObj.shop_item_prefab, wnd.prefabParent);
		_m_wGoodsPrefabWnd.load(
			delegate ()
			{
				_m_wGoodsPrefabWnd.showWnd();
			}
		);
	}
	/**
		刷新商品的价格资源
	*/

	void _refreshGoodsPrice()
    {
		if (wnd == null || _m_wGoodsInfo == null)
		{
			return;
		}

		if (_m_wResPriceWnd == null || _m_wGoodsPriceInfo == null)
		{
			return;
		}

        // Goods with serverGoodsRef show a server-supplied price with no icon. This branch leaves
        // _m_bEnough and the free/cost groups untouched.
        if (_m_wGoodsInfo.serverGoodsRef != null)
        {
            _m_wResPriceWnd.setResItemIcon(null);
            _m_wResPriceWnd.setResItemNum( _m_wGoodsInfo.getShowPrice() );
        }
        else
		{
            _m_wResPriceWnd.showWnd();
			int showGoodsPrice = _m_wGoodsPriceInfo.num;
			// A price of zero or below counts as free. The number is not set, and the free group
			// is shown instead of the cost group.
			if (showGoodsPrice > 0)
			{
				_m_wResPriceWnd.setResItemNum(showGoodsPrice, false);
			}

			if (_m_wGoodsPriceInfo != null && _m_wGoodsPriceInfo.resIcon.enable())
			{
				_m_wResPriceWnd.setResItemIcon(_m_wGoodsPriceInfo.resIcon);
			}

			ALUGUICommon.setGameObjEnable(wnd.listGoShowForFree, showGoodsPrice <= 0);
			ALUGUICommon.setGameObjEnable(wnd.listGoShowForCost, showGoodsPrice > 0);
			// Taken from the resource manager for the price's currency and amount. It drives both
			// isEnough and the price text color.
			_m_bEnough = WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)_m_wGoodsPriceInfo.subId, showGoodsPrice);
			_m_wResPriceWnd.refreshTextColor(_m_bEnough);
		}
	}

	void _onClickGoods(GameObject _go)
	{
		// Locked cells show their unlock text and do not notify the container.
		if (!_m_bIsUnlock)
		{
			WCGGGUIWndCenterTips.instance.showTextInfo(_m_sLockMsg);
			return;
		}
		if (onClickGoodsDelegate != null)
		{
			onClickGoodsDelegate(_m_wGoodsInfo);
		}
    }

	/// <summary>
	/// 点击卡片信息按钮
	/// </summary>
	/// <param name="_go"></param>
	void _onClickCardInfoButton(GameObject _go)
	{
		// 商品信息为空
		if (_m_wGoodsInfo == null || _m_wGoodsInfo.uniformRefObj == null)
		{
			return;
		}

		// 商品类型不是卡片碎片
		if (_m_wGoodsInfo.uniformRefObj.type != EWCGItemType.CARD_CHIP)
		{
			return;
		}

		WCGCardInfo cardInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(_m_wGoodsInfo.uniformRefObj.sub_id);

		// 卡片信息为空
		if (cardInfo == null)
		{
			return;
		}

		// Card details open through the UI queue manager, which receives the card info and the
		// shop type.
		WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueCardInfoByShopGoods(cardInfo, _m_wGoodsInfo.shopType));
	}
}

// paragrade
public abstract class _ATWCGGGUIWndCommonShopGoodsGrid<T, M, I> : _AWCGGGUIBasicSubWndContainer<T, M, I>
	where T : WCGGGUIMonoCommonShopGoods
	where M : _TALUGUIMonoContainerWnd<T>
	where I : _ATWCGGGUIWndCommmonShopGoods<T>
{
	private EWCGShopType _m_eShopType;
	private List<I> _m_lShopGoodsItemList;
	/// <summary>
	/// A value of -1 means not yet applied. Every show resets it, so the next refreshShopGridInfo
	/// reapplies lock states.
	/// </summary>
	private int _m_iUnlockGridNum = -1;

	public _ATWCGGGUIWndCommonShopGoodsGrid(M _containerMono,EWCGShopType _shopType)
		:base(_containerMono)
	{
		_m_eShopType = _shopType;
	}

	protected override void _onShowWnd()
	{
		_m_iUnlockGridNum = -1;
	}

	protected override void _onHideWnd()
	{

	}

	protected override void _onReset()
	{

	}

	protected override void _onDiscard()
	{
		_m_lShopGoodsItemList = null;
	}

	protected override void _onWndInitDone()
	{
		_m_lShopGoodsItemList = new List<I>();
	}

	// 点击商品
	protected virtual void _onClickGoods(LANRARIAShopGoodsInfo _goodsInfo)
	{

	}

	/**
		获取商店格子的解锁数量
	*/
	int _getGridUnlockNum(int _level)
	{
		// Reads the grid table row for this shop type. It returns -1 when the shop has no row,
		// which refreshShopGridInfo treats as all unlocked, and 0 when no threshold is reached.
		LANRARIAShopGridRefObj gridRefObj = WCGSingleton<WCGRefCoreMgr>.instance.shopGridMap.getRef((int)_m_eShopType);

		if (gridRefObj == null)
		{
			return -1;
		}

		LANRARIAShopGridUnlockNum unlock = null;

		if (_m_eShopType == EWCGShopType.GUILD)
		{
			// Scans from the last entry and returns the first whose min_level is reached. Example:
			// entries (1,4), (10,6), (20,8) at level 15 give 6 grids.
			for (int i = (gridRefObj.unlock_guild_lv_grid.Count - 1); i > -1; i--)
			{
				unlock = gridRefObj.unlock_guild_lv_grid[i];

				if (unlock == null)
				{
					continue;
				}

				if (_level >= unlock.min_level)
				{
					return unlock.grid_num;
				}
			}
		}
		else
		{
			for (int i = (gridRefObj.unlock_player_lv_grid.Count - 1); i > -1; i--)
			{
				unlock = gridRefObj.unlock_player_lv_grid[i];

				if (unlock == null)
				{
					continue;
				}

				if (_level >= unlock.min_level)
				{
					return unlock.grid_num;
				}
			}
		}

		return 0;
	}

	/// <summary>
	/// Finds the level needed to unlock _num grids: the min_level of the first entry whose grid_num
	/// covers it. Example: with (1,4), (10,6), (20,8), _num 5 gives level 10. It returns 0 when no
	/// entry covers it.
	/// </summary>
	int _getGridUnlockLevel(int _num)
	{
		LANRARIAShopGridRefObj gridRefObj = WCGSingleton<WCGRefCoreMgr>.instance.shopGridMap.getRef((int)_m_eShopType);

		if (gridRefObj == null)
		{
			return 0;
		}

		LANRARIAShopGridUnlockNum unlock = null;

		if (_m_eShopType == EWCGShopType.GUILD)
		{
			for (int i = 0; i < gridRefObj.unlock_guild_lv_grid.Count; i++)
			{
				unlock = gridRefObj.unlock_guild_lv_grid[i];

				if (_num <= unlock.grid_num)
				{
					return unlock.min_level;
				}
			}
		}
		else
		{
			for (int i = 0; i < gridRefObj.unlock_player_lv_grid.Count; i++)
			{
				unlock = gridRefObj.unlock_player_lv_grid[i];

				if (unlock == null)
				{
					continue;
				}

				if (_num <= unlock.grid_num)
				{
					return unlock.min_level;
				}
			}
		}

		return 0;
	}

	/**
		刷新商品列表
	*/
	public void refreshGoodsList(List<LANRARIAShopGoodsInfo> _goodsList)
	{
		LANRARIAShopGoodsInfo goodsInfo = null;
		I wnd = null;
		int k = 0;

		for (int i = 0; i < _goodsList.Count; i++)
		{
			goodsInfo = _goodsList[i];

			// New cells are created only when the list is longer than the pool. Existing cells are
			// reused in order and shown again.
			if (i >= _m_lShopGoodsItemList.Count)
			{
				// 创建商品
				wnd = addItemWnd();
				wnd.onClickGoodsDelegate += _onClickGoods;

				if (wnd == null)
				{
					continue;
				}

				_m_lShopGoodsItemList.Add(wnd);
			}
			else
			{
				wnd = _m_lShopGoodsItemList[i];
				wnd.showWnd();
			}

			wnd.setGoodsInfo(goodsInfo);

			++k;
		}

		// Surplus cells are hidden rather than discarded, so a later longer list can reuse them.
		for (int i = k; i < _m_lShopGoodsItemList.Count; i++)
		{
			_m_lShopGoodsItemList[i].hideWnd();
		}

		refreshShopGridInfo();
	}

	public void onShopGoodsInfoUpdate(LANRARIAShopGoodsInfo _goodsInfo)
	{
		if (_goodsInfo == null)
		{
			return;
		}

		// Matches by sId. Only the first matching cell is updated, and updates for goods not on
		// display are ignored.
		I wnd = _m_lShopGoodsItemList.Find((I goods) =>{ return goods.sId == _goodsInfo.sId; });

		if (wnd != null)
		{
			wnd.setGoodsInfo(_goodsInfo);
		}
	}

	/**
		刷新商品价格
	*/
	public void refreshShopGoodsPrice()
	{
		I tran = null;

		for (int i = 0; i < _m_lShopGoodsItemList.Count; i++)
		{
			tran = _m_lShopGoodsItemList[i];

			if (tran == null)
			{
				continue;
			}

			tran.refreshGoodsPriceColor();
		}
	}

	/**
		刷新格子信息
	*/
	public void refreshShopGridInfo()
	{
		int unlockNum = 0;

		// The guild shop unlocks grids by guild level, and other shops by player level.
		if (_m_eShopType == EWCGShopType.GUILD)
		{
			unlockNum = _getGridUnlockNum(WCGSingleton<WCGGuildMgr>.instance.guild.level);
		}
		else
		{
			unlockNum = _getGridUnlockNum((int)WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL]);
		}

		// Skips the work when the count equals the cached value. Because _onShowWnd sets that
		// value to -1, a shop with no grid row is skipped here too.
		if (unlockNum == _m_iUnlockGridNum && _m_lShopGoodsItemList != null)
		{
			return;
		}

		I wnd = null;

		for (int i = 0; i < _m_lShopGoodsItemList.Count; i++)
		{
			wnd = _m_lShopGoodsItemList[i];

			if (wnd == null)
			{
				continue;
			}

			// An unlock count of -1 unlocks every cell. Otherwise indices below the count open,
			// and each other index shows the level for i + 1 grids. Example: count 6 opens indices
			// 0 to 5, and index 6 asks for the level for 7 grids.
			if (unlockNum == -1 || i < unlockNum)
			{
				wnd.refreshGoodsUnlock(true, 0);
			}
			else
			{
				wnd.refreshGoodsUnlock(false, _getGridUnlockLevel(i + 1));
			}
		}
	}
}
