// Stand-in for the game's game server: card upgrades (main order 4) and skins (main order 25).
// A card goes up a level for the chips and the price of its row for that level (servers.json's
// cardUps, as the client's card_up table); a skin is bought at its skinTable price, held for its
// days (or for ever) and put on its card, one skin to a card. Each change is told to the client
// before the answer (OnCardInfoUpdate, RetUpdateSkinInfo).
using System.Collections.Generic;
using Common;
using OBLANOR.p004_AtlasOp;
using OBLANOR.p025_SkinOp;
using ZALSALIO.p004_AtlasOp;
using ZALSALIO.p025_SkinOp;

namespace WCG.Servers
{
    public class GameCardOps
    {
        // EWCGErrorType
        private const int ERR_NONE = 0;
        private const int ERR_UNKNOWN = 4;
        private const int ERR_CARD_UP_CARD_NOT_EXISTS = 630;
        private const int ERR_CARD_UP_CARD_LOCKED = 631;
        private const int ERR_CARD_UP_FULL_LEVEL = 632;
        private const int ERR_CARD_UP_NOTENOUGH_CHIP = 633;
        private const int ERR_CARD_UP_REF_NOTEXISTS = 635;

        /// <summary>
        /// The remaining time of a skin held for ever, and of one whose time is over (the client's
        /// WCGCardSkinMgr.can_not_use_time).
        /// </summary>
        private const long SKIN_FOREVER = -1;
        private const long SKIN_OVER = -2;

        private World _m_wWorld;

        public GameCardOps(World _world, MessageTable<ClientSession> _table)
        {
            _m_wWorld = _world;
            _table.on<OBLANOR_004_006_ReqUpgradeCardLevel>(_onUpgradeCardLevel);
            _table.on<OBLANOR_025_001_ReqAllSkinInfoList>(_onAllSkinInfoList);
            _table.on<OBLANOR_025_002_ReqSetUsingSkin>(_onSetUsingSkin);
            _table.on<OBLANOR_025_003_ReqUpdateSkinInfo>(_onUpdateSkinInfo);
            _table.on<OBLANOR_025_004_ReqBuySkin>(_onBuySkin);
        }

        /// <summary>
        /// What a new account holds besides its unlocked cards: the chips of servers.json's
        /// newAccount cardChips and the skins of its skins.
        /// </summary>
        public static void seedAccount(ServerData _data, Account _a)
        {
            foreach (KeyValuePair<long, long> _chips in _data.cardChips)
            {
                ZALSALIO_PlayerCardInfo _card;
                if (!_a.cards.TryGetValue(_chips.Key, out _card))
                {
                    _card = new ZALSALIO_PlayerCardInfo();
                    _card.setCardId(_chips.Key);
                    _a.cards[_chips.Key] = _card;
                }
                _card.setChipNum((int)_chips.Value);
            }
            foreach (long _skinId in _data.skins)
            {
                ServerData.SkinRow _row;
                _data.skinTable.TryGetValue(_skinId, out _row);
                _giveSkin(_a, _skinId, null == _row ? 0 : _row.days);
            }
        }

        #region cards
        private void _onUpgradeCardLevel(ClientSession _s, OBLANOR_004_006_ReqUpgradeCardLevel _msg)
        {
            Account _a = _s.account;
            ZALSALIO_004_006_RetUpgradeCardLevel _ret = new ZALSALIO_004_006_RetUpgradeCardLevel();
            _ret.setCardId(_msg.getCardId());
            _ret.setErrCode(_upgrade(_a, _msg.getCardId()));
            _s.send(_ret);
        }

