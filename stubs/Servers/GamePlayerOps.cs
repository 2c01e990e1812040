// Stand-in for the game's game server: the player's own data (main orders 1, 3, 11, 13, 22):
// player info, state and params, lineups, the first race chosen (its rewards), name, icon and
// icon frame, voice setting, mail binding, gift codes, daily rewards, the season rank lists, the battle records (the BattleRecords the
// account keeps: their list, a record with its replay, the newest, the ranked win/lose counts;
// the world's elite records for the live list, their replays counted as views, and votes),
// client data, buffs, quick messages, the feedback (kept with the account); GM commands are
// refused (no account is a GM). Each answer is made from the account's state, which the requests
// change.
using System;
using System.Collections.Generic;
using Common;
using OBLANOR.p001_BasicOp;
using OBLANOR.p003_NormalOp;
using OBLANOR.p011_ClientDataOp;
using OBLANOR.p013_ChatOp;
using OBLANOR.p022_BuffOp;
using ZALSALIO;
using ZALSALIO.p001_BasicOp;
using ZALSALIO.p001_NormalOp;
using ZALSALIO.p003_NormalOp;
using ZALSALIO.p006_MailOp;
using ZALSALIO.p011_ClientDataOp;
using ZALSALIO.p013_ChatOp;
using ZALSALIO.p022_BuffOp;

namespace WCG.Servers
{
    /// <summary>
    /// Registers the player's own requests and answers each one from the session's account,
    /// changing that account's params, currencies and items through World's setParam, pay, grant
    /// and grantAll. A day is a whole 86400-second span of World.nowSec, so the daily grade reward
    /// and the first-win reward both turn over when today() changes. Rank lists, season ranks and
    /// battle statistics are rebuilt on each request by scanning every account and its
    /// BattleRecords; a season rank calls _seasonsPlayed once for every other account. Errors go
    /// back in the answer's error code, but a lookup of an unknown player, feedback and a client
    /// log get no answer.
    /// </summary>
    public class GamePlayerOps
    {
        // EWCGErrorType
        private const int ERR_NONE = 0;
        private const int ERR_UNKNOWN = 4;
        private const int ERR_BATTLERECORD_INVALID_RECORD_ID = 300;
        private const int ERR_RENAME_NAME_EMPTY = 400;
        private const int ERR_RENAME_LENGTH_TOO_LONG = 401;
        private const int ERR_RENAME_NAME_DUPLICATED = 403;
        private const int ERR_RENAME_GEM_NOT_ENOUGHT = 404;
        private const int ERR_EMAIL_ADDR_ERROR = 803;
        private const int ERR_CLIENTDATA_QUERY_INVALID_INDEX = 1300;
        private const int ERR_CLIENTDATA_SAVE_INVALID_INDEX = 1301;
        private const int ERR_CHANGEICON_ICON_NOT_OWNED = 1401;
        private const int ERR_ELITE_BATTLERECORD_INVALID = 1500;
        private const int ERR_GIFTCODE_PHP_RETURN_NOT_EXISTS = 2201;
        private const int ERR_GIFTCODE_PHP_RETURN_USED = 2202;
        private const int ERR_DAILY_LADDER_GRADE_REWARD_DATE_ERROR = 2601;
        private const int ERR_DAILY_LADDER_GRADE_REWARD_CHECK_FETCH_ERROR = 2602;
        private const int ERR_DAILY_BATTLE_FIRST_WIN_REWARD_DATE_ERROR = 2701;
        private const int ERR_DAILY_BATTLE_FIRST_WIN_REWARD_NOT_BATTLE_WIN = 2702;

        // EWCGDailyFirstWinState
        private const int FIRST_WIN_NO_FINISHED = 1;
        private const int FIRST_WIN_FINISHED = 2;
        private const int FIRST_WIN_REWARDED = 3;

        private const int NAME_MAX_LENGTH = 16;
        // OnGainItemList sources are the client's; the stand-in names none of its own
        private const int GAIN_SOURCE_NONE = 0;
        // EWCGGainRewardSource
        private const int GAIN_SOURCE_SELECT_RACE = 0;
        // EWCGPlayerParam
        private const int PARAM_ORIGINAL_SELECT_RACE = 16;
        // EWCGRoomType
        private const int ROOM_LADDER = 0;

        private World _m_wWorld;
        // race id -> what choosing it first gives (servers.json's selectRaceRewards)
        private Dictionary<long, List<ZALSALIO_UniformItem>> _m_dSelectRaceRewards = new Dictionary<long, List<ZALSALIO_UniformItem>>();

