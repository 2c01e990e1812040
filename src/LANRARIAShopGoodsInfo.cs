/*
 * Wraps one shop goods entry, built either from a server player-goods record or from a goods
 * config with a shop type and quantity. From that entry it resolves the uniform item config, the
 * type-specific configs (item, summon and draw card, chip flag, server goods), the quality, the
 * remaining buys and the current price. Both constructors go through _refreshData, which must run
 * again whenever the goods config, the buy count or the quantity changes, because the getters and
 * buy methods read the fields it sets. Display getters prefer the server-goods config, then the
 * goods config, then the uniform config, and buying is routed through LANRARIAShopProtocolMgr by
 * shop type.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 商品价格信息
/// </summary>
public class LANRARIAShopGoodsPriceInfo {
	public long					uniformId;
	public long					subId;
	public EWCGItemType			type;				// 对应统一物组件的类型
	public WCGGSpriteIndex		resIcon;			// 货币图标
	public int					num;

	public LANRARIAShopGoodsPriceInfo() {
	}
};

public class LANRARIAShopGoodsInfo : _IGoodsInfo {
	#region 成员变量
	private EWCGShopType						_m_eShopType;
	private long								_m_lSId;
	private int									_m_iTabId;
	/// <summary>
	/// Times already bought; it also serves as the starting tier index into the price list.
	/// </summary>
	private int									_m_iBuyTimeNum;
	private bool								_m_bIsSold;
	/// <summary>
	/// Remaining buys; 99999 stands in for a config buy_num of -1.
	/// </summary>
	private int									_m_iCanBuyNum;
	/// <summary>
	/// Quantity per purchase; when the config sets is_amount_relation, the price is multiplied by
	/// this value.
	/// </summary>
	private int									_m_iNeedBuyNum;

	private LANRARIAShopGoodsRefObj					_m_wGoodsRefObj;
	private WCGSOUniformRefObj					_m_wUniformRefObj;
	private WCGItemRefObj						_m_wItemRefObj;
	private WCGDrawCardRefObj					_m_wDrawCardRefObj;
	private WCGSummonRefObj						_m_wSummonRefObj;
	private WCGSOUniformRefObj					_m_wDrawCardFixedItemRefObj;
	/// <summary>
	/// Count of the fixed item that a summon's draw card grants.
	/// </summary>
	private int									_m_iDrawCardFixedItemNum;
	private WCGActorQualityRefObj				_m_wQualityRefObj;							// 物品品质


	// 新货币获取信息
	private LANRARIAShopGoodsPriceInfo				_m_wCurGoodsPriceInfo;			// 当前商品价格

	private ItemData							_m_idItemData;
	private bool								_m_bIsChip;


	// 服务器处理商品运营事件
	private LANRARIAServerGoodsRefObj				_m_sgrServerGoodsRef;
	#endregion

	#region 构造函数
	/// <summary>
	/// If the record is null, refreshData returns at once and every field keeps its default.
	/// </summary>
	public LANRARIAShopGoodsInfo(Common.ZALSALIO_PlayerGoodsInfo _goodsInfo) {
		refreshData(_goodsInfo);
	}

	// 通用商品
	public LANRARIAShopGoodsInfo(LANRARIAShopGoodsRefObj _goodsRefObj, EWCGShopType _shopType, int _needByNum) {
		_m_wGoodsRefObj = _goodsRefObj;
		// -1 marks goods that are built from config and have no server slot id.
		_m_lSId = -1;
		_m_eShopType = _shopType;
		_m_iNeedBuyNum = _needByNum;
		
		_refreshData();
	}
	#endregion

	#region 所属Getter
	public EWCGShopType shopType {
		get { return _m_eShopType; }
	}

	public long sId {
		get { return _m_lSId; }
	}

	public int tabId {
		get { return _m_iTabId; }
	}

	/// <summary>
	/// 已购买次数
	/// </summary>
	public int buyTimeNum {
		get { return _m_iBuyTimeNum; }
	}

	/// <summary>
	/// 是否已卖光
	/// </summary>
	public bool isSold {
		get { return _m_bIsSold; }
	}

	public int canBuyNum {
		get { return _m_iCanBuyNum; }
	}

	/// <summary>
	/// 商品数量
	/// </summary>
	public int needBuyNum {
		get { return _m_iNeedBuyNum; }
	}

	/// <summary>
	/// 商品配置信息
	/// </summary>
	public LANRARIAShopGoodsRefObj goodsRefObj {
		get { return _m_wGoodsRefObj; }
	}

	/// <summary>
	/// 统一物品配置信息
	/// </summary>
	public WCGSOUniformRefObj uniformRefObj {
		get { return _m_wUniformRefObj; }
	}

	/// <summary>
	/// 道具配置
	/// </summary>
	public WCGItemRefObj itemRefObj {
		get { return _m_wItemRefObj; }
	}

	/// <summary>
	/// 宝箱配置
	/// </summary>
	public WCGDrawCardRefObj drawCardRefObj {
		get { return _m_wDrawCardRefObj; }
	}

	/// <summary>
	/// 宝箱固定道具配置
	/// </summary>
	public WCGSOUniformRefObj drawCardFixedItemRefObj {
		get { return _m_wDrawCardFixedItemRefObj; }
	}

	public int drawCardFixedItemNum {
		get { return _m_iDrawCardFixedItemNum; }
	}

	/// <summary>
	/// 礼包配置
	/// </summary>
	public WCGSummonRefObj summonRefObj {
		get { return _m_wSummonRefObj; }
	}

	/// <summary>
	/// 品质配置
	/// </summary>
	public WCGActorQualityRefObj qualityRefObj {
		get { return _m_wQualityRefObj; }
	}

	// 统一商品价格配置
	public LANRARIAShopGoodsPriceInfo curGoodsPriceInfo {
		get { return _m_wCurGoodsPriceInfo; }
	}

	// 简单物品数据(已兼容宝箱掉落物)
	public ItemData itemData {
		get { return _m_idItemData; }
	}

	// 碎片
	public bool isChip {
		get { return _m_bIsChip; }
	}

	// 服务器处理商品
	public LANRARIAServerGoodsRefObj serverGoodsRef {
		get { return _m_sgrServerGoodsRef; }
	}
	#endregion

	#region _IGoodsInfo接口
	public void refreshData(Common.ZALSALIO_PlayerGoodsInfo _goodsInfo) {
		if (_goodsInfo == null) {
			return;
		}

		_m_eShopType	= (EWCGShopType)_goodsInfo.getShopType();
		_m_lSId			= _goodsInfo.getSId();
		_m_iTabId		= _goodsInfo.getTabId();
		_m_iBuyTimeNum	= _goodsInfo.getBuyTimes();
		_m_iNeedBuyNum	= _goodsInfo.getAmount();

		// The goods config is found by the record's goods id and then expanded by _refreshData.
		_m_wGoodsRefObj = WCGSingleton<WCGRefCoreMgr>.instance.shopGoodsMap.getRef(_goodsInfo.getGoodsId());

		_refreshData();
	}
	#endregion

	/// <summary>
	/// The lookups start from cleared refs, so refreshing with different goods keeps none of the
	/// old goods' type-specific refs.
	/// </summary>
	private void _refreshData() {
		_m_wItemRefObj = null;
		_m_wSummonRefObj = null;
		_m_wDrawCardRefObj = null;
		_m_wDrawCardFixedItemRefObj = null;
		_m_iDrawCardFixedItemNum = 0;
		_m_bIsChip = false;
		_m_sgrServerGoodsRef = null;
		if (_m_wGoodsRefObj != null) {
			_m_wUniformRefObj = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(_m_wGoodsRefObj.uniform_item_id);
			_m_idItemData = new ItemData(_m_wGoodsRefObj.uniform_item_id, _m_iNeedBuyNum);
		}

		// Only one type-specific branch runs, chosen by the uniform item type.
		if (_m_wUniformRefObj != null && _m_wUniformRefObj.type == EWCGItemType.BAG_ITEM) { // 道具
			_m_wItemRefObj = WCGSingleton<WCGRefCoreMgr>.instance.itemMap.getRef(_m_wUniformRefObj.sub_id);
		}
		else if (_m_wUniformRefObj != null && _m_wUniformRefObj.type == EWCGItemType.SUMMON) {	// 礼包
			_m_wSummonRefObj = WCGSingleton<WCGRefCoreMgr>.instance.summonInfoMap.getRef(_m_wUniformRefObj.sub_id);
			// The summon config's draw_card_id selects the draw card, and the draw card's
			// fixed_item gives the guaranteed item and its count.
			_m_wDrawCardRefObj = WCGSingleton<WCGRefCoreMgr>.instance.drawCardMap.getRef(_m_wSummonRefObj.draw_card_id);
			_m_wDrawCardFixedItemRefObj = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(_m_wDrawCardRefObj.fixed_item.id);
			_m_iDrawCardFixedItemNum = _m_wDrawCardRefObj.fixed_item.num;
		}
		else if (_m_wUniformRefObj != null && (_m_wUniformRefObj.type == EWCGItemType.CARD_CHIP || _m_wUniformRefObj.type == EWCGItemType.RUNE_CHIP)) {		// 宝石/符文碎片
			_m_bIsChip = true;
		}

		if (_m_wUniformRefObj != null) {
			// The quality config is looked up for every uniform type, while the server-goods
			// config is looked up only for SERVER_GOODS.
			_m_wQualityRefObj = WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((int)_m_wUniformRefObj.quality);
			// 服务器处理商品
			if (_m_wUniformRefObj.type == EWCGItemType.SERVER_GOODS) {
				_m_sgrServerGoodsRef = WCGSingleton<WCGRefCoreMgr>.instance.serverGoodsMap.getRef(_m_wUniformRefObj.sub_id);
			}
		}

		// A buy_num of -1 means unlimited. Otherwise, with buy_num 5 and 3 bought, 2 buys remain
		// and the goods is not sold out; with 5 bought, 0 remain and it is sold out.
		if (_m_wGoodsRefObj != null && _m_wGoodsRefObj.buy_num == -1) {
			_m_iCanBuyNum = 99999;
			_m_bIsSold = false;
		}
		else if (_m_wGoodsRefObj != null) {
			_m_iCanBuyNum = _m_wGoodsRefObj.buy_num - _m_iBuyTimeNum;
			_m_bIsSold = _m_iCanBuyNum <= 0;
		}
                
		// Caches the price of one more purchase at the current tier.
		_m_wCurGoodsPriceInfo = getGoodsPriceInfo();
	}

	// 显示的物品名字
	public string getName() {
		string sName = string.Empty;
		// Server goods take their text from the server-goods config; the others fall back from the
		// goods name to the uniform name, and the result is empty if neither is set.
		if (_m_sgrServerGoodsRef != null) {
			sName = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_sgrServerGoodsRef.goods_name);
		}
		else if (_m_wGoodsRefObj != null && !string.IsNullOrEmpty(_m_wGoodsRefObj.name)) {
			sName = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_wGoodsRefObj.name);
		}
		else if (_m_wUniformRefObj != null && !string.IsNullOrEmpty(_m_wUniformRefObj.name)) {
			sName = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_wUniformRefObj.name);
		}
		return sName;
	}

	// 显示物品描述
	public string getDesc() {
		string sDesc = string.Empty;
		if (_m_sgrServerGoodsRef != null) {
			sDesc = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_sgrServerGoodsRef.goods_desc);
		}
		else if (_m_wGoodsRefObj != null && !string.IsNullOrEmpty(_m_wGoodsRefObj.goods_des)) {
			sDesc = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_wGoodsRefObj.goods_des);
		}
		else if (_m_wUniformRefObj != null && !string.IsNullOrEmpty(_m_wUniformRefObj.des)) {
			// The uniform description comes from its own getDesc rather than from translating des
			// directly.
			sDesc = _m_wUniformRefObj.getDesc();
		}
		return sDesc;
	}

	public WCGGTextureIndex getTexIcon() {
		WCGGTextureIndex texIcon = null;
		if (_m_sgrServerGoodsRef != null) {
			// The server-goods icon is returned without the enable check that the other sources
			// get.
			texIcon = serverGoodsRef.icon;
		}
		else if (_m_wGoodsRefObj != null && _m_wGoodsRefObj.goods_texture != null && _m_wGoodsRefObj.goods_texture.enable()) {
			texIcon = _m_wGoodsRefObj.goods_texture;
		}
		else if (_m_wUniformRefObj != null && _m_wUniformRefObj.texIcon != null && _m_wUniformRefObj.texIcon.enable()) {
			texIcon = _m_wUniformRefObj.texIcon;
		}
		return texIcon;
	}

	public WCGGSpriteIndex getSpriteIcon() {
		WCGGSpriteIndex spriteIcon = null;
		// Server goods have no sprite icon, so this returns null for them.
		if (_m_sgrServerGoodsRef != null) {
		}
		else if (_m_wGoodsRefObj != null && _m_wGoodsRefObj.goods_icon != null && _m_wGoodsRefObj.goods_icon.enable()) {
			spriteIcon = _m_wGoodsRefObj.goods_icon;
		}
		else if (_m_wUniformRefObj != null && _m_wUniformRefObj.icon != null && _m_wUniformRefObj.icon.enable()) {
			spriteIcon = _m_wUniformRefObj.icon;
		}
		return spriteIcon;
	}

	public WCGGSpriteIndex getQualityIcon() {
		if (_m_sgrServerGoodsRef != null) {
			return serverGoodsRef.quality_icon;
		}

		// Goods that are not server goods rely on the uniform config being resolved.
		return _m_wUniformRefObj.getQualityIcon();
	}

	public string getShowNum() {
		if (_m_sgrServerGoodsRef != null) {
			return serverGoodsRef.goods_num.ToString();
		}

		// A positive show_amount overrides the purchase quantity for display.
		if (_m_wGoodsRefObj != null && _m_wGoodsRefObj.show_amount > 0) {
			return _m_wGoodsRefObj.show_amount.ToString();
		}

		return _m_iNeedBuyNum.ToString();
	}

	public bool isHero() {
		return _m_idItemData != null ? _m_idItemData.isHero() : false;
	}

	/// <summary>
	/// 剩余可购买数量
	/// </summary>
	/// <returns></returns>
	public int getCanbuyNum() {
		// Computed from the config on every call instead of the cached field, and negative values
		// clamp to 0; buy_num 5 with 7 bought gives 0.
		int canBuyNum = goodsRefObj.buy_num - buyTimeNum;
		if (canBuyNum < 0) {
			canBuyNum = 0;
		}
		return canBuyNum;
	}

	public string getShowPrice() {
		// 充值商品
		if (_m_sgrServerGoodsRef != null) {
			// Server goods show the recharge config's price when the recharge manager knows their
			// game goods id; otherwise the shop price list is used.
			LANRARIARechargeGoodsInfo rgiGoodsInfo = WCGSingleton<LANRARIARechargeShopMgr>.instance.getRechargeGoodsInfo(_m_sgrServerGoodsRef.game_goods_id);
			if (rgiGoodsInfo != null) {
				return rgiGoodsInfo.goodsInfoCfg.getShowPrice();
			}
		}

		LANRARIAShopGoodsPriceInfo goodsPrice = getGoodsPriceInfo();
		if (goodsPrice != null) {
			return goodsPrice.num.ToString();
		}
		// Empty when the goods has no price list.
		return string.Empty;
	}

	public void confirmBuy(Action _action) {
		if (_m_wUniformRefObj == null) {
			return;
		}

		_IShopProtoDeal shopDeal = WCGSingleton<LANRARIAShopProtocolMgr>.instance.getShopProtoDeal(_m_eShopType);
		if (shopDeal == null) {
			return;
		}

		// Server goods are gated by the recharge cooldown: nothing happens while it runs, and the
		// cooldown starts before the callback and the request.
		if (_m_wUniformRefObj.type == EWCGItemType.SERVER_GOODS) {
			if (WCGSingleton<LANRARIARechargeCDMgr>.instance.isStillRechargeCD()) {
				return;
			}
			WCGSingleton<LANRARIARechargeCDMgr>.instance.startRechargeCD();
			if (_action != null) {
				_action();
			}
			shopDeal.sendReqBuyServerGoods(_m_lSId);
		}
		else {
			// The callback runs before the resource check, so it fires even when no buy request is
			// sent.
			if (_action != null) {
				_action();
			}
			LANRARIAShopGoodsPriceInfo priceInfo = getGoodsPriceInfo();
			// A goods entry without a price list has no price info, and nothing is sent for it.
			if (priceInfo != null && WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)priceInfo.subId, priceInfo.num, true)) {
				// Each request buys a single unit of the slot identified by sId.
				shopDeal.sendReqBuyGoods(_m_lSId, 1);
			}
		}
	}

	/// <summary>
	/// Always sends through LANRARIACommShopMgr with the caller's serial and the goods config id,
	/// whatever the shop type.
	/// </summary>
	public void confirmBuyComm(long _serial, Action _action) {
		if (_m_wUniformRefObj == null) {
			return;
		}

		if (_action != null) {
			_action();
		}
		LANRARIAShopGoodsPriceInfo priceInfo = getGoodsPriceInfo();
		// Unlike confirmBuy, there is no null check on the price info here.
		if (WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)priceInfo.subId, priceInfo.num, true)) {
			LANRARIACommShopMgr.instance.sendReqBuyCommGoods(_serial, _m_wGoodsRefObj.id, 1);
		}
	}

	public EWCGQuality getQuality() {
		if (_m_sgrServerGoodsRef != null)
			return serverGoodsRef.quality;

		// Non-server goods take their quality from the uniform config.
		return _m_wUniformRefObj.quality;
	}

	/** 得到商品价格信息
	 * @_buyNum 购买数量，默认为1
	 * return 商品价格信息
	 * */
	public LANRARIAShopGoodsPriceInfo getGoodsPriceInfo(int _buyNum = 1) {
		// Requests for zero or fewer units are priced as one unit.
		if (_buyNum < 1) {
			_buyNum = 1;
		}
		LANRARIAShopGoodsPriceInfo priceInfo = null;

		if (_m_wGoodsRefObj == null || _m_wUniformRefObj == null) {
			return null;
		}

		List<LANRARIAGoodsPriceInfoObj> priceList = _m_wGoodsRefObj.price_list;
		if (priceList == null || priceList.Count == 0) {
			return null;
		}

		// This is the exclusive end tier: already bought plus units requested.
		int buyTimesFrom = _buyNum + _m_iBuyTimeNum;
		int priceAll = 0;

		// The currency fields come from the first tier, and only num is overwritten below.
		priceInfo = WCGSingleton<WCGPlayerResourceMgr>.instance.transfromUnifromInfo(priceList[0]);

		// Adds one tier per unit and uses the last tier once the list runs out. With tier prices
		// 10, 20 and 50, 1 already bought and 2 requested, the sum is 20 + 50 = 70.
		for (int i = _m_iBuyTimeNum; i < buyTimesFrom; i++) {
			if (i < priceList.Count) {
				priceAll += priceList[i].num;
			}
			else {
				priceAll += priceList[priceList.Count - 1].num;
			}
		}

		// With is_amount_relation set and a quantity of 5, the 70 above becomes 350.
		if (_m_wGoodsRefObj.is_amount_relation) {
			priceInfo.num = priceAll * _m_iNeedBuyNum;
		}
		else {
			priceInfo.num = priceAll;
		}

		return priceInfo;
	}
}
