// Stand-in for the game's game server: what the player owns and buys (main orders 4, 5, 19, 21):
// the card list, the shops (goods, stock and prices from the servers' tables; the stock refreshes
// each shopRefreshSec; a summon bought is opened at once, see GameSummonOps), the bag (selling and
// using items as the servers' item table says; the time the bag was last left, before which items
// are no longer new) and the recharge lists. Nothing is paid here:
// recharge goods (and shop goods that are server goods) are bought through the payment service,
// which the stand-in never reports as paid, so they are never given and no recharge order exists.
using System.Collections.Generic;
using Common;
using OBLANOR.p004_AtlasOp;
using OBLANOR.p005_ShopOp;
using OBLANOR.p019_BagItemOp;
using OBLANOR.p021_RechargeOp;
using ZALSALIO.p003_NormalOp;
using ZALSALIO.p004_AtlasOp;
using ZALSALIO.p005_ShopOp;
using ZALSALIO.p019_BagItemOp;
using ZALSALIO.p021_RechargeOp;

namespace WCG.Servers
{
    public class GameItemOps
    {
        // EWCGErrorType
        private const int ERR_NONE = 0;
        private const int ERR_CARD_GET_ONECARD_NOT_EXISTS = 621;
        private const int ERR_SHOP_GOODS_NOTEXISTS = 700;
        private const int ERR_SHOP_GOODS_NUM_NOT_ENOUGH = 701;
        private const int ERR_SHOP_GOODS_PRICE_NOT_ENOUGH = 702;
        // EWCGShopType
        private const int SHOP_COMM = 8;
        private const int GAIN_SOURCE_NONE = 0;
        // EWCGItemType
        private const int ITEM_SUMMON = 12;
        private const int ITEM_SERVER_GOODS = 14;
        // EWCGPlayerParam
        private const int PARAM_LAST_LEFT_BAG_TIME = 403;

        private World _m_wWorld;
        private GameSummonOps _m_soSummonOps;

        public GameItemOps(World _world, MessageTable<ClientSession> _table)
        {
            _m_wWorld = _world;
            _table.on<OBLANOR_004_001_ReqCardList>(_onCardList);
            _table.on<OBLANOR_004_005_ReqGetOneCardInfo>(_onGetOneCardInfo);
            _table.on<OBLANOR_005_001_ReqShopInfo>(_onShopInfo);
            _table.on<OBLANOR_005_002_ReqBuyGoods>(_onBuyGoods);
            _table.on<OBLANOR_005_003_ReqBuyServerGoods>(_onBuyServerGoods);
            _table.on<OBLANOR_005_004_ReqBuyCommGoods>(_onBuyCommGoods);
            _table.on<OBLANOR_019_001_ReqBagItemList>(_onBagItemList);
            _table.on<OBLANOR_019_002_ReqBagSellItem>(_onBagSellItem);
            _table.on<OBLANOR_019_003_ReqBagUseItem>(_onBagUseItem);
            _table.on<OBLANOR_019_006_ReqLastLeftBagTime>(_onLastLeftBagTime);
            _table.on<OBLANOR_021_001_ReqLimitedGoods>(_onLimitedGoods);
            _table.on<OBLANOR_021_002_ReqQueryUnRechargedOrder>(_onQueryUnRechargedOrder);
            _m_soSummonOps = new GameSummonOps(_world, _table, this);
        }

        #region cards
        private void _onCardList(ClientSession _s, OBLANOR_004_001_ReqCardList _msg)
        {
            ZALSALIO_004_001_RetCardList _ret = new ZALSALIO_004_001_RetCardList();
            _ret.getCards().AddRange(_s.account.cards.Values);
            _s.send(_ret);
        }

        private void _onGetOneCardInfo(ClientSession _s, OBLANOR_004_005_ReqGetOneCardInfo _msg)
        {
            ZALSALIO_PlayerCardInfo _card;
            ZALSALIO_004_005_RetGetOneCardInfo _ret = new ZALSALIO_004_005_RetGetOneCardInfo();
            if (_s.account.cards.TryGetValue(_msg.getCardId(), out _card))
            {
                ZALSALIO_004_002_OnCardInfoUpdate _update = new ZALSALIO_004_002_OnCardInfoUpdate();
                _update.setCard(_card);
                _s.send(_update);
                _ret.setErrCode(ERR_NONE);
            }
            else
            {
                _ret.setErrCode(ERR_CARD_GET_ONECARD_NOT_EXISTS);
            }
            _s.send(_ret);
        }
        #endregion