        public GamePlayerOps(World _world, MessageTable<ClientSession> _table)
        {
            _m_wWorld = _world;
            ServerData._readEntries(_world.settings.dataFile, "selectRaceRewards", _p => _m_dSelectRaceRewards[long.Parse(_p.Name)] = ServerData._readUniformItems(_p.Value));
            _table.on<OBLANOR_001_004_ReqTutorialDataBuriedPoint>(_onTutorialDataBuriedPoint);
            _table.on<OBLANOR_001_005_ReqUserState>(_onReqUserState);
            _table.on<OBLANOR_001_006_ReqLookUpOtherPlayerInfo>(_onLookUpOtherPlayerInfo);
            _table.on<OBLANOR_001_007_ReqDealRemoteEffect>(_onDealRemoteEffect);
            _table.on<OBLANOR_001_008_ReqSetParam>(_onSetParam);
            _table.on<OBLANOR_001_011_ReqQualifyingOpenState>(_onQualifyingOpenState);

            _table.on<OBLANOR_003_001_ReqNormalBattleRecords>(_onNormalBattleRecords);
            _table.on<OBLANOR_003_002_ReqNormalBattleRecordDetail>(_onNormalBattleRecordDetail);
            _table.on<OBLANOR_003_003_ReqPlayerInfo>(_onReqPlayerInfo);
            _table.on<OBLANOR_003_004_ReqRename>(_onRename);
            _table.on<OBLANOR_003_005_ReqGmCommand>(_onGmCommand);
            _table.on<OBLANOR_003_006_ReqQueryLineups>(_onQueryLineups);
            _table.on<OBLANOR_003_008_ReqSeasonRankList>(_onSeasonRankList);
            _table.on<OBLANOR_003_010_ReqQueryOwnedIcons>(_onQueryOwnedIcons);
            _table.on<OBLANOR_003_011_ReqChangeIcon>(_onChangeIcon);
            _table.on<OBLANOR_003_012_ReqQueryPlayerParams>(_onQueryPlayerParams);
            _table.on<OBLANOR_003_014_ReqBindingMail>(_onBindingMail);
            _table.on<OBLANOR_003_015_ReqQueryBindingInfo>(_onQueryBindingInfo);
            _table.on<OBLANOR_003_016_ReqEliteBattleRecords>(_onEliteBattleRecords);
            _table.on<OBLANOR_003_017_ReqEliteBattleRecordDetail>(_onEliteBattleRecordDetail);
            _table.on<OBLANOR_003_018_ReqNewestPlayerBattleRecord>(_onNewestPlayerBattleRecord);
            _table.on<OBLANOR_003_019_ReqSetVoiceSetting>(_onSetVoiceSetting);
            _table.on<OBLANOR_003_020_ReqSaveLineup>(_onSaveLineup);
            _table.on<OBLANOR_003_022_ReqGetGiftByCode>(_onGetGiftByCode);
            _table.on<OBLANOR_003_023_ReqDailyLadderGradeReward>(_onDailyLadderGradeReward);
            _table.on<OBLANOR_003_024_ReqFetchDailyLadderGradeReward>(_onFetchDailyLadderGradeReward);
            _table.on<OBLANOR_003_025_ReqDailyMatchFirstWinLvlReward>(_onDailyMatchFirstWinLvlReward);
            _table.on<OBLANOR_003_026_ReqFetchDailyMatchFirstWinLvlReward>(_onFetchDailyMatchFirstWinLvlReward);
            _table.on<OBLANOR_003_027_ReqBattleStatList>(_onBattleStatList);
            _table.on<OBLANOR_003_028_ReqSeasonRankList>(_onOwnSeasonRankList);
            _table.on<OBLANOR_003_029_ReqIconBgkList>(_onIconBgkList);
            _table.on<OBLANOR_003_031_ReqChgIconBgk>(_onChgIconBgk);
            _table.on<OBLANOR_003_032_ReqReportPlayer>(_onReportPlayer);
            _table.on<OBLANOR_003_035_ReqQueryClientVersion>(_onQueryClientVersion);
            _table.on<OBLANOR_003_036_ReqQuickFeedBack>(_onQuickFeedBack);
            _table.on<OBLANOR_003_037_ReqSelectRace>(_onSelectRace);
            _table.on<OBLANOR_003_038_ReqVoteEliteBattleRecord>(_onVoteEliteBattleRecord);

            _table.on<OBLANOR_011_001_ReqQueryClientData>(_onQueryClientData);
            _table.on<OBLANOR_011_002_ReqSaveClientData>(_onSaveClientData);
            _table.on<OBLANOR_011_003_ReqSaveClientLog>(_onSaveClientLog);

            _table.on<OBLANOR_013_020_ReqBattleQuickMessageInfo>(_onBattleQuickMessageInfo);
            _table.on<OBLANOR_013_021_ReqChangeBattleQuickMessageInfo>(_onChangeBattleQuickMessageInfo);

            _table.on<OBLANOR_022_001_ReqBuffList>(_onBuffList);
        }

        public static int secondsToNextDay()
        {
            return 86400 - World.nowSec() % 86400;
        }

        public static int today()
        {
            return World.nowSec() / 86400;
        }

        #region 001
        private void _onTutorialDataBuriedPoint(ClientSession _s, OBLANOR_001_004_ReqTutorialDataBuriedPoint _msg)
        {
            Console.WriteLine("[game] uid " + _s.account.uid + " passed tutorial point " + _msg.getBuriedPointID());
            _s.send(new ZALSALIO_001_004_RetTutorialDataBuriedPoint());
        }

        private void _onReqUserState(ClientSession _s, OBLANOR_001_005_ReqUserState _msg)
        {
            ZALSALIO_001_005_RetUserState _ret = new ZALSALIO_001_005_RetUserState();
            _ret.setActionState(_s.account.actionState);
            _ret.setActionStateTime(_s.account.actionStateTime);
            _ret.setTeamState(_s.account.teamState);
            _ret.setTeamStateTime(_s.account.teamStateTime);
            _s.send(_ret);
        }

        /// <summary>
        /// Unknown players get no answer (the answer has no error field).
        /// </summary>
        private void _onLookUpOtherPlayerInfo(ClientSession _s, OBLANOR_001_006_ReqLookUpOtherPlayerInfo _msg)
        {
            Account _other = _m_wWorld.findAccount(_msg.getTUid());
            if (null == _other)
                return;

            ZALSALIO_001_006_Inter_PlayerInfo _info = new ZALSALIO_001_006_Inter_PlayerInfo();
            _info.setUid(_other.uid);
            _info.setPlayerName(_other.playerName);
            _info.setExp(_other.getCurrency(World.CURRENCY_P_EXP));
            Guild _guild;
            if (0 != _other.guildId && _m_wWorld.guilds.TryGetValue(_other.guildId, out _guild))
            {
                _info.setGuildId(_guild.guildId);
                _info.setGuildName(_guild.name);
            }
            ZALSALIO_001_006_RetLookUpOtherPlayerInfo _ret = new ZALSALIO_001_006_RetLookUpOtherPlayerInfo();
            _ret.setOtherPlayerInfo(_info);
            _ret.setPlayerDetailsType(_msg.getPlayerDetailsType());
            _s.send(_ret);
        }

        private void _onDealRemoteEffect(ClientSession _s, OBLANOR_001_007_ReqDealRemoteEffect _msg)
        {
            ZALSALIO_001_007_RetDealRemoteEffectRes _ret = new ZALSALIO_001_007_RetDealRemoteEffectRes();
            _ret.setClientSerialize(_msg.getClientSerialize());
            _ret.setEffectId(_msg.getEffectId());
            _ret.setErr(ERR_NONE);
            _s.send(_ret);
        }