        /// <summary>
        /// From level L the card needs the row of L (its chips and price) and a row of L + 1; the
        /// row of the top level has chipNum -1.
        /// </summary>
        private int _upgrade(Account _a, long _cardId)
        {
            ZALSALIO_PlayerCardInfo _card;
            if (!_a.cards.TryGetValue(_cardId, out _card))
                return ERR_CARD_UP_CARD_NOT_EXISTS;
            if (!_card.getIsUnLocked())
                return ERR_CARD_UP_CARD_LOCKED;
            Dictionary<int, ServerData.CardUpRow> _levels;
            if (!_m_wWorld.data.cardUps.TryGetValue(_cardId, out _levels))
                return ERR_CARD_UP_REF_NOTEXISTS;
            ServerData.CardUpRow _row;
            if (!_levels.TryGetValue(_card.getLevel(), out _row) || _row.chipNum < 0 || !_levels.ContainsKey(_card.getLevel() + 1))
                return ERR_CARD_UP_FULL_LEVEL;
            if (_card.getChipNum() < _row.chipNum)
                return ERR_CARD_UP_NOTENOUGH_CHIP;
            if (!_payAll(_a, _row.costs))
                return ERR_UNKNOWN;

            _card.setChipNum((int)(_card.getChipNum() - _row.chipNum));
            _card.setLevel(_card.getLevel() + 1);
            ZALSALIO_004_002_OnCardInfoUpdate _update = new ZALSALIO_004_002_OnCardInfoUpdate();
            _update.setCard(_card);
            _a.send(_update);
            GameTaskOps.count(_m_wWorld, _a, GameTaskOps.COUNT_CARD_UP);
            return ERR_NONE;
        }

        /// <summary>
        /// Takes a price of currencies (uniform items of the currency type) when the account holds
        /// all of it; false, nothing taken, otherwise.
        /// </summary>
        private bool _payAll(Account _a, List<ZALSALIO_UniformItem> _price)
        {
            Dictionary<int, long> _sums = new Dictionary<int, long>();
            foreach (ZALSALIO_UniformItem _item in _price)
            {
                ServerData.Uniform _uniform;
                if (!_m_wWorld.data.uniforms.TryGetValue(_item.getUniformId(), out _uniform) || World.ITEM_CURRENCY != _uniform.type)
                    return false;
                long _sum;
                _sums.TryGetValue((int)_uniform.subId, out _sum);
                _sums[(int)_uniform.subId] = _sum + _item.getCount();
            }
            foreach (KeyValuePair<int, long> _sum in _sums)
            {
                if (_a.getCurrency(_sum.Key) < _sum.Value)
                    return false;
            }
            foreach (KeyValuePair<int, long> _sum in _sums)
                _m_wWorld.pay(_a, _sum.Key, _sum.Value);
            return true;
        }
        #endregion

        #region skins
        private static ZALSALIO_Skininfo _findSkin(Account _a, long _skinId)
        {
            return _a.skins.Find(_skin => _skin.getSkinId() == _skinId);
        }

        /// <summary>
        /// Adds the skin (or renews one held) for _days (0: for ever) and gives it back.
        /// </summary>
        private static ZALSALIO_Skininfo _giveSkin(Account _a, long _skinId, int _days)
        {
            ZALSALIO_Skininfo _skin = _findSkin(_a, _skinId);
            if (null == _skin)
            {
                _skin = new ZALSALIO_Skininfo();
                _skin.setSkinId(_skinId);
                _a.skins.Add(_skin);
            }
            if (_days > 0)
                _a.skinEndSec[_skinId] = World.nowSec() + _days * 86400;
            else
                _a.skinEndSec.Remove(_skinId);
            _refreshSkin(_a, _skin);
            return _skin;
        }

        /// <summary>
        /// Sets the skin's remaining time from now; a skin whose time is over is taken off.
        /// </summary>
        private static void _refreshSkin(Account _a, ZALSALIO_Skininfo _skin)
        {
            int _end;
            if (!_a.skinEndSec.TryGetValue(_skin.getSkinId(), out _end))
            {
                _skin.setRemaniningTime(SKIN_FOREVER);
                return;
            }
            long _left = _end - World.nowSec();
            if (_left > 0)
            {
                _skin.setRemaniningTime(_left);
                return;
            }
            _skin.setRemaniningTime(SKIN_OVER);
            _skin.setIsUsing(false);
        }

        private static bool _canUse(ZALSALIO_Skininfo _skin)
        {
            return null != _skin && SKIN_OVER != _skin.getRemaniningTime();
        }

        private void _sendSkin(Account _a, ZALSALIO_Skininfo _skin)
        {
            ZALSALIO_025_003_RetUpdateSkinInfo _update = new ZALSALIO_025_003_RetUpdateSkinInfo();
            _update.setSkinInfo(_skin);
            _a.send(_update);
        }

