// Stand-in for the game's servers: the server side's own tables, read from servers.json beside the
// program (or the file given with --data): what a new account starts with, the uniform items
// (reward ids, as the client's uniform table names them: item type and sub id), the shops' goods
// and the prices the servers charge. Ids name rows of the client's tables.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Common;

namespace WCG.Servers
{
    public class ServerData
    {
        /// <summary>
        /// One row of the uniform table: the item type (EWCGItemType: 1 currency, 2 card,
        /// 3 card chip, 5 bag item, 8 icon) and the id within it.
        /// </summary>
        public class Uniform
        {
            public int type;
            public long subId;
        }

        /// <summary>
        /// One good of a shop: what it gives (a uniform item), its stock per refresh and its price.
        /// </summary>
        public class Goods
        {
            public long sId;
            public int tabId;
            public long goodsId;
            public int amount;
            public long uniformId;
            public long count;
            public int priceCurrency;
            public long price;
        }

        /// <summary>
        /// A bag item's row: what selling one gives, and what using one gives.
        /// </summary>
        public class ItemRow
        {
            public int sellCurrency = 3;
            public long sellPrice;
            public List<ZALSALIO_UniformItem> contents = new List<ZALSALIO_UniformItem>();
            public List<ZALSALIO_UniformItem> options = new List<ZALSALIO_UniformItem>();
            public int optionCount = 1;
        }

        /// <summary>
        /// A summon stone's row: how long it unlocks, what opening it always gives (contents) and
        /// how many more it draws, one entry each, from its pool.
        /// </summary>
        public class SummonRow
        {
            public int unlockSec;
            public List<ZALSALIO_UniformItem> contents = new List<ZALSALIO_UniformItem>();
            public List<ZALSALIO_UniformItem> pool = new List<ZALSALIO_UniformItem>();
            public int draws;
        }

        /// <summary>
        /// A card's row for one level (the client's card_up table): the chips and the price of
        /// the upgrade from that level; chipNum -1 marks the top level.
        /// </summary>
        public class CardUpRow
        {
            public long chipNum = -1;
            public List<ZALSALIO_UniformItem> costs = new List<ZALSALIO_UniformItem>();
        }

        /// <summary>
        /// A skin's row (the client's skin table): the card it dresses, its price (none: it can't
        /// be bought) and the days it lasts (0: for ever).
        /// </summary>
        public class SkinRow
        {
            public long actorId;
            public List<ZALSALIO_UniformItem> price = new List<ZALSALIO_UniformItem>();
            public int days;
        }

        /// <summary>
        /// A daily task's row (the client's task table), or an achievement step's (the client's
        /// achieve table: its ACHIEVE_COUNTER complete condition): the count that completes it,
        /// its reward and what play counts it (its counter condition, see GameTaskOps).
        /// </summary>
        public class TaskRow
        {
            public long targetNum;
            public string counter;
            public List<ZALSALIO_UniformItem> rewards = new List<ZALSALIO_UniformItem>();
        }

        /// <summary>
        /// An activity step's row (the client's activity table: its ACTIVITY_COUNTER complete
        /// condition, none for a gift, can_complete_times, res_cost_list and reward): the
        /// activity's count it needs and what counts it, the times it is taken, its price and
        /// reward.
        /// </summary>
        public class ActivityStep : TaskRow
        {
            public int times;
            public List<ZALSALIO_UniformItem> cost = new List<ZALSALIO_UniformItem>();
        }

        /// <summary>
        /// A PVE level's row (the client's pve_level table): the level that must be passed first
        /// (0: none) and what its first pass gives (its rewardId row).
        /// </summary>
        public class PveLevelRow
        {
            public long preLevel;
            public List<ZALSALIO_UniformItem> rewards = new List<ZALSALIO_UniformItem>();
        }