        private void _onSetParam(ClientSession _s, OBLANOR_001_008_ReqSetParam _msg)
        {
            _m_wWorld.setParam(_s.account, _msg.getParamIndex(), _msg.getParamValue());
            ZALSALIO_001_008_RetSetParam _ret = new ZALSALIO_001_008_RetSetParam();
            _ret.setErr(ERR_NONE);
            _s.send(_ret);
        }

        /// <summary>
        /// No qualifying (tournament) is run by the stand-in: none is listed as open.
        /// </summary>
        private void _onQualifyingOpenState(ClientSession _s, OBLANOR_001_011_ReqQualifyingOpenState _msg)
        {
            _s.send(new ZALSALIO_001_011_RetQualifyingOpenState());
        }
        #endregion

        #region 003
        private void _onReqPlayerInfo(ClientSession _s, OBLANOR_003_003_ReqPlayerInfo _msg)
        {
            Account _a = _s.account;
            ZALSALIO_003_003_RetPlayerInfo _ret = new ZALSALIO_003_003_RetPlayerInfo();
            _ret.setUid(_a.uid);
            _ret.setPlayerName(_a.playerName);
            World.renewForbidMatchLeft(_a);
            foreach (KeyValuePair<int, long> _c in _a.currencies)
            {
                ZALSALIO_Currency _currency = new ZALSALIO_Currency();
                _currency.setType(_c.Key);
                _currency.setValue(_c.Value);
                _ret.getCurrencys().Add(_currency);
            }
            foreach (KeyValuePair<int, long> _p in _a.playerParams)
            {
                ZALSALIO_PlayerParam _param = new ZALSALIO_PlayerParam();
                _param.setParamIndex(_p.Key);
                _param.setValue(_p.Value);
                _ret.getPlayerParams().Add(_param);
            }
            _ret.setVoiceSetting(_makeVoiceSetting(_a));
            _ret.setNextJoinGuildRemainSec(Math.Max(0, _a.nextJoinGuildSec - World.nowSec()));
            _ret.setClientVersion(null == _m_wWorld.httpServer ? 0 : _m_wWorld.httpServer.newestResVersion());
            _ret.setAdFrom(string.Empty);
            _s.send(_ret);
        }

        private void _onRename(ClientSession _s, OBLANOR_003_004_ReqRename _msg)
        {
            Account _a = _s.account;
            string _name = null == _msg.getNewName() ? string.Empty : _msg.getNewName().Trim();
            int _err = ERR_NONE;
            // the first rename is free, later ones cost the rename price
            bool _isFree = _a.getParam(World.PARAM_RENAME_COUNT) <= 0;
            if (_name.Length == 0)
                _err = ERR_RENAME_NAME_EMPTY;
            else if (_name.Length > NAME_MAX_LENGTH)
                _err = ERR_RENAME_LENGTH_TOO_LONG;
            else if (null != _m_wWorld.findByPlayerName(_name) && _m_wWorld.findByPlayerName(_name) != _a)
                _err = ERR_RENAME_NAME_DUPLICATED;
            else if (!_isFree && _a.getCurrency(_m_wWorld.data.renameCurrency) < _m_wWorld.data.renamePrice)
                _err = ERR_RENAME_GEM_NOT_ENOUGHT;

            if (ERR_NONE == _err)
            {
                if (!_isFree)
                    _m_wWorld.pay(_a, _m_wWorld.data.renameCurrency, _m_wWorld.data.renamePrice);
                _a.playerName = _name;
                _m_wWorld.setParam(_a, World.PARAM_RENAME_COUNT, _a.getParam(World.PARAM_RENAME_COUNT) + 1);
            }
            ZALSALIO_003_004_RetRename _ret = new ZALSALIO_003_004_RetRename();
            _ret.setErrCode(_err);
            _ret.setNewName(_a.playerName);
            _s.send(_ret);
        }

        /// <summary>
        /// No account is a GM: every GM command is refused.
        /// </summary>
        private void _onGmCommand(ClientSession _s, OBLANOR_003_005_ReqGmCommand _msg)
        {
            ZALSALIO_003_005_RetGmCommand _ret = new ZALSALIO_003_005_RetGmCommand();
            _ret.setResult("refused: not a GM");
            _s.send(_ret);
        }

        private void _onQueryLineups(ClientSession _s, OBLANOR_003_006_ReqQueryLineups _msg)
        {
            Account _a = _s.account;
            ZALSALIO_003_006_RetQueryLineups _ret = new ZALSALIO_003_006_RetQueryLineups();
            _ret.setSelectedRace(_a.selectedRace);
            _ret.setSelectedTeamConfigID(_a.selectedTeamConfigID);
            foreach (KeyValuePair<KeyValuePair<long, long>, Common_Lineup> _l in _a.lineups)
            {
                ZALSALIO_003_006_RetQueryLineupItem _item = new ZALSALIO_003_006_RetQueryLineupItem();
                _item.setSelectedTeamConfigID(_l.Key.Key);
                _item.setLineUp(_l.Value);
                _ret.getLineups().Add(_item);
            }
            _s.send(_ret);
        }

        /// <summary>
        /// A lineup of the account's usable cards (unlocked, or with uses left, as the client's
        /// WCGCardInfo.isCanUse) is kept for its team config and race, and becomes the selected
        /// one; any other is refused.
        /// </summary>
        private void _onSaveLineup(ClientSession _s, OBLANOR_003_020_ReqSaveLineup _msg)
        {
            Account _a = _s.account;
            Common_Lineup _lineup = _msg.getLineup();
            int _err = canUseAll(_a, _lineup) ? ERR_NONE : ERR_UNKNOWN;
            if (ERR_NONE == _err)
            {
                _a.lineups[new KeyValuePair<long, long>(_msg.getTeamConfigID(), _lineup.getRaceId())] = _lineup;
                _a.selectedTeamConfigID = _msg.getTeamConfigID();
                _a.selectedRace = _lineup.getRaceId();
            }
            ZALSALIO_003_020_RetSaveLineup _ret = new ZALSALIO_003_020_RetSaveLineup();
            _ret.setErrCode(_err);
            _s.send(_ret);
        }