        private void _onAllSkinInfoList(ClientSession _s, OBLANOR_025_001_ReqAllSkinInfoList _msg)
        {
            ZALSALIO_025_001_RetAllSkinInfoList _ret = new ZALSALIO_025_001_RetAllSkinInfoList();
            foreach (ZALSALIO_Skininfo _skin in _s.account.skins)
                _refreshSkin(_s.account, _skin);
            _ret.getAllSkinInfos().AddRange(_s.account.skins);
            _s.send(_ret);
        }

        /// <summary>
        /// Puts a skin held on its card, taking off the card's other skin; skin 0 takes the card's
        /// skin off (its own look).
        /// </summary>
        private void _onSetUsingSkin(ClientSession _s, OBLANOR_025_002_ReqSetUsingSkin _msg)
        {
            Account _a = _s.account;
            ZALSALIO_Skininfo _skin = null;
            ServerData.SkinRow _row = null;
            int _err = ERR_NONE;
            if (0 != _msg.getSkinID())
            {
                _skin = _findSkin(_a, _msg.getSkinID());
                if (null != _skin)
                    _refreshSkin(_a, _skin);
                if (!_canUse(_skin) || !_m_wWorld.data.skinTable.TryGetValue(_msg.getSkinID(), out _row) || _row.actorId != _msg.getActorID())
                    _err = ERR_UNKNOWN;
            }

            if (ERR_NONE == _err)
            {
                foreach (ZALSALIO_Skininfo _other in _a.skins)
                {
                    ServerData.SkinRow _otherRow;
                    if (_other == _skin || !_other.getIsUsing() || !_m_wWorld.data.skinTable.TryGetValue(_other.getSkinId(), out _otherRow) || _otherRow.actorId != _msg.getActorID())
                        continue;
                    _other.setIsUsing(false);
                    _sendSkin(_a, _other);
                }
                if (null != _skin && !_skin.getIsUsing())
                {
                    _skin.setIsUsing(true);
                    _sendSkin(_a, _skin);
                }
            }
            ZALSALIO_025_002_RetSetUsingSkin _ret = new ZALSALIO_025_002_RetSetUsingSkin();
            _ret.setErrorCode(_err);
            _s.send(_ret);
        }

        /// <summary>
        /// The client asks again about a skin whose time it saw run out; a skin the account never
        /// held gets no answer (the answer has no error field).
        /// </summary>
        private void _onUpdateSkinInfo(ClientSession _s, OBLANOR_025_003_ReqUpdateSkinInfo _msg)
        {
            ZALSALIO_Skininfo _skin = _findSkin(_s.account, _msg.getSkinID());
            if (null == _skin)
                return;
            _refreshSkin(_s.account, _skin);
            _sendSkin(_s.account, _skin);
        }

        /// <summary>
        /// A skin with a price, of an unlocked card, not held now (one whose time is over can be
        /// bought again).
        /// </summary>
        private void _onBuySkin(ClientSession _s, OBLANOR_025_004_ReqBuySkin _msg)
        {
            Account _a = _s.account;
            ServerData.SkinRow _row;
            ZALSALIO_PlayerCardInfo _card;
            ZALSALIO_Skininfo _held = _findSkin(_a, _msg.getSkinID());
            if (null != _held)
                _refreshSkin(_a, _held);
            int _err = ERR_NONE;
            if (!_m_wWorld.data.skinTable.TryGetValue(_msg.getSkinID(), out _row) || _row.price.Count == 0
                || !_a.cards.TryGetValue(_row.actorId, out _card) || !_card.getIsUnLocked() || _canUse(_held)
                || !_payAll(_a, _row.price))
            {
                _err = ERR_UNKNOWN;
            }
            else
            {
                _sendSkin(_a, _giveSkin(_a, _msg.getSkinID(), _row.days));
            }
            ZALSALIO_025_004_RetBuySkin _ret = new ZALSALIO_025_004_RetBuySkin();
            _ret.setErrorCode(_err);
            _s.send(_ret);
        }
        #endregion
    }
}