        #region shops
        private Account.ShopState _shopState(Account _a, int _shopType)
        {
            Account.ShopState _state;
            if (!_a.shops.TryGetValue(_shopType, out _state))
            {
                _state = new Account.ShopState();
                _a.shops[_shopType] = _state;
            }
            long _now = World.nowSec();
            if (_state.nextRefreshSec <= _now)
            {
                _state.buyTimes.Clear();
                long _period = System.Math.Max(1, _m_wWorld.data.shopRefreshSec);
                _state.nextRefreshSec = (_now / _period + 1) * _period;
            }
            return _state;
        }

        private ZALSALIO_PlayerGoodsInfo _makeGoodsInfo(int _shopType, ServerData.Goods _goods, Account.ShopState _state)
        {
            int _buyTimes;
            _state.buyTimes.TryGetValue(_goods.sId, out _buyTimes);
            ZALSALIO_PlayerGoodsInfo _info = new ZALSALIO_PlayerGoodsInfo();
            _info.setShopType(_shopType);
            _info.setSId(_goods.sId);
            _info.setTabId(_goods.tabId);
            _info.setBuyTimes(_buyTimes);
            _info.setAmount((int)_goods.count);
            _info.setGoodsId(_goods.goodsId);
            return _info;
        }

        private void _onShopInfo(ClientSession _s, OBLANOR_005_001_ReqShopInfo _msg)
        {
            Account.ShopState _state = _shopState(_s.account, _msg.getShopType());
            List<ZALSALIO_PlayerGoodsInfo> _list = new List<ZALSALIO_PlayerGoodsInfo>();
            List<ServerData.Goods> _goodsList;
            if (_m_wWorld.data.shops.TryGetValue(_msg.getShopType(), out _goodsList))
            {
                foreach (ServerData.Goods _goods in _goodsList)
                    _list.Add(_makeGoodsInfo(_msg.getShopType(), _goods, _state));
            }
            ZALSALIO_005_001_RetShopInfo _ret = new ZALSALIO_005_001_RetShopInfo();
            _ret.setShopType(_msg.getShopType());
            _ret.setRemainsec(_state.nextRefreshSec - World.nowSec());
            _ret.setFlashIcon(0);
            _ret.setGoodsList(_list);
            _s.send(_ret);
        }

        /// <summary>
        /// Buys _buyNum of the goods: within its stock left, at its price; the items are given (a
        /// summon is opened) and the goods' new stock sent. Server goods are bought only through
        /// the payment service.
        /// </summary>
        private int _buy(Account _a, int _shopType, ServerData.Goods _goods, int _buyNum)
        {
            if (null == _goods)
                return ERR_SHOP_GOODS_NOTEXISTS;
            ServerData.Uniform _uniform;
            _m_wWorld.data.uniforms.TryGetValue(_goods.uniformId, out _uniform);
            if (null != _uniform && ITEM_SERVER_GOODS == _uniform.type)
                return ERR_SHOP_GOODS_NOTEXISTS;
            Account.ShopState _state = _shopState(_a, _shopType);
            int _buyTimes;
            _state.buyTimes.TryGetValue(_goods.sId, out _buyTimes);
            if (_buyNum <= 0 || _buyTimes + _buyNum > _goods.amount)
                return ERR_SHOP_GOODS_NUM_NOT_ENOUGH;
            if (!_m_wWorld.pay(_a, _goods.priceCurrency, _goods.price * _buyNum))
                return ERR_SHOP_GOODS_PRICE_NOT_ENOUGH;

            _state.buyTimes[_goods.sId] = _buyTimes + _buyNum;
            if (null != _uniform && ITEM_SUMMON == _uniform.type)
            {
                for (long i = 0; i < _goods.count * _buyNum; i++)
                    _m_soSummonOps.openBox(_a, _uniform.subId);
            }
            else
            {
                ZALSALIO_003_052_OnGainItemList _gain = new ZALSALIO_003_052_OnGainItemList();
                _gain.setGetItemSource(GAIN_SOURCE_NONE);
                _m_wWorld.grant(_a, _goods.uniformId, _goods.count * _buyNum, _gain.getItemList());
                if (_gain.getItemList().Count > 0)
                    _a.send(_gain);
            }
            ZALSALIO_005_020_OnUpdateGoodsInfo _update = new ZALSALIO_005_020_OnUpdateGoodsInfo();
            _update.setGoods(_makeGoodsInfo(_shopType, _goods, _state));
            _a.send(_update);
            return ERR_NONE;
        }