        /// <summary>
        /// A PVE chapter's row (the client's pve_chapter table): its levels and its star rewards,
        /// each the stars it needs and what it gives (star_reward_list and its reward rows).
        /// </summary>
        public class PveChapterRow
        {
            public List<long> levels = new List<long>();
            public List<KeyValuePair<int, List<ZALSALIO_UniformItem>>> starRewards = new List<KeyValuePair<int, List<ZALSALIO_UniformItem>>>();
        }

        /// <summary>
        /// A card's row for guild donations (the client's actor_quality row of its quality and
        /// the exp row's quality_req_donate_num): the cards a request asks for, the donate points
        /// one given card costs and what it gives the giver (guild_donate_reward_id's row).
        /// </summary>
        public class DonateRow
        {
            public int reqLimit;
            public long point;
            public List<ZALSALIO_UniformItem> rewards = new List<ZALSALIO_UniformItem>();
        }

        public class MailSeed
        {
            public string title;
            public string senderName;
            public string content;
            public List<KeyValuePair<long, long>> items = new List<KeyValuePair<long, long>>();
        }

        public Dictionary<int, long> currencies = new Dictionary<int, long>();
        /// <summary>
        /// Player level -> the experience (currency 4) that takes it to the next (the client's exp
        /// rows' levle_exp).
        /// </summary>
        public Dictionary<int, long> levelExp = new Dictionary<int, long>();
        public Dictionary<int, long> playerParams = new Dictionary<int, long>();
        public List<long> icons = new List<long>();
        public List<long> cards = new List<long>();
        public Dictionary<long, long> items = new Dictionary<long, long>();
        public List<MailSeed> mails = new List<MailSeed>();
        /// <summary>
        /// The client data a new account starts with (EWCGClientDataType -> its package); none from
        /// servers.json, so a new account has played no tutorial.
        /// </summary>
        public Dictionary<int, byte[]> clientData = new Dictionary<int, byte[]>();
        public Dictionary<long, Uniform> uniforms = new Dictionary<long, Uniform>();
        public Dictionary<int, List<Goods>> shops = new Dictionary<int, List<Goods>>();
        public Dictionary<long, ItemRow> itemTable = new Dictionary<long, ItemRow>();
        public Dictionary<long, SummonRow> summonTable = new Dictionary<long, SummonRow>();
        /// <summary>
        /// The summon stones a new account finds in its slots, from slot 0 on.
        /// </summary>
        public List<long> summons = new List<long>();
        /// <summary>
        /// Bag items that speed a summon's unlocking up: item id -> seconds each.
        /// </summary>
        public Dictionary<long, long> summonSpeedItems = new Dictionary<long, long>();
        /// <summary>
        /// Gems an unlock still running costs per minute left (the client's general table's
        /// summon_time_price).
        /// </summary>
        public double summonMinutePrice = 1;
        /// <summary>
        /// A new account's card chips (card id -> chips), skins and daily tasks (task id -> its
        /// count so far).
        /// </summary>
        public Dictionary<long, long> cardChips = new Dictionary<long, long>();
        public List<long> skins = new List<long>();
        public Dictionary<long, long> tasks = new Dictionary<long, long>();
        /// <summary>
        /// A new account's achievement counts: achievement id -> its count so far.
        /// </summary>
        public Dictionary<long, long> achieves = new Dictionary<long, long>();
        /// <summary>
        /// card id -> level -> its upgrade row.
        /// </summary>
        public Dictionary<long, Dictionary<int, CardUpRow>> cardUps = new Dictionary<long, Dictionary<int, CardUpRow>>();
        public Dictionary<long, SkinRow> skinTable = new Dictionary<long, SkinRow>();
        public Dictionary<long, TaskRow> taskTable = new Dictionary<long, TaskRow>();
        /// <summary>
        /// The rows of the taskTable a new day deals (GameTaskOps).
        /// </summary>
        public List<long> dailyTasks = new List<long>();
        /// <summary>
        /// achievement id -> its steps in order (step number -> its row).
        /// </summary>
        public Dictionary<long, SortedDictionary<int, TaskRow>> achieveTable = new Dictionary<long, SortedDictionary<int, TaskRow>>();
        /// <summary>
        /// activity id -> its steps in order (step number -> its row); every account takes part.
        /// </summary>
        public Dictionary<long, SortedDictionary<int, ActivityStep>> activities = new Dictionary<long, SortedDictionary<int, ActivityStep>>();
        public Dictionary<string, List<ZALSALIO_UniformItem>> giftCodes = new Dictionary<string, List<ZALSALIO_UniformItem>>();
        public List<ZALSALIO_UniformItem> dailyGradeReward = new List<ZALSALIO_UniformItem>();
        public List<ZALSALIO_UniformItem> dailyFirstWinReward = new List<ZALSALIO_UniformItem>();
        public Dictionary<long, PveLevelRow> pveLevels = new Dictionary<long, PveLevelRow>();
        public Dictionary<long, PveChapterRow> pveChapters = new Dictionary<long, PveChapterRow>();
        /// <summary>
        /// The first step of the growth road a new account is on (a row of the client's growth
        /// table); 0 for none.
        /// </summary>
        public long growthRefId = 0;
        /// <summary>
        /// A growth stage's reward (the client's grow_up_progress reward_id row): stage id -> what
        /// it gives.
        /// </summary>
        public Dictionary<long, List<ZALSALIO_UniformItem>> growthRewards = new Dictionary<long, List<ZALSALIO_UniformItem>>();
        /// <summary>
        /// The HTTP service's answers, as JSON: the function switches ([{"id", "st"}...]), the
        /// recharge goods ([[sdk goods...], {game goods id: ...}]) and the notices shown before
        /// login ([{"title", "beginTime", "endTime", "noticeList": [{"subject", "content":
        /// [{"type", "content"}...]}]}...]).
        /// </summary>
        public string functionSwitchesJson = "[]";
        /// <summary>
        /// The login config's client update: the newest client version ("1_0_0_0", as the client
        /// writes its own), whether an older client must update or is only asked to, and where
        /// it gets the new one.
        /// </summary>
        public string newestClientVersion = string.Empty;
        public bool forceUpdate = false;
        public bool promptUpdate = false;
        public string updateUrl = string.Empty;
        public string rechargeGoodsJson = "[[],{}]";
        /// <summary>
        /// The login config's login and pay platforms (the client's EWCGAppLoginPlatformType and
        /// EWCGAppPayPlatformType names, "||" between two), which a build using the platform SDK
        /// signs in and pays with.
        /// </summary>
        public string loginPlatforms = string.Empty;
        public string payPlatforms = string.Empty;
        public string beforeNoticesJson = "[]";
        /// <summary>
        /// The login names that need an activation code, which the login server asks for.
        /// </summary>
        public List<string> activationCodeAccounts = new List<string>();
        /// <summary>
        /// The system notices sent to the players logged in every systemNoticeSec seconds.
        /// </summary>
        public List<ZALSALIO.p001_BasicOp.ZALSALIO_001_010_RetSystemNotice> systemNotices = new List<ZALSALIO.p001_BasicOp.ZALSALIO_001_010_RetSystemNotice>();
        public int systemNoticeSec = 60;
        /// <summary>
        /// Seconds between two refreshes of a shop's stock.
        /// </summary>
        public long shopRefreshSec = 86400;
        public int renameCurrency = 1;
        public long renamePrice = 0;
        public int guildCreateCurrency = 1;
        public long guildCreatePrice = 0;
        public int guildMaxMembers = 30;
        public int friendMaxNum = 100;
        public int summonSlotNum = 4;
        /// <summary>
        /// Seconds before a player reported in the chat may be reported again by the same account
        /// (the client's general chat_report_player_cd_sec).
        /// </summary>
        public int chatReportCDSec = 300;
        /// <summary>
        /// Guild donations: card id -> its row; seconds between two requests of a member; the
        /// donate points a day gives (the client's exp row's daily_donate_point_max_num).
        /// </summary>
        public Dictionary<long, DonateRow> guildDonateCards = new Dictionary<long, DonateRow>();
        public int guildDonateReqCDSec = 0;
        public long guildDonateDailyPoints = 0;
        /// <summary>
        /// The ranked seasons: season id -> its end (seconds since 1970); each runs from the end
        /// of the one before.
        /// </summary>
        public SortedDictionary<int, long> seasons = new SortedDictionary<int, long>();

