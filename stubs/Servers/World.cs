// Stand-in for the game's servers: the state the login, game and chat servers share (accounts,
// guilds, the servers' tables), changed only under lockObj; and the rules several requests use
// (new accounts, rewards, prices, the player cards others see).
using System;
using System.Collections.Generic;
using Common;
using ZALSALIO.p003_NormalOp;
using ZALSALIO.p004_AtlasOp;
using ZALSALIO.p019_BagItemOp;

namespace WCG.Servers
{
    public class World
    {
        // EWCGItemType
        public const int ITEM_CURRENCY = 1;
        public const int ITEM_CARD = 2;
        public const int ITEM_CARD_CHIP = 3;
        public const int ITEM_BAG_ITEM = 5;
        public const int ITEM_ICON = 8;

        // EWCGCurrency
        public const int CURRENCY_P_EXP = 4;

        // EWCGPlayerParam
        public const int PARAM_LATEST_SELECTED_RACE = 0;
        public const int PARAM_RENAME_COUNT = 1;
        public const int PARAM_ICON = 2;
        public const int PARAM_LEVEL = 3;
        public const int PARAM_CREATE_TIME = 8;
        public const int PARAM_ICON_BGK = 14;
        public const int PARAM_GRADES = 110;
        public const int PARAM_STARHONER = 111;
        public const int PARAM_LEGENDSCORE = 112;
        public const int PARAM_FORBID_LADDER_ENDTIME = 200;
        public const int PARAM_FORBID_LADDER_LEFTTIME = 201;

        public readonly object lockObj = new object();
        public ServerSettings settings;
        public ServerData data;
        public LoginServer loginServer;
        public GameServer gameServer;
        public ChatServer chatServer;
        public ConfigHttpServer httpServer;

        public Dictionary<long, Account> accounts = new Dictionary<long, Account>();
        public Dictionary<string, Account> accountsByName = new Dictionary<string, Account>();
        public Dictionary<long, Guild> guilds = new Dictionary<long, Guild>();

        private long _m_lNextUid;
        private long _m_lNextSerial;
        private Random _m_rRandom;

        public World(ServerSettings _settings, ServerData _data)
        {
            settings = _settings;
            data = _data;
            _m_lNextUid = 100001;
            _m_lNextSerial = 1;
            _m_rRandom = new Random();
        }