        private void _onBuyGoods(ClientSession _s, OBLANOR_005_002_ReqBuyGoods _msg)
        {
            ZALSALIO_005_002_RetBuyGoods _ret = new ZALSALIO_005_002_RetBuyGoods();
            _ret.setErrorCode(_buy(_s.account, _msg.getShopType(), _m_wWorld.data.findGoods(_msg.getShopType(), _msg.getSId()), _msg.getBuyNum()));
            _s.send(_ret);
        }

        /// <summary>
        /// Server goods (recharge goods sold in a shop): within the stock left, the client is given
        /// the server goods' id and a reference for its payment; nothing is taken or given until a
        /// payment is reported, which the stand-in never does.
        /// </summary>
        private void _onBuyServerGoods(ClientSession _s, OBLANOR_005_003_ReqBuyServerGoods _msg)
        {
            ServerData.Goods _goods = _m_wWorld.data.findGoods(_msg.getShopType(), _msg.getSId());
            ServerData.Uniform _uniform = null;
            if (null != _goods)
                _m_wWorld.data.uniforms.TryGetValue(_goods.uniformId, out _uniform);
            ZALSALIO_005_003_RetBuyServerGoods _ret = new ZALSALIO_005_003_RetBuyServerGoods();
            _ret.setServerExInfo(string.Empty);
            if (null == _uniform || ITEM_SERVER_GOODS != _uniform.type)
            {
                _ret.setErrorCode(ERR_SHOP_GOODS_NOTEXISTS);
            }
            else
            {
                int _buyTimes;
                _shopState(_s.account, _msg.getShopType()).buyTimes.TryGetValue(_goods.sId, out _buyTimes);
                _ret.setErrorCode(_buyTimes < _goods.amount ? ERR_NONE : ERR_SHOP_GOODS_NUM_NOT_ENOUGH);
                _ret.setServerGoodsId(_uniform.subId);
                if (_buyTimes < _goods.amount)
                    _ret.setServerExInfo(_m_wWorld.newCode());
            }
            _s.send(_ret);
        }

        private void _onBuyCommGoods(ClientSession _s, OBLANOR_005_004_ReqBuyCommGoods _msg)
        {
            ServerData.Goods _goods = null;
            List<ServerData.Goods> _list;
            if (_m_wWorld.data.shops.TryGetValue(SHOP_COMM, out _list))
                _goods = _list.Find(_g => _g.goodsId == _msg.getGoodsId());
            ZALSALIO_005_004_RetBuyCommGoods _ret = new ZALSALIO_005_004_RetBuyCommGoods();
            _ret.setErrorCode(_buy(_s.account, SHOP_COMM, _goods, _msg.getBuyNum()));
            _ret.setSerial(_msg.getSerial());
            _ret.setGoodsId(_msg.getGoodsId());
            _ret.setBuyNum(_msg.getBuyNum());
            _s.send(_ret);
        }
        #endregion

        #region bag
        private void _onBagItemList(ClientSession _s, OBLANOR_019_001_ReqBagItemList _msg)
        {
            ZALSALIO_019_001_RetBagItemList _ret = new ZALSALIO_019_001_RetBagItemList();
            _ret.setBagItemInfoList(new List<ZALSALIO_BagItemInfo>(_s.account.bagItems.Values));
            _s.send(_ret);
        }