        /// <summary>
        /// Whether every card of the lineup is one the account can use (unlocked, or with uses
        /// left, as the client's WCGCardInfo.isCanUse).
        /// </summary>
        internal static bool canUseAll(Account _a, Common_Lineup _lineup)
        {
            List<Common_ActorInfo> _actors = new List<Common_ActorInfo>(_lineup.getActorList());
            _actors.AddRange(_lineup.getHeroActorList());
            foreach (Common_ActorInfo _actor in _actors)
            {
                ZALSALIO_PlayerCardInfo _card;
                if (null == _actor || !_a.cards.TryGetValue(_actor.getActorId(), out _card) || !(_card.getIsUnLocked() || _card.getCanUseNum() > 0))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Every account, by grade, star honour and legend score, from _msg.start for _msg.size.
        /// </summary>
        private void _onSeasonRankList(ClientSession _s, OBLANOR_003_008_ReqSeasonRankList _msg)
        {
            List<Account> _all = new List<Account>(_m_wWorld.accounts.Values);
            _all.Sort((a, b) =>
            {
                int _c = b.getParam(World.PARAM_GRADES).CompareTo(a.getParam(World.PARAM_GRADES));
                if (0 == _c) _c = b.getParam(World.PARAM_STARHONER).CompareTo(a.getParam(World.PARAM_STARHONER));
                if (0 == _c) _c = b.getParam(World.PARAM_LEGENDSCORE).CompareTo(a.getParam(World.PARAM_LEGENDSCORE));
                if (0 == _c) _c = a.uid.CompareTo(b.uid);
                return _c;
            });
            ZALSALIO_003_008_RetSeasonRankList _ret = new ZALSALIO_003_008_RetSeasonRankList();
            List<ZALSALIO_RankInfo> _list = new List<ZALSALIO_RankInfo>();
            for (int i = Math.Max(0, _msg.getStart()); i < _all.Count && i < _msg.getStart() + _msg.getSize(); i++)
            {
                ZALSALIO_RankInfo _rank = new ZALSALIO_RankInfo();
                _rank.setUid(_all[i].uid);
                _rank.setRank(i + 1);
                _rank.setPlayername(_all[i].playerName);
                _rank.setGrades(_all[i].getParam(World.PARAM_GRADES));
                _rank.setStarhoner(_all[i].getParam(World.PARAM_STARHONER));
                _rank.setLegendscore(_all[i].getParam(World.PARAM_LEGENDSCORE));
                _rank.setIcon(_all[i].getParam(World.PARAM_ICON));
                _rank.setIconBgk(_all[i].getParam(World.PARAM_ICON_BGK));
                _list.Add(_rank);
            }
            _ret.setRankList(_list);
            _s.send(_ret);
        }

        private void _onQueryOwnedIcons(ClientSession _s, OBLANOR_003_010_ReqQueryOwnedIcons _msg)
        {
            ZALSALIO_003_010_RetQueryOwnedIcons _ret = new ZALSALIO_003_010_RetQueryOwnedIcons();
            _ret.setIcons(new List<long>(_s.account.icons));
            _s.send(_ret);
        }

        private void _onChangeIcon(ClientSession _s, OBLANOR_003_011_ReqChangeIcon _msg)
        {
            ZALSALIO_003_011_RetChangeIcon _ret = new ZALSALIO_003_011_RetChangeIcon();
            if (!_s.account.icons.Contains(_msg.getNewIcon()))
            {
                _ret.setErrorCode(ERR_CHANGEICON_ICON_NOT_OWNED);
            }
            else
            {
                _m_wWorld.setParam(_s.account, World.PARAM_ICON, _msg.getNewIcon());
                _ret.setErrorCode(ERR_NONE);
            }
            _s.send(_ret);
        }

        /// <summary>
        /// The answer holds no params: each param is sent again as OnPlayerParamUpdated.
        /// </summary>
        private void _onQueryPlayerParams(ClientSession _s, OBLANOR_003_012_ReqQueryPlayerParams _msg)
        {
            World.renewForbidMatchLeft(_s.account);
            foreach (KeyValuePair<int, long> _p in new List<KeyValuePair<int, long>>(_s.account.playerParams))
                _m_wWorld.setParam(_s.account, _p.Key, _p.Value);
            _s.send(new ZALSALIO_003_012_RetQueryPlayerParams());
        }

        private void _onBindingMail(ClientSession _s, OBLANOR_003_014_ReqBindingMail _msg)
        {
            string _addr = null == _msg.getEmailaddr() ? string.Empty : _msg.getEmailaddr().Trim();
            int _err = ERR_NONE;
            if (_addr.Length == 0 || !_addr.Contains("@"))
            {
                _err = ERR_EMAIL_ADDR_ERROR;
            }
            else
            {
                foreach (Account _other in _m_wWorld.accounts.Values)
                {
                    if (_other != _s.account && string.Equals(_other.bindingMail, _addr, StringComparison.OrdinalIgnoreCase))
                        _err = ERR_EMAIL_ADDR_ERROR;
                }
            }
            if (ERR_NONE == _err)
                _s.account.bindingMail = _addr;
            ZALSALIO_003_014_RetBindingMail _ret = new ZALSALIO_003_014_RetBindingMail();
            _ret.setErrCode(_err);
            _s.send(_ret);
        }

        private void _onQueryBindingInfo(ClientSession _s, OBLANOR_003_015_ReqQueryBindingInfo _msg)
        {
            ZALSALIO_003_015_RetQueryBindingInfo _ret = new ZALSALIO_003_015_RetQueryBindingInfo();
            _ret.setEmailaddr(_s.account.bindingMail);
            _s.send(_ret);
        }

        /// <summary>
        /// The battles the account played or watched (BattleRecord), the newest first.
        /// </summary>
        private void _onNormalBattleRecords(ClientSession _s, OBLANOR_003_001_ReqNormalBattleRecords _msg)
        {
            ZALSALIO_003_001_RetNormalBattleRecords _ret = new ZALSALIO_003_001_RetNormalBattleRecords();
            for (int i = _s.account.battleRecords.Count - 1; i >= 0; i--)
                _ret.addRecords(_s.account.battleRecords[i].info(_s.account.uid));
            _s.send(_ret);
        }

        /// <summary>
        /// One of the account's records, with the battle's messages for its replay.
        /// </summary>
        private void _onNormalBattleRecordDetail(ClientSession _s, OBLANOR_003_002_ReqNormalBattleRecordDetail _msg)
        {
            BattleRecord _record = _s.account.battleRecords.Find(_r => _r.recordId == _msg.getRecordId());
            ZALSALIO_003_002_RetNormalBattleRecordDetail _ret = new ZALSALIO_003_002_RetNormalBattleRecordDetail();
            _ret.setErrCode(null == _record ? ERR_BATTLERECORD_INVALID_RECORD_ID : ERR_NONE);
            _ret.setRecordId(_msg.getRecordId());
            _ret.setSRecord(null == _record ? string.Empty : _record.data());
            _s.send(_ret);
        }

        /// <summary>
        /// The live list: the world's elite records (BattleRecord.isElite) whose camps hold as
        /// many players as the type asks (EWCGLiveCompetitionType), the newest first, a page at a
        /// time, as the asking account sees them.
        /// </summary>
        private void _onEliteBattleRecords(ClientSession _s, OBLANOR_003_016_ReqEliteBattleRecords _msg)
        {
            List<BattleRecord> _records = _eliteRecords().FindAll(_r => _r.camps[0].getPlayers().Count == _msg.getType());
            _records.Sort((_a, _b) => _b.endTimeSec != _a.endTimeSec ? _b.endTimeSec.CompareTo(_a.endTimeSec) : _b.recordId.CompareTo(_a.recordId));
            int _size = Math.Max(1, _msg.getPageSize());
            List<ZALSALIO_EliteBattleRecordInfo> _page = new List<ZALSALIO_EliteBattleRecordInfo>();
            for (int i = (_msg.getReqPage() - 1) * _size; i >= 0 && i < _records.Count && _page.Count < _size; i++)
                _page.Add(_records[i].eliteInfo(_s.account.uid));
            ZALSALIO_003_016_RetEliteBattleRecords _ret = new ZALSALIO_003_016_RetEliteBattleRecords();
            _ret.setType(_msg.getType());
            _ret.setCurPage(_msg.getReqPage());
            _ret.setTotalPage((_records.Count + _size - 1) / _size);
            _ret.setRecords(_page);
            _s.send(_ret);
        }

        /// <summary>
        /// An elite record's messages for its replay, as 003_002 gives them; the view is counted.
        /// </summary>
        private void _onEliteBattleRecordDetail(ClientSession _s, OBLANOR_003_017_ReqEliteBattleRecordDetail _msg)
        {
            BattleRecord _record = _eliteRecords().Find(_r => _r.recordId == _msg.getRecordId());
            if (null != _record)
            {
                _record.viewCount++;
                _record.viewerUids.Add(_s.account.uid);
            }
            ZALSALIO_003_017_RetEliteBattleRecordDetail _ret = new ZALSALIO_003_017_RetEliteBattleRecordDetail();
            _ret.setErrCode(null == _record ? ERR_ELITE_BATTLERECORD_INVALID : ERR_NONE);
            _ret.setRecordId(_msg.getRecordId());
            _ret.setSRecord(null == _record ? string.Empty : _record.data());
            _s.send(_ret);
        }

        /// <summary>
        /// A vote for an elite record, one per account; the answer is its votes.
        /// </summary>
        private void _onVoteEliteBattleRecord(ClientSession _s, OBLANOR_003_038_ReqVoteEliteBattleRecord _msg)
        {
            BattleRecord _record = _eliteRecords().Find(_r => _r.recordId == _msg.getRecordId());
            if (null != _record)
                _record.voterUids.Add(_s.account.uid);
            ZALSALIO_003_038_RetVoteEliteBattleRecord _ret = new ZALSALIO_003_038_RetVoteEliteBattleRecord();
            _ret.setErrCode(null == _record ? ERR_ELITE_BATTLERECORD_INVALID : ERR_NONE);
            _ret.setRecordId(_msg.getRecordId());
            _ret.setVoteNum(null == _record ? 0 : _record.voterUids.Count);
            _s.send(_ret);
        }

        /// <summary>
        /// The elite records the accounts keep, each once.
        /// </summary>
        private List<BattleRecord> _eliteRecords()
        {
            List<BattleRecord> _records = new List<BattleRecord>();
            foreach (Account _a in _m_wWorld.accounts.Values)
                foreach (BattleRecord _record in _a.battleRecords)
                    if (_record.isElite() && !_records.Contains(_record))
                        _records.Add(_record);
            return _records;
        }

        private void _onNewestPlayerBattleRecord(ClientSession _s, OBLANOR_003_018_ReqNewestPlayerBattleRecord _msg)
        {
            List<BattleRecord> _records = _s.account.battleRecords;
            ZALSALIO_003_018_RetNewestPlayerBattleRecord _ret = new ZALSALIO_003_018_RetNewestPlayerBattleRecord();
            _ret.setRecordId(0 == _records.Count ? 0 : _records[_records.Count - 1].recordId);
            _s.send(_ret);
        }

        /// <summary>
        /// The account's ranked battles (its records it played), won, lost and drawn, by the
        /// players of a camp (EBattleStastic LADDER_ONE2ONE_ALL, TWO2TWO_ALL, THREE2THREE_ALL).
        /// </summary>
        private void _onBattleStatList(ClientSession _s, OBLANOR_003_027_ReqBattleStatList _msg)
        {
            ZALSALIO_003_027_RetBattleStatList _ret = new ZALSALIO_003_027_RetBattleStatList();
            List<ZALSALIO_BattleStatInfo> _stats = new List<ZALSALIO_BattleStatInfo>();
            foreach (BattleRecord _record in _s.account.battleRecords)
            {
                int _camp = _record.campOf(_s.account.uid);
                if (ROOM_LADDER != _record.roomType || _camp < 0)
                    continue;
                int _type = _record.camps[_camp].getPlayers().Count - 1;
                ZALSALIO_BattleStatInfo _stat = _stats.Find(_x => _x.getStatType() == _type);
                if (null == _stat)
                {
                    _stat = new ZALSALIO_BattleStatInfo();
                    _stat.setStatType(_type);
                    _stats.Add(_stat);
                }
                if (_record.winCampIndex < 0)
                    _stat.setDraw(_stat.getDraw() + 1);
                else if (_record.winCampIndex == _camp)
                    _stat.setWin(_stat.getWin() + 1);
                else
                    _stat.setLose(_stat.getLose() + 1);
            }
            _ret.setStatList(_stats);
            _s.send(_ret);
        }

        /// <summary>
        /// Each season the account played ranked battles in: the grade, stars and legend score
        /// its last ranked battle of the season left, and its rank among the accounts that played
        /// that season, ordered as the rank list orders them.
        /// </summary>
        private void _onOwnSeasonRankList(ClientSession _s, OBLANOR_003_028_ReqSeasonRankList _msg)
        {
            List<ZALSALIO_SeasonRankInfo> _list = new List<ZALSALIO_SeasonRankInfo>();
            foreach (KeyValuePair<int, ZALSALIO_NormalBattleRecordPlayerInfo> _own in _seasonsPlayed(_m_wWorld, _s.account))
            {
                ZALSALIO_NormalBattleRecordPlayerInfo _p = _own.Value;
                ZALSALIO_SeasonRankInfo _info = new ZALSALIO_SeasonRankInfo();
                _info.setSeaonId(_own.Key);
                _info.setRank(_seasonRank(_m_wWorld, _s.account, _own.Key, _p));
                _info.setGrade(_p.getGrade());
                _info.setStar(_p.getStarHonor());
                _info.setLegendScore((int)_p.getLegendScore());
                _list.Add(_info);
            }
            ZALSALIO_003_028_RetSeasonRankList _ret = new ZALSALIO_003_028_RetSeasonRankList();
            _ret.setRankList(_list);
            _s.send(_ret);
        }

        /// <summary>
        /// Season id (servers.json's seasons) -> the account as its last ranked battle of that
        /// season left it.
        /// </summary>
        internal static Dictionary<int, ZALSALIO_NormalBattleRecordPlayerInfo> _seasonsPlayed(World _world, Account _a)
        {
            Dictionary<int, ZALSALIO_NormalBattleRecordPlayerInfo> _seasons = new Dictionary<int, ZALSALIO_NormalBattleRecordPlayerInfo>();
            foreach (BattleRecord _record in _a.battleRecords)
            {
                int _camp = _record.campOf(_a.uid);
                if (ROOM_LADDER != _record.roomType || _camp < 0)
                    continue;
                _seasons[_world.data.seasonAt(_record.endTimeSec)] = _record.camps[_camp].getPlayers().Find(_p => _p.getUid() == _a.uid);
            }
            return _seasons;
        }

        /// <summary>
        /// The rank of _a (_p: as the season left it) among the accounts that played the season,
        /// ordered as the rank list orders them.
        /// </summary>
        internal static int _seasonRank(World _world, Account _a, int _season, ZALSALIO_NormalBattleRecordPlayerInfo _p)
        {
            int _rank = 1;
            foreach (Account _other in _world.accounts.Values)
            {
                ZALSALIO_NormalBattleRecordPlayerInfo _o;
                if (_other != _a && _seasonsPlayed(_world, _other).TryGetValue(_season, out _o)
                    && (_o.getGrade() != _p.getGrade() ? _o.getGrade() > _p.getGrade()
                        : _o.getStarHonor() != _p.getStarHonor() ? _o.getStarHonor() > _p.getStarHonor()
                        : _o.getLegendScore() != _p.getLegendScore() ? _o.getLegendScore() > _p.getLegendScore()
                        : _other.uid < _a.uid))
                    _rank++;
            }
            return _rank;
        }

        private void _onSetVoiceSetting(ClientSession _s, OBLANOR_003_019_ReqSetVoiceSetting _msg)
        {
            _s.account.isMicroOn = _msg.getVoiceSetting().getIsMicroOn();
            _s.account.isSpeakerOn = _msg.getVoiceSetting().getIsSpeakerOn();
            ZALSALIO_003_019_RetSetVoiceSetting _ret = new ZALSALIO_003_019_RetSetVoiceSetting();
            _ret.setErrCode(ERR_NONE);
            _ret.setVoiceSetting(_makeVoiceSetting(_s.account));
            _s.send(_ret);
        }

        /// <summary>
        /// The servers' gift codes (ServerData.giftCodes), each good once per account.
        /// </summary>
        private void _onGetGiftByCode(ClientSession _s, OBLANOR_003_022_ReqGetGiftByCode _msg)
        {
            string _code = null == _msg.getGiftCode() ? string.Empty : _msg.getGiftCode().Trim();
            List<ZALSALIO_UniformItem> _items;
            int _err = ERR_NONE;
            if (!_m_wWorld.data.giftCodes.TryGetValue(_code, out _items))
                _err = ERR_GIFTCODE_PHP_RETURN_NOT_EXISTS;
            else if (_s.account.usedGiftCodes.Contains(_code))
                _err = ERR_GIFTCODE_PHP_RETURN_USED;

            if (ERR_NONE == _err)
            {
                _s.account.usedGiftCodes.Add(_code);
                _m_wWorld.grantAll(_s.account, _items, GAIN_SOURCE_NONE);
            }
            ZALSALIO_003_022_RetGetGiftByCode _ret = new ZALSALIO_003_022_RetGetGiftByCode();
            _ret.setErrCode(_err);
            _s.send(_ret);
        }

        private void _onDailyLadderGradeReward(ClientSession _s, OBLANOR_003_023_ReqDailyLadderGradeReward _msg)
        {
            ZALSALIO_003_023_RetDailyLadderGradeReward _ret = new ZALSALIO_003_023_RetDailyLadderGradeReward();
            _ret.setErrCode(ERR_NONE);
            _ret.setIsFetch(_s.account.dailyGradeRewardDay == today() ? 1 : 0);
            _ret.setGrade((int)_s.account.getParam(World.PARAM_GRADES));
            _ret.setLeftSeconds(secondsToNextDay());
            _s.send(_ret);
        }

        private void _onFetchDailyLadderGradeReward(ClientSession _s, OBLANOR_003_024_ReqFetchDailyLadderGradeReward _msg)
        {
            int _err = ERR_NONE;
            if (_s.account.dailyGradeRewardDay == today())
                _err = ERR_DAILY_LADDER_GRADE_REWARD_DATE_ERROR;
            else if (_msg.getGrade() != (int)_s.account.getParam(World.PARAM_GRADES))
                _err = ERR_DAILY_LADDER_GRADE_REWARD_CHECK_FETCH_ERROR;

            if (ERR_NONE == _err)
            {
                _s.account.dailyGradeRewardDay = today();
                _m_wWorld.grantAll(_s.account, _m_wWorld.data.dailyGradeReward, GAIN_SOURCE_NONE);
            }
            ZALSALIO_003_024_RetFetchDailyLadderGradeReward _ret = new ZALSALIO_003_024_RetFetchDailyLadderGradeReward();
            _ret.setErrCode(_err);
            _s.send(_ret);
        }

        private void _onDailyMatchFirstWinLvlReward(ClientSession _s, OBLANOR_003_025_ReqDailyMatchFirstWinLvlReward _msg)
        {
            _s.send(makeFirstWinInfo(_s.account));
        }

        private void _onFetchDailyMatchFirstWinLvlReward(ClientSession _s, OBLANOR_003_026_ReqFetchDailyMatchFirstWinLvlReward _msg)
        {
            Account _a = _s.account;
            int _err = ERR_NONE;
            int _state = _firstWinState(_a);
            if (FIRST_WIN_REWARDED == _state)
                _err = ERR_DAILY_BATTLE_FIRST_WIN_REWARD_DATE_ERROR;
            else if (FIRST_WIN_FINISHED != _state)
                _err = ERR_DAILY_BATTLE_FIRST_WIN_REWARD_NOT_BATTLE_WIN;

            if (ERR_NONE == _err)
            {
                _a.firstWinRewardDay = today();
                _m_wWorld.grantAll(_a, _m_wWorld.data.dailyFirstWinReward, GAIN_SOURCE_NONE);
            }
            ZALSALIO_003_026_RetFetchDailyMatchFirstWinLvlReward _ret = new ZALSALIO_003_026_RetFetchDailyMatchFirstWinLvlReward();
            _ret.setErrCode(_err);
            _s.send(_ret);
            if (ERR_NONE == _err)
                _s.send(makeFirstWinInfo(_a));
        }

        private static int _firstWinState(Account _a)
        {
            if (_a.firstWinRewardDay == today())
                return FIRST_WIN_REWARDED;
            return _a.firstWinDay == today() ? FIRST_WIN_FINISHED : FIRST_WIN_NO_FINISHED;
        }

        /// <summary>
        /// The account's first win of the day: its state, level and the time to the next day.
        /// </summary>
        public static ZALSALIO_003_025_RetDailyMatchFirstWinLvlReward makeFirstWinInfo(Account _a)
        {
            ZALSALIO_003_025_RetDailyMatchFirstWinLvlReward _ret = new ZALSALIO_003_025_RetDailyMatchFirstWinLvlReward();
            _ret.setErrCode(ERR_NONE);
            _ret.setState(_firstWinState(_a));
            _ret.setFinishLvl(_a.firstWinLvl);
            _ret.setLeftSeconds(secondsToNextDay());
            return _ret;
        }

        private void _onIconBgkList(ClientSession _s, OBLANOR_003_029_ReqIconBgkList _msg)
        {
            ZALSALIO_003_029_RetIconBgkList _ret = new ZALSALIO_003_029_RetIconBgkList();
            List<Common_IconBgk> _list = new List<Common_IconBgk>();
            foreach (long _id in _s.account.iconBgks)
            {
                Common_IconBgk _bgk = new Common_IconBgk();
                _bgk.setIconBgk(_id);
                _bgk.setLeftTimeS(0);
                _list.Add(_bgk);
            }
            _ret.setIconBgks(_list);
            _s.send(_ret);
        }

        private void _onChgIconBgk(ClientSession _s, OBLANOR_003_031_ReqChgIconBgk _msg)
        {
            ZALSALIO_003_031_RetChgIconBgk _ret = new ZALSALIO_003_031_RetChgIconBgk();
            if (0 != _msg.getIconBgk() && !_s.account.iconBgks.Contains(_msg.getIconBgk()))
            {
                _ret.setErrCode(ERR_CHANGEICON_ICON_NOT_OWNED);
                _ret.setIconBgk(_s.account.getParam(World.PARAM_ICON_BGK));
            }
            else
            {
                _m_wWorld.setParam(_s.account, World.PARAM_ICON_BGK, _msg.getIconBgk());
                _ret.setErrCode(ERR_NONE);
                _ret.setIconBgk(_msg.getIconBgk());
            }
            _s.send(_ret);
        }

        private void _onReportPlayer(ClientSession _s, OBLANOR_003_032_ReqReportPlayer _msg)
        {
            Console.WriteLine("[game] uid " + _s.account.uid + " reports uid " + _msg.getTargetUid() + " (type " + _msg.getReportType() + "): " + _msg.getContent());
            ZALSALIO_003_032_RetReportPlayer _ret = new ZALSALIO_003_032_RetReportPlayer();
            _ret.setErr(null == _m_wWorld.findAccount(_msg.getTargetUid()) ? ERR_UNKNOWN : ERR_NONE);
            _s.send(_ret);
        }

        private void _onQueryClientVersion(ClientSession _s, OBLANOR_003_035_ReqQueryClientVersion _msg)
        {
            ZALSALIO_003_035_RetQueryClientVersion _ret = new ZALSALIO_003_035_RetQueryClientVersion();
            _ret.setErr(ERR_NONE);
            _ret.setVersion(null == _m_wWorld.httpServer ? 0 : _m_wWorld.httpServer.newestResVersion());
            _s.send(_ret);
        }

        /// <summary>
        /// Feedback has no answer; it is logged.
        /// </summary>
        private void _onQuickFeedBack(ClientSession _s, OBLANOR_003_036_ReqQuickFeedBack _msg)
        {
            Console.WriteLine("[game] feedback from uid " + _s.account.uid + " (" + _msg.getContact_id() + " " + _msg.getContact_string() + "): " + _msg.getDesc());
            _s.account.feedbacks.Add(_msg);
        }

        /// <summary>
        /// The account's first choice of a race (its ORIGINAL_SELECT_RACE still 0) keeps the race as
        /// the original one and gives what selectRaceRewards lists for it, in one OnGainItemList of
        /// source SELECT_RACE; a race the table lacks, or a second choice, is refused.
        /// </summary>
        private void _onSelectRace(ClientSession _s, OBLANOR_003_037_ReqSelectRace _msg)
        {
            ZALSALIO_003_037_RetSelectRace _ret = new ZALSALIO_003_037_RetSelectRace();
            _ret.setRaceId(_msg.getRaceId());
            List<ZALSALIO_UniformItem> _rewards;
            if (0 != _s.account.getParam(PARAM_ORIGINAL_SELECT_RACE) || !_m_dSelectRaceRewards.TryGetValue(_msg.getRaceId(), out _rewards))
            {
                _ret.setErrCode(ERR_UNKNOWN);
                _s.send(_ret);
                return;
            }
            _s.account.selectedRace = _msg.getRaceId();
            _m_wWorld.setParam(_s.account, World.PARAM_LATEST_SELECTED_RACE, _msg.getRaceId());
            _m_wWorld.setParam(_s.account, PARAM_ORIGINAL_SELECT_RACE, _msg.getRaceId());
            _ret.setErrCode(ERR_NONE);
            _s.send(_ret);
            ZALSALIO_003_062_OnGainItemList _gain = new ZALSALIO_003_062_OnGainItemList();
            _gain.setResource(GAIN_SOURCE_SELECT_RACE);
            foreach (ZALSALIO_UniformItem _item in _rewards)
                _m_wWorld.grant(_s.account, _item.getUniformId(), _item.getCount(), _gain.getItemList());
            _s.send(_gain);
        }
        #endregion

        #region 011 client data (EWCGClientDataType: 0 tutorial, 1 PVE chapter clicks)
        private void _onQueryClientData(ClientSession _s, OBLANOR_011_001_ReqQueryClientData _msg)
        {
            ZALSALIO_011_001_RetQueryClientData _ret = new ZALSALIO_011_001_RetQueryClientData();
            _ret.setIndex(_msg.getIndex());
            if (_msg.getIndex() < 0)
            {
                _ret.setErrorCode(ERR_CLIENTDATA_QUERY_INVALID_INDEX);
                _ret.setData(new byte[0]);
            }
            else
            {
                byte[] _data;
                _ret.setErrorCode(ERR_NONE);
                _ret.setData(_s.account.clientData.TryGetValue(_msg.getIndex(), out _data) ? _data : new byte[0]);
            }
            _s.send(_ret);
        }

        private void _onSaveClientData(ClientSession _s, OBLANOR_011_002_ReqSaveClientData _msg)
        {
            ZALSALIO_011_002_RetQueryClientData _ret = new ZALSALIO_011_002_RetQueryClientData();
            if (_msg.getIndex() < 0)
            {
                _ret.setErrorCode(ERR_CLIENTDATA_SAVE_INVALID_INDEX);
            }
            else
            {
                _s.account.clientData[_msg.getIndex()] = null == _msg.getData() ? new byte[0] : _msg.getData();
                _ret.setErrorCode(ERR_NONE);
            }
            _s.send(_ret);
        }

        private void _onSaveClientLog(ClientSession _s, OBLANOR_011_003_ReqSaveClientLog _msg)
        {
            Console.WriteLine("[game] client log from uid " + _s.account.uid);
        }
        #endregion

        #region 013, 022
        private void _onBattleQuickMessageInfo(ClientSession _s, OBLANOR_013_020_ReqBattleQuickMessageInfo _msg)
        {
            ZALSALIO_013_020_RetBattleQuickMessageInfo _ret = new ZALSALIO_013_020_RetBattleQuickMessageInfo();
            _ret.getIdList().AddRange(_s.account.battleQuickMessages);
            _s.send(_ret);
        }

        private void _onChangeBattleQuickMessageInfo(ClientSession _s, OBLANOR_013_021_ReqChangeBattleQuickMessageInfo _msg)
        {
            _s.account.battleQuickMessages = new List<long>(_msg.getIdList());
            ZALSALIO_013_021_RetChangeBattleQuickMessageInfo _ret = new ZALSALIO_013_021_RetChangeBattleQuickMessageInfo();
            _ret.setErrCode(ERR_NONE);
            _ret.getIdList().AddRange(_s.account.battleQuickMessages);
            _s.send(_ret);
        }

        /// <summary>
        /// Buffs come from items and events the stand-in does not run: the list is the account's,
        /// empty.
        /// </summary>
        private void _onBuffList(ClientSession _s, OBLANOR_022_001_ReqBuffList _msg)
        {
            ZALSALIO_022_001_RetBuffList _ret = new ZALSALIO_022_001_RetBuffList();
            _ret.setBuffs(new List<ZALSALIO_BuffInfo>(_s.account.buffs));
            _s.send(_ret);
        }
        #endregion

        private Common_VoiceSetting _makeVoiceSetting(Account _a)
        {
            Common_VoiceSetting _voice = new Common_VoiceSetting();
            _voice.setIsMicroOn(_a.isMicroOn);
            _voice.setIsSpeakerOn(_a.isSpeakerOn);
            return _voice;
        }
    }
}