        public static long nowMs()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        public static int nowSec()
        {
            return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        /// <summary>
        /// Ids of mails, guilds, chat lines, applications: unique within the run.
        /// </summary>
        public long nextSerial()
        {
            return _m_lNextSerial++;
        }

        /// <summary>
        /// A fresh secret (login token, check code, relogin key).
        /// </summary>
        public string newCode()
        {
            return Guid.NewGuid().ToString("N");
        }

        public int random(int _max)
        {
            return _m_rRandom.Next(_max);
        }

        public Account findAccount(long _uid)
        {
            Account _account;
            return accounts.TryGetValue(_uid, out _account) ? _account : null;
        }

        public Account findByPlayerName(string _playerName)
        {
            foreach (Account _account in accounts.Values)
            {
                if (string.Equals(_account.playerName, _playerName, StringComparison.OrdinalIgnoreCase))
                    return _account;
            }
            return null;
        }

        /// <summary>
        /// A new account for the login name, holding what the servers' tables give a new account.
        /// </summary>
        public Account createAccount(string _userName, string _password)
        {
            Account _account = new Account();
            _account.uid = _m_lNextUid++;
            _account.userName = _userName;
            _account.password = _password;
            _account.playerName = _userName;
            _account.createTimeSec = nowSec();
            foreach (KeyValuePair<int, long> _c in data.currencies)
                _account.currencies[_c.Key] = _c.Value;
            foreach (KeyValuePair<int, long> _p in data.playerParams)
                _account.playerParams[_p.Key] = _p.Value;
            _account.playerParams[PARAM_CREATE_TIME] = _account.createTimeSec;
            _account.icons.AddRange(data.icons);
            foreach (long _cardId in data.cards)
                _unlockCard(_account, _cardId);
            GameCardOps.seedAccount(data, _account);
            GameProgressOps.seedProgress(this, _account);
            foreach (KeyValuePair<long, long> _item in data.items)
                _addBagItem(_account, _item.Key, _item.Value);
            foreach (KeyValuePair<int, byte[]> _d in data.clientData)
                _account.clientData[_d.Key] = _d.Value;
            foreach (ServerData.MailSeed _mail in data.mails)
                addMail(_account, _mail.senderName, _mail.title, _mail.content, _mail.items);
            for (int i = 0; i < data.summonSlotNum; i++)
            {
                ZALSALIO_SummonInfo _slot = new ZALSALIO_SummonInfo();
                _slot.setPos(i);
                GameSummonOps.putStone(data, _slot, i < data.summons.Count ? data.summons[i] : 0);
                _account.summons.Add(_slot);
            }

            accounts[_account.uid] = _account;
            accountsByName[_userName] = _account;
            Console.WriteLine("[world] new account " + _userName + " uid " + _account.uid);
            return _account;
        }

        public Account.Mail addMail(Account _account, string _senderName, string _title, string _content, List<KeyValuePair<long, long>> _items)
        {
            Account.Mail _mail = new Account.Mail();
            long _sId = nextSerial();
            _mail.brief = new ZALSALIO_MailBrief();
            _mail.brief.setSId(_sId);
            _mail.brief.setTitle(_title);
            _mail.brief.setSenderName(_senderName);
            _mail.brief.setCreateTime(nowSec());
            _mail.brief.setIsReward(null != _items && _items.Count > 0);
            _mail.brief.setExpireTime(nowSec() + 30L * 86400);
            _mail.details = new ZALSALIO_MailDetails();
            _mail.details.setSId(_sId);
            _mail.details.setContent(_content);
            ZALSALIO_UniformPack _pack = new ZALSALIO_UniformPack();
            if (null != _items)
            {
                foreach (KeyValuePair<long, long> _item in _items)
                {
                    ZALSALIO_UniformItem _u = new ZALSALIO_UniformItem();
                    _u.setUniformId(_item.Key);
                    _u.setCount(_item.Value);
                    _pack.getItems().Add(_u);
                }
            }
            _mail.details.setUniformPack(_pack);
            _account.mails.Add(_mail);
            return _mail;
        }

        /// <summary>
        /// Gives _count of the uniform item to the account, tells its client what changed, and
        /// adds the change to _changes (for the OnGainItemList that follows: what was given, count,
        /// of what was earned, srcCount). The first chips of a locked card unlock it, one of them
        /// becoming the card. False for an id the uniform table does not know (nothing is given).
        /// </summary>
        public bool grant(Account _account, long _uniformId, long _count, List<ZALSALIO_UniformItemChg> _changes)
        {
            ServerData.Uniform _uniform;
            if (!data.uniforms.TryGetValue(_uniformId, out _uniform))
            {
                Console.WriteLine("[world] uniform item " + _uniformId + " is not in the servers' uniform table: not given");
                return false;
            }

            long _given = _count;
            switch (_uniform.type)
            {
                case ITEM_CURRENCY:
                    changeCurrency(_account, (int)_uniform.subId, _count);
                    break;
                case ITEM_CARD:
                    _unlockCard(_account, _uniform.subId);
                    _account.send(_makeCardUpdate(_account.cards[_uniform.subId]));
                    break;
                case ITEM_CARD_CHIP:
                    {
                        if (!_getCard(_account, _uniform.subId).getIsUnLocked())
                        {
                            _unlockCard(_account, _uniform.subId);
                            _given = _count - 1;
                        }
                        changeChips(_account, _uniform.subId, _given);
                    }
                    break;
                case ITEM_BAG_ITEM:
                    {
                        ZALSALIO_BagItemInfo _item = _addBagItem(_account, _uniform.subId, _count);
                        ZALSALIO_019_004_RetUpdateBagItem _update = new ZALSALIO_019_004_RetUpdateBagItem();
                        _update.setBagItemInfo(_item);
                        _account.send(_update);
                    }
                    break;
                case ITEM_ICON:
                    if (!_account.icons.Contains(_uniform.subId))
                    {
                        _account.icons.Add(_uniform.subId);
                        ZALSALIO_003_054_OnPlayerGainIcon _gain = new ZALSALIO_003_054_OnPlayerGainIcon();
                        _gain.setIconId(_uniform.subId);
                        _account.send(_gain);
                    }
                    break;
                default:
                    Console.WriteLine("[world] uniform item " + _uniformId + " of type " + _uniform.type + " is not kept by this stand-in: not given");
                    return false;
            }

            if (null != _changes)
            {
                ZALSALIO_UniformItemChg _chg = new ZALSALIO_UniformItemChg();
                _chg.setUniformId(_uniformId);
                _chg.setCount(_given);
                _chg.setSrcCount(_count);
                _changes.Add(_chg);
            }
            return true;
        }

        /// <summary>
        /// Gives a list of uniform items and sends one OnGainItemList of what was given.
        /// </summary>
        public void grantAll(Account _account, List<ZALSALIO_UniformItem> _items, int _source)
        {
            ZALSALIO_003_052_OnGainItemList _gain = new ZALSALIO_003_052_OnGainItemList();
            _gain.setGetItemSource(_source);
            foreach (ZALSALIO_UniformItem _item in _items)
                grant(_account, _item.getUniformId(), _item.getCount(), _gain.getItemList());
            if (_gain.getItemList().Count > 0)
                _account.send(_gain);
        }

        /// <summary>
        /// Adds _delta (negative to spend) to a currency and tells the client the new value.
        /// </summary>
        public void changeCurrency(Account _account, int _type, long _delta)
        {
            _account.currencies[_type] = _account.getCurrency(_type) + _delta;
            ZALSALIO_Currency _currency = new ZALSALIO_Currency();
            _currency.setType(_type);
            _currency.setValue(_account.currencies[_type]);
            ZALSALIO_003_050_OnCurrencyUpdate _update = new ZALSALIO_003_050_OnCurrencyUpdate();
            _update.setCurrency(_currency);
            _account.send(_update);
            if (CURRENCY_P_EXP == _type && _delta > 0)
                _levelUp(_account);
        }

        /// <summary>
        /// The player's experience (P_EXP) raises its level while it holds a level's whole
        /// experience (servers.json's levelExp), which that takes.
        /// </summary>
        private void _levelUp(Account _account)
        {
            long _need;
            while (data.levelExp.TryGetValue((int)_account.getParam(PARAM_LEVEL), out _need) && _account.getCurrency(CURRENCY_P_EXP) >= _need)
            {
                changeCurrency(_account, CURRENCY_P_EXP, -_need);
                setParam(_account, PARAM_LEVEL, _account.getParam(PARAM_LEVEL) + 1);
            }
        }

        /// <summary>
        /// Takes the price when the account holds enough; false (nothing taken) otherwise.
        /// </summary>
        public bool pay(Account _account, int _currency, long _price)
        {
            if (_price <= 0)
                return true;
            if (_account.getCurrency(_currency) < _price)
                return false;
            changeCurrency(_account, _currency, -_price);
            return true;
        }

        public void setParam(Account _account, int _index, long _value)
        {
            _account.playerParams[_index] = _value;
            ZALSALIO_003_056_OnPlayerParamUpdated _update = new ZALSALIO_003_056_OnPlayerParamUpdated();
            _update.setIndex(_index);
            _update.setParamValue(_value);
            _account.send(_update);
        }

        /// <summary>
        /// The penalty for leaving a match: the account may search none for _sec seconds; its
        /// client is told the end (seconds since 1970) and the seconds left.
        /// </summary>
        public void forbidMatch(Account _account, int _sec)
        {
            setParam(_account, PARAM_FORBID_LADDER_ENDTIME, nowSec() + _sec);
            setParam(_account, PARAM_FORBID_LADDER_LEFTTIME, _sec);
        }

        /// <summary>
        /// The seconds left of the account's penalty for leaving a match (0 when it has none),
        /// kept as its param of the seconds left, which a login or a query of the params tells.
        /// </summary>
        public static long renewForbidMatchLeft(Account _account)
        {
            long _left = Math.Max(0L, _account.getParam(PARAM_FORBID_LADDER_ENDTIME) - nowSec());
            if (_account.playerParams.ContainsKey(PARAM_FORBID_LADDER_LEFTTIME))
                _account.playerParams[PARAM_FORBID_LADDER_LEFTTIME] = _left;
            return _left;
        }

        public Common_FriendBaseInfo makeFriendBaseInfo(Account _account, int _addTime)
        {
            Common_FriendBaseInfo _info = new Common_FriendBaseInfo();
            _info.setUid(_account.uid);
            _info.setLevel((int)_account.getParam(PARAM_LEVEL));
            _info.setName(_account.playerName);
            _info.setIcon(_account.getParam(PARAM_ICON));
            _info.setGrade((int)_account.getParam(PARAM_GRADES));
            _info.setStarHonor((int)_account.getParam(PARAM_STARHONER));
            _info.setLegendScore((int)_account.getParam(PARAM_LEGENDSCORE));
            _info.setIconBgk(_account.getParam(PARAM_ICON_BGK));
            _info.setAddTime(_addTime);
            return _info;
        }

        public Common_GuildMemberInfo makeGuildMemberInfo(Account _account, int _post)
        {
            Common_GuildMemberInfo _info = new Common_GuildMemberInfo();
            _info.setUid(_account.uid);
            _info.setPlayerLevel((int)_account.getParam(PARAM_LEVEL));
            _info.setPlayerName(_account.playerName);
            _info.setPlayerIcon(_account.getParam(PARAM_ICON));
            _info.setGrades(_account.getParam(PARAM_GRADES));
            _info.setStarhoner((int)_account.getParam(PARAM_STARHONER));
            _info.setLegendscore(_account.getParam(PARAM_LEGENDSCORE));
            _info.setPlayerIconBgk(_account.getParam(PARAM_ICON_BGK));
            _info.setIsOnline(_account.isOnline);
            _info.setState(_account.actionState);
            _info.setGuildPost(_post);
            return _info;
        }

        /// <summary>
        /// Adds _delta chips of the card to the account and tells its client.
        /// </summary>
        public void changeChips(Account _account, long _cardId, long _delta)
        {
            ZALSALIO_PlayerCardInfo _card = _getCard(_account, _cardId);
            _card.setChipNum((int)(_card.getChipNum() + _delta));
            _account.send(_makeCardUpdate(_card));
        }

        private ZALSALIO_PlayerCardInfo _getCard(Account _account, long _cardId)
        {
            ZALSALIO_PlayerCardInfo _card;
            if (!_account.cards.TryGetValue(_cardId, out _card))
            {
                _card = new ZALSALIO_PlayerCardInfo();
                _card.setCardId(_cardId);
                _account.cards[_cardId] = _card;
            }
            return _card;
        }

        private void _unlockCard(Account _account, long _cardId)
        {
            ZALSALIO_PlayerCardInfo _card = _getCard(_account, _cardId);
            if (_card.getIsUnLocked())
                return;
            _card.setIsUnLocked(true);
            if (_card.getLevel() <= 0)
                _card.setLevel(1);
        }

        private ZALSALIO_004_002_OnCardInfoUpdate _makeCardUpdate(ZALSALIO_PlayerCardInfo _card)
        {
            ZALSALIO_004_002_OnCardInfoUpdate _update = new ZALSALIO_004_002_OnCardInfoUpdate();
            _update.setCard(_card);
            return _update;
        }

        private ZALSALIO_BagItemInfo _addBagItem(Account _account, long _itemId, long _count)
        {
            ZALSALIO_BagItemInfo _item;
            if (!_account.bagItems.TryGetValue(_itemId, out _item))
            {
                _item = new ZALSALIO_BagItemInfo();
                _item.setItemId(_itemId);
                _account.bagItems[_itemId] = _item;
            }
            _item.setItemCount(_item.getItemCount() + _count);
            _item.setLastGetTimeS(nowSec());
            return _item;
        }
    }
}