        /// <summary>
        /// Reads the file; a missing file gives empty tables.
        /// </summary>
        public static ServerData read(string _path)
        {
            ServerData _data = new ServerData();
            JsonDocument _doc = _parseFile(_path);
            if (null == _doc)
            {
                Console.WriteLine("[data] no server data at " + _path + ": new accounts start empty");
                return _data;
            }

            using (_doc)
            {
                JsonElement _root = _doc.RootElement;
                JsonElement _e;
                if (_root.TryGetProperty("newAccount", out _e))
                {
                    _readIntLongMap(_e, "currencies", _data.currencies);
                    _readIntLongMap(_e, "playerParams", _data.playerParams);
                    _readLongList(_e, "icons", _data.icons);
                    _readLongList(_e, "cards", _data.cards);
                    _readLongList(_e, "summons", _data.summons);
                    _readLongList(_e, "skins", _data.skins);
                    JsonElement _map;
                    if (_e.TryGetProperty("cardChips", out _map))
                        foreach (JsonProperty _p in _map.EnumerateObject())
                            _data.cardChips[long.Parse(_p.Name)] = _p.Value.GetInt64();
                    if (_e.TryGetProperty("tasks", out _map))
                        foreach (JsonProperty _p in _map.EnumerateObject())
                            _data.tasks[long.Parse(_p.Name)] = _p.Value.GetInt64();
                    if (_e.TryGetProperty("achieves", out _map))
                        foreach (JsonProperty _p in _map.EnumerateObject())
                            _data.achieves[long.Parse(_p.Name)] = _p.Value.GetInt64();
                    JsonElement _items;
                    if (_e.TryGetProperty("items", out _items))
                        foreach (JsonProperty _p in _items.EnumerateObject())
                            _data.items[long.Parse(_p.Name)] = _p.Value.GetInt64();
                    JsonElement _mails;
                    if (_e.TryGetProperty("mails", out _mails))
                        foreach (JsonElement _m in _mails.EnumerateArray())
                            _data.mails.Add(_readMail(_m));
                }
                if (_root.TryGetProperty("uniforms", out _e))
                {
                    foreach (JsonProperty _p in _e.EnumerateObject())
                    {
                        Uniform _u = new Uniform();
                        _u.type = _p.Value.GetProperty("type").GetInt32();
                        _u.subId = _p.Value.GetProperty("subId").GetInt64();
                        _data.uniforms[long.Parse(_p.Name)] = _u;
                    }
                }
                if (_root.TryGetProperty("shops", out _e))
                {
                    foreach (JsonProperty _p in _e.EnumerateObject())
                    {
                        List<Goods> _list = new List<Goods>();
                        foreach (JsonElement _g in _p.Value.EnumerateArray())
                        {
                            Goods _goods = new Goods();
                            _goods.sId = _g.GetProperty("sId").GetInt64();
                            _goods.tabId = _optInt(_g, "tabId", 0);
                            _goods.goodsId = _g.GetProperty("goodsId").GetInt64();
                            _goods.amount = _optInt(_g, "amount", 1);
                            _goods.uniformId = _g.GetProperty("uniformId").GetInt64();
                            _goods.count = _optInt(_g, "count", 1);
                            _goods.priceCurrency = _optInt(_g, "priceCurrency", 1);
                            _goods.price = _optInt(_g, "price", 0);
                            _list.Add(_goods);
                        }
                        _data.shops[int.Parse(_p.Name)] = _list;
                    }
                }
                if (_root.TryGetProperty("itemTable", out _e))
                {
                    foreach (JsonProperty _p in _e.EnumerateObject())
                    {
                        ItemRow _row = new ItemRow();
                        _row.sellCurrency = _optInt(_p.Value, "sellCurrency", _row.sellCurrency);
                        _row.sellPrice = _optInt(_p.Value, "sellPrice", 0);
                        JsonElement _contents;
                        if (_p.Value.TryGetProperty("contents", out _contents))
                            _row.contents = _readUniformItems(_contents);
                        if (_p.Value.TryGetProperty("options", out _contents))
                            _row.options = _readUniformItems(_contents);
                        _row.optionCount = _optInt(_p.Value, "optionCount", _row.optionCount);
                        _data.itemTable[long.Parse(_p.Name)] = _row;
                    }
                }
                if (_root.TryGetProperty("summonTable", out _e))
                {
                    foreach (JsonProperty _p in _e.EnumerateObject())
                    {
                        SummonRow _row = new SummonRow();
                        _row.unlockSec = _optInt(_p.Value, "unlockSec", 0);
                        _row.draws = _optInt(_p.Value, "draws", 0);
                        JsonElement _items;
                        if (_p.Value.TryGetProperty("contents", out _items))
                            _row.contents = _readUniformItems(_items);
                        if (_p.Value.TryGetProperty("pool", out _items))
                            _row.pool = _readUniformItems(_items);
                        _data.summonTable[long.Parse(_p.Name)] = _row;
                    }
                }
                if (_root.TryGetProperty("summonSpeedItems", out _e))
                    foreach (JsonProperty _p in _e.EnumerateObject())
                        _data.summonSpeedItems[long.Parse(_p.Name)] = _p.Value.GetInt64();
                if (_root.TryGetProperty("summonMinutePrice", out _e))
                    _data.summonMinutePrice = _e.GetDouble();
                if (_root.TryGetProperty("cardUps", out _e))
                {
                    foreach (JsonProperty _card in _e.EnumerateObject())
                    {
                        Dictionary<int, CardUpRow> _levels = new Dictionary<int, CardUpRow>();
                        foreach (JsonProperty _level in _card.Value.EnumerateObject())
                        {
                            CardUpRow _row = new CardUpRow();
                            _row.chipNum = _optInt(_level.Value, "chipNum", -1);
                            JsonElement _costs;
                            if (_level.Value.TryGetProperty("costs", out _costs))
                                _row.costs = _readUniformItems(_costs);
                            _levels[int.Parse(_level.Name)] = _row;
                        }
                        _data.cardUps[long.Parse(_card.Name)] = _levels;
                    }
                }
                if (_root.TryGetProperty("skinTable", out _e))
                {
                    foreach (JsonProperty _p in _e.EnumerateObject())
                    {
                        SkinRow _row = new SkinRow();
                        _row.actorId = _p.Value.GetProperty("actorId").GetInt64();
                        _row.days = _optInt(_p.Value, "days", 0);
                        JsonElement _price;
                        if (_p.Value.TryGetProperty("price", out _price))
                            _row.price = _readUniformItems(_price);
                        _data.skinTable[long.Parse(_p.Name)] = _row;
                    }
                }
                if (_root.TryGetProperty("taskTable", out _e))
                    foreach (JsonProperty _p in _e.EnumerateObject())
                        _data.taskTable[long.Parse(_p.Name)] = _readTaskRow(_p.Value);
                _readLongList(_root, "dailyTasks", _data.dailyTasks);
                _readIntLongMap(_root, "levelExp", _data.levelExp);
                if (_root.TryGetProperty("achieveTable", out _e))
                {
                    foreach (JsonProperty _p in _e.EnumerateObject())
                    {
                        SortedDictionary<int, TaskRow> _steps = new SortedDictionary<int, TaskRow>();
                        foreach (JsonProperty _step in _p.Value.EnumerateObject())
                            _steps[int.Parse(_step.Name)] = _readTaskRow(_step.Value);
                        _data.achieveTable[long.Parse(_p.Name)] = _steps;
                    }
                }
                if (_root.TryGetProperty("activities", out _e))
                {
                    foreach (JsonProperty _p in _e.EnumerateObject())
                    {
                        SortedDictionary<int, ActivityStep> _steps = new SortedDictionary<int, ActivityStep>();
                        foreach (JsonProperty _step in _p.Value.EnumerateObject())
                        {
                            ActivityStep _row = new ActivityStep();
                            _readTaskRow(_step.Value, _row);
                            _row.targetNum = _optInt(_step.Value, "targetNum", 0);
                            _row.times = _optInt(_step.Value, "times", 1);
                            JsonElement _cost;
                            if (_step.Value.TryGetProperty("cost", out _cost))
                                _row.cost = _readUniformItems(_cost);
                            _steps[int.Parse(_step.Name)] = _row;
                        }
                        _data.activities[long.Parse(_p.Name)] = _steps;
                    }
                }
                if (_root.TryGetProperty("giftCodes", out _e))
                    foreach (JsonProperty _p in _e.EnumerateObject())
                        _data.giftCodes[_p.Name] = _readUniformItems(_p.Value);
                if (_root.TryGetProperty("dailyGradeReward", out _e))
                    _data.dailyGradeReward = _readUniformItems(_e);
                if (_root.TryGetProperty("dailyFirstWinReward", out _e))
                    _data.dailyFirstWinReward = _readUniformItems(_e);
                if (_root.TryGetProperty("pveLevels", out _e))
                {
                    foreach (JsonProperty _p in _e.EnumerateObject())
                    {
                        PveLevelRow _row = new PveLevelRow();
                        JsonElement _v;
                        if (_p.Value.TryGetProperty("preLevel", out _v))
                            _row.preLevel = _v.GetInt64();
                        if (_p.Value.TryGetProperty("rewards", out _v))
                            _row.rewards = _readUniformItems(_v);
                        _data.pveLevels[long.Parse(_p.Name)] = _row;
                    }
                }
                if (_root.TryGetProperty("pveChapters", out _e))
                {
                    foreach (JsonProperty _p in _e.EnumerateObject())
                    {
                        PveChapterRow _row = new PveChapterRow();
                        foreach (JsonElement _level in _p.Value.GetProperty("levels").EnumerateArray())
                            _row.levels.Add(_level.GetInt64());
                        foreach (JsonElement _reward in _p.Value.GetProperty("starRewards").EnumerateArray())
                            _row.starRewards.Add(new KeyValuePair<int, List<ZALSALIO_UniformItem>>(_reward.GetProperty("stars").GetInt32(), _readUniformItems(_reward.GetProperty("items"))));
                        _data.pveChapters[long.Parse(_p.Name)] = _row;
                    }
                }
                _data.growthRefId = _optInt(_root, "growthRefId", 0);
                if (_root.TryGetProperty("growthRewards", out _e))
                    foreach (JsonProperty _p in _e.EnumerateObject())
                        _data.growthRewards[long.Parse(_p.Name)] = _readUniformItems(_p.Value);
                if (_root.TryGetProperty("clientUpdate", out _e))
                {
                    JsonElement _v;
                    _data.newestClientVersion = _optString(_e, "newestVersion");
                    _data.forceUpdate = _e.TryGetProperty("forceUpdate", out _v) && _v.GetBoolean();
                    _data.promptUpdate = _e.TryGetProperty("promptUpdate", out _v) && _v.GetBoolean();
                    _data.updateUrl = _optString(_e, "updateUrl");
                }
                if (_root.TryGetProperty("functionSwitches", out _e))
                    _data.functionSwitchesJson = _e.GetRawText();
                if (_root.TryGetProperty("rechargeGoods", out _e))
                    _data.rechargeGoodsJson = _e.GetRawText();
                _data.loginPlatforms = _optString(_root, "loginPlatforms");
                _data.payPlatforms = _optString(_root, "payPlatforms");
                if (_root.TryGetProperty("beforeNotices", out _e))
                    _data.beforeNoticesJson = _e.GetRawText();
                if (_root.TryGetProperty("activationCodeAccounts", out _e))
                    foreach (JsonElement _name in _e.EnumerateArray())
                        _data.activationCodeAccounts.Add(_name.GetString());
                if (_root.TryGetProperty("systemNotices", out _e))
                {
                    foreach (JsonElement _n in _e.EnumerateArray())
                    {
                        ZALSALIO.p001_BasicOp.ZALSALIO_001_010_RetSystemNotice _notice = new ZALSALIO.p001_BasicOp.ZALSALIO_001_010_RetSystemNotice();
                        _notice.setClientType(_optInt(_n, "clientType", 0));
                        _notice.setContent(_optString(_n, "content"));
                        JsonElement _params;
                        if (_n.TryGetProperty("params", out _params))
                            foreach (JsonElement _param in _params.EnumerateArray())
                                _notice.addParam(_param.GetString());
                        _data.systemNotices.Add(_notice);
                    }
                }
                _data.systemNoticeSec = _optInt(_root, "systemNoticeSec", _data.systemNoticeSec);
                _data.shopRefreshSec = _optInt(_root, "shopRefreshSec", (int)_data.shopRefreshSec);
                _data.renameCurrency = _optInt(_root, "renameCurrency", _data.renameCurrency);
                _data.renamePrice = _optInt(_root, "renamePrice", (int)_data.renamePrice);
                _data.guildCreateCurrency = _optInt(_root, "guildCreateCurrency", _data.guildCreateCurrency);
                _data.guildCreatePrice = _optInt(_root, "guildCreatePrice", (int)_data.guildCreatePrice);
                _data.guildMaxMembers = _optInt(_root, "guildMaxMembers", _data.guildMaxMembers);
                _data.friendMaxNum = _optInt(_root, "friendMaxNum", _data.friendMaxNum);
                _data.summonSlotNum = _optInt(_root, "summonSlotNum", _data.summonSlotNum);
                _data.chatReportCDSec = _optInt(_root, "chatReportCDSec", _data.chatReportCDSec);
                if (_root.TryGetProperty("guildDonate", out _e))
                {
                    _data.guildDonateReqCDSec = _optInt(_e, "reqCDSec", 0);
                    _data.guildDonateDailyPoints = _optInt(_e, "dailyPoints", 0);
                    foreach (JsonProperty _p in _e.GetProperty("cards").EnumerateObject())
                    {
                        DonateRow _row = new DonateRow();
                        _row.reqLimit = _optInt(_p.Value, "reqLimit", 1);
                        _row.point = _optInt(_p.Value, "point", 0);
                        JsonElement _v;
                        if (_p.Value.TryGetProperty("rewards", out _v))
                            _row.rewards = _readUniformItems(_v);
                        _data.guildDonateCards[long.Parse(_p.Name)] = _row;
                    }
                }
                if (_root.TryGetProperty("seasons", out _e))
                    foreach (JsonProperty _p in _e.EnumerateObject())
                        _data.seasons[int.Parse(_p.Name)] = _p.Value.GetInt64();
            }
            return _data;
        }