        /// <summary>
        /// Takes _count of the item out of the bag and tells the client; false when the bag holds
        /// fewer.
        /// </summary>
        public bool takeItem(Account _a, long _itemId, long _count)
        {
            ZALSALIO_BagItemInfo _item;
            if (_count <= 0 || !_a.bagItems.TryGetValue(_itemId, out _item) || _item.getItemCount() < _count)
                return false;
            _item.setItemCount(_item.getItemCount() - _count);
            if (_item.getItemCount() <= 0)
            {
                _a.bagItems.Remove(_itemId);
                ZALSALIO_019_005_RetRemoveBagItem _remove = new ZALSALIO_019_005_RetRemoveBagItem();
                _remove.setItemId(_itemId);
                _a.send(_remove);
            }
            else
            {
                ZALSALIO_019_004_RetUpdateBagItem _update = new ZALSALIO_019_004_RetUpdateBagItem();
                _update.setBagItemInfo(_item);
                _a.send(_update);
            }
            return true;
        }

        /// <summary>
        /// Only items the servers' item table gives a sale price can be sold.
        /// </summary>
        private void _onBagSellItem(ClientSession _s, OBLANOR_019_002_ReqBagSellItem _msg)
        {
            ServerData.ItemRow _row;
            if (_m_wWorld.data.itemTable.TryGetValue(_msg.getItemId(), out _row) && _row.sellPrice > 0
                && takeItem(_s.account, _msg.getItemId(), _msg.getItemCount()))
            {
                _m_wWorld.changeCurrency(_s.account, _row.sellCurrency, _row.sellPrice * _msg.getItemCount());
            }
            _s.send(new ZALSALIO_019_002_RetBagSellItem());
        }

        /// <summary>
        /// Only items the servers' item table gives contents, or options of which the player chose
        /// as many as the item lets choose (optionCount, each once), can be used: each one used
        /// gives them.
        /// </summary>
        private void _onBagUseItem(ClientSession _s, OBLANOR_019_003_ReqBagUseItem _msg)
        {
            ServerData.ItemRow _row;
            List<ZALSALIO_UniformItem> _given = new List<ZALSALIO_UniformItem>();
            List<int> _chosen = new List<int>();
            if (_m_wWorld.data.itemTable.TryGetValue(_msg.getItemId(), out _row))
            {
                _given.AddRange(_row.contents);
                foreach (int _idx in _msg.getSelectedIdx())
                {
                    if (_idx >= 0 && _idx < _row.options.Count && !_chosen.Contains(_idx))
                        _chosen.Add(_idx);
                }
                if (_chosen.Count > _row.optionCount)
                    _given.Clear();
                else
                    _chosen.ForEach(_idx => _given.Add(_row.options[_idx]));
            }
            if (_given.Count > 0 && takeItem(_s.account, _msg.getItemId(), _msg.getItemCount()))
            {
                ZALSALIO_003_053_OnGainBoxItemList _gain = new ZALSALIO_003_053_OnGainBoxItemList();
                _gain.setBoxId(_msg.getItemId());
                _gain.setGetItemSource(GAIN_SOURCE_NONE);
                for (long i = 0; i < _msg.getItemCount(); i++)
                {
                    foreach (ZALSALIO_UniformItem _item in _given)
                        _m_wWorld.grant(_s.account, _item.getUniformId(), _item.getCount(), _gain.getItemList());
                }
                _s.send(_gain);
            }
            _s.send(new ZALSALIO_019_003_RetBagUseItem());
        }

        /// <summary>
        /// The player left the bag: its param LAST_LEFT_BAG_TIME becomes now, so the items got
        /// before are no longer new.
        /// </summary>
        private void _onLastLeftBagTime(ClientSession _s, OBLANOR_019_006_ReqLastLeftBagTime _msg)
        {
            _m_wWorld.setParam(_s.account, PARAM_LAST_LEFT_BAG_TIME, World.nowSec());
        }
        #endregion

        private void _onLimitedGoods(ClientSession _s, OBLANOR_021_001_ReqLimitedGoods _msg)
        {
            ZALSALIO_021_001_RetLimitedGoods _ret = new ZALSALIO_021_001_RetLimitedGoods();
            _ret.setGoods(new List<ZALSALIO_RechargedLimitGood>());
            _s.send(_ret);
        }

        private void _onQueryUnRechargedOrder(ClientSession _s, OBLANOR_021_002_ReqQueryUnRechargedOrder _msg)
        {
            _s.send(new ZALSALIO_021_002_RetQueryUnRechargedOrder());
        }
    }
}