        private static TaskRow _readTaskRow(JsonElement _e, TaskRow _row = null)
        {
            _row = _row ?? new TaskRow();
            _row.targetNum = _optInt(_e, "targetNum", 1);
            _row.counter = _optString(_e, "counter");
            JsonElement _rewards;
            if (_e.TryGetProperty("rewards", out _rewards))
                _row.rewards = _readUniformItems(_rewards);
            return _row;
        }

        /// <summary>
        /// The servers' data file as a JSON document (comments and trailing commas allowed), or
        /// null when there is none.
        /// </summary>
        internal static JsonDocument _parseFile(string _path)
        {
            if (string.IsNullOrEmpty(_path) || !File.Exists(_path))
                return null;
            JsonDocumentOptions _options = new JsonDocumentOptions();
            _options.CommentHandling = JsonCommentHandling.Skip;
            _options.AllowTrailingCommas = true;
            return JsonDocument.Parse(File.ReadAllText(_path), _options);
        }

        /// <summary>
        /// Hands each entry of the data file's object _name to _read; nothing when the file or
        /// the object is missing.
        /// </summary>
        internal static void _readEntries(string _path, string _name, Action<JsonProperty> _read)
        {
            JsonDocument _doc = _parseFile(_path);
            if (null == _doc)
                return;
            using (_doc)
            {
                JsonElement _e;
                if (_doc.RootElement.TryGetProperty(_name, out _e))
                    foreach (JsonProperty _p in _e.EnumerateObject())
                        _read(_p);
            }
        }

        /// <summary>
        /// The season running at _sec (seconds since 1970): the first one not ended by then; past
        /// the last one's end, the last one; 0 when there are no seasons.
        /// </summary>
        public int seasonAt(long _sec)
        {
            int _season = 0;
            foreach (KeyValuePair<int, long> _s in seasons)
            {
                _season = _s.Key;
                if (_sec < _s.Value)
                    break;
            }
            return _season;
        }

        public Goods findGoods(int _shopType, long _sId)
        {
            List<Goods> _list;
            if (!shops.TryGetValue(_shopType, out _list))
                return null;
            return _list.Find(_g => _g.sId == _sId);
        }

        private static MailSeed _readMail(JsonElement _m)
        {
            MailSeed _mail = new MailSeed();
            _mail.title = _optString(_m, "title");
            _mail.senderName = _optString(_m, "senderName");
            _mail.content = _optString(_m, "content");
            JsonElement _items;
            if (_m.TryGetProperty("items", out _items))
                foreach (JsonProperty _p in _items.EnumerateObject())
                    _mail.items.Add(new KeyValuePair<long, long>(long.Parse(_p.Name), _p.Value.GetInt64()));
            return _mail;
        }

        /// <summary>
        /// { "uniformId": count, ... }
        /// </summary>
        internal static List<ZALSALIO_UniformItem> _readUniformItems(JsonElement _e)
        {
            List<ZALSALIO_UniformItem> _list = new List<ZALSALIO_UniformItem>();
            foreach (JsonProperty _p in _e.EnumerateObject())
            {
                ZALSALIO_UniformItem _item = new ZALSALIO_UniformItem();
                _item.setUniformId(long.Parse(_p.Name));
                _item.setCount(_p.Value.GetInt64());
                _list.Add(_item);
            }
            return _list;
        }

        private static void _readIntLongMap(JsonElement _parent, string _name, Dictionary<int, long> _map)
        {
            JsonElement _e;
            if (!_parent.TryGetProperty(_name, out _e))
                return;
            foreach (JsonProperty _p in _e.EnumerateObject())
                _map[int.Parse(_p.Name)] = _p.Value.GetInt64();
        }

        private static void _readLongList(JsonElement _parent, string _name, List<long> _list)
        {
            JsonElement _e;
            if (!_parent.TryGetProperty(_name, out _e))
                return;
            foreach (JsonElement _v in _e.EnumerateArray())
                _list.Add(_v.GetInt64());
        }

        internal static int _optInt(JsonElement _parent, string _name, int _default)
        {
            JsonElement _e;
            return _parent.TryGetProperty(_name, out _e) ? _e.GetInt32() : _default;
        }

        private static string _optString(JsonElement _parent, string _name)
        {
            JsonElement _e;
            return _parent.TryGetProperty(_name, out _e) ? _e.GetString() : string.Empty;
        }
    }
}
