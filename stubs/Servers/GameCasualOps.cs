// Stand-in for the game's game server: the casual matches (main order 17, and the confirming step
// of main order 2). A casual match (servers.json's casuals: its id names the client's casual_match
// row, and the "matches" entry of that id lays out its rooms) is searched as a normal match is
// (GameMatchOps), with no lineup of the player's own. Once all its players accepted it at the
// check-ready they go to its confirming step (EWCGUserState CONFIRMING; OnMatchConfirmInfoUpdate
// names the players, their lineups and ready states, and the card selector, told again to a
// client that asks, as one logged in again does), where each player makes its lineup. With
// RANDOM_STEP it drafts it: a race of the casual's draft pools, then draftPicks times one of up to
// draftChoices cards drawn at random from the race's pool and not taken yet (its camp mates hear
// each card taken). With another selector it sets it in the team editor (from the cards it can
// use, with SELECT_IN_OWNED): its camp hears it edit and the lineup set. A player whose lineup is
// done (drafted, or a unit and a hero) confirms the match; once all did, the room loads the battle
// with their lineups (a robot plays the lineup of the first player). Each player's record of the
// casual match counts the battle's result.
using System;
using System.Collections.Generic;
using System.Text.Json;
using Common;
using OBLANOR.p002_MatchOp;
using OBLANOR.p017_CasualOp;
using ZALSALIO.p002_MatchOp;

namespace WCG.Servers
{
    public class GameCasualOps
    {
        private class Casual
        {
            public long id;
            public int cardSelector;
            public int draftPicks;
            public int draftChoices;
            public int confirmSec;
            // race id -> its cards and heroes (rows of the client's actor table)
            public Dictionary<long, List<long>> cards = new Dictionary<long, List<long>>();
            public Dictionary<long, List<long>> heroes = new Dictionary<long, List<long>>();
        }

        private class Draft
        {
            public Casual casual;
            public BattleRoom room;
            public long matchId;
            public long deadlineMs;
            public int state = STEP_SELECTING_RACE;
            public Common_Lineup lineup = new Common_Lineup();
            public List<Common_ActorInfo> pending = new List<Common_ActorInfo>();
            public int picks;
            public bool isConfirmed;
        }

        // EWCGErrorType
        private const int ERR_NONE = 0;
        private const int ERR_MATCH_SYS_ERR = 1;
        private const int ERR_MATCH_SETLINEUP_CARDLINE_INVALID = 52;
        private const int ERR_MATCH_SETLINEUP_INVALID_STATE = 53;
        private const int ERR_MATCH_STARTMATCH_DUNGEON_INVALID = 61;
        private const int ERR_MATCH_STARTMATCH_INVALID_STATE = 64;
        // EWCGUserState
        private const int STATE_IDLE = 0;
        private const int STATE_CONFIRMING = 3;
        // ECardRandSelectStep
        private const int STEP_SELECTING_RACE = 0;
        private const int STEP_SELECTING_CARD = 1;
        private const int STEP_FINISHED = 2;
        // EWCGCardSelector
        private const int SELECT_IN_OWNED = 0;
        private const int RANDOM_STEP = 3;

        private World _m_wWorld;
        private GameMatchOps _m_moMatchOps;
        private Dictionary<BattleData.Match, Casual> _m_dCasualOf = new Dictionary<BattleData.Match, Casual>();
        private Dictionary<Account, Draft> _m_dDrafts = new Dictionary<Account, Draft>();

        public GameCasualOps(World _world, GameMatchOps _matchOps, MessageTable<ClientSession> _table)
        {
            _m_wWorld = _world;
            _m_moMatchOps = _matchOps;
            foreach (Casual _casual in _read(_world.settings.dataFile))
            {
                BattleData.Match _match;
                if (!_matchOps.data.matches.TryGetValue((int)_casual.id, out _match))
                    continue;
                _m_dCasualOf[_match] = _casual;
                _matchOps.confirmSteps[_match] = _beginConfirm;
                long _casualId = _casual.id;
                _matchOps.settleSteps[_match] = (_seat, _isWin) => _count(_seat.account, _casualId, _isWin);
            }
            _table.on<OBLANOR_017_006_ReqJoinCasualMatch>(_onJoinCasualMatch);
            _table.on<OBLANOR_002_002_ReqStartCasualMatch>(_onStartCasualMatch);
            _table.on<OBLANOR_017_003_ReqQueryCardChoices>(_onQueryCardChoices);
            _table.on<OBLANOR_017_005_ReqChooseRace>(_onChooseRace);
            _table.on<OBLANOR_017_004_ReqChooseCard>(_onChooseCard);
            _table.on<OBLANOR_002_006_ReqConfirmMatchReady>(_onConfirmMatchReady);
            _table.on<OBLANOR_002_020_ReqQueryMatchConfirmInfo>(_onQueryMatchConfirmInfo);
            _table.on<OBLANOR_002_021_ReqChangeLineupOnConfirming>(_onChangeLineupOnConfirming);
            _table.on<OBLANOR_002_050_NotifyEditStateChangedOnConfirming>(_onEditStateChanged);
        }

        /// <summary>
        /// The account's record of the casual match: its wins and losses, and how many in a row.
        /// </summary>
        private static void _count(Account _a, long _casualId, bool _isWin)
        {
            ZALSALIO_CasualStatInfo _stat;
            if (!_a.casualStats.TryGetValue(_casualId, out _stat))
            {
                _stat = new ZALSALIO_CasualStatInfo();
                _stat.setCasualId(_casualId);
                _a.casualStats[_casualId] = _stat;
            }
            if (_isWin)
            {
                _stat.setWin(_stat.getWin() + 1);
                _stat.setSerialWin(_stat.getSerialWin() + 1);
                _stat.setSerialLose(0);
            }
            else
            {
                _stat.setLose(_stat.getLose() + 1);
                _stat.setSerialLose(_stat.getSerialLose() + 1);
                _stat.setSerialWin(0);
            }
        }

        private void _onJoinCasualMatch(ClientSession _s, OBLANOR_017_006_ReqJoinCasualMatch _msg)
        {
            ZALSALIO_017_006_RetJoinCasualMatch _ret = new ZALSALIO_017_006_RetJoinCasualMatch();
            _ret.setErrCode(_join(_s.account, _msg.getCasualId()));
            _s.send(_ret);
        }

        /// <summary>
        /// The casual match button's direct entry: the client expects no answer but the search's
        /// state.
        /// </summary>
        private void _onStartCasualMatch(ClientSession _s, OBLANOR_002_002_ReqStartCasualMatch _msg)
        {
            int _err = _join(_s.account, _msg.getCasualMatch());
            if (ERR_NONE != _err)
                Console.WriteLine("[game] uid " + _s.account.uid + " cannot join casual match " + _msg.getCasualMatch() + ": error " + _err);
        }

        private int _join(Account _a, long _casualId)
        {
            if (STATE_IDLE != _a.actionState)
                return ERR_MATCH_STARTMATCH_INVALID_STATE;
            BattleData.Match _match;
            if (!_m_moMatchOps.data.matches.TryGetValue((int)_casualId, out _match) || !_m_dCasualOf.ContainsKey(_match))
                return ERR_MATCH_STARTMATCH_DUNGEON_INVALID;
            _m_moMatchOps.search(_a, (int)_casualId);
            return ERR_NONE;
        }

        /// <summary>
        /// All accepted the casual match: its players start their drafts and confirm.
        /// </summary>
        private void _beginConfirm(BattleRoom _room)
        {
            Casual _casual = _m_dCasualOf[_room.match];
            long _matchId = _m_wWorld.nextSerial();
            foreach (BattleRoom.Seat _seat in _room.seats)
            {
                // a robot has no draft of its own: it is ready at once
                if (_seat.isRobot)
                    continue;
                Draft _draft = new Draft();
                _draft.casual = _casual;
                _draft.room = _room;
                _draft.matchId = _matchId;
                _draft.deadlineMs = World.nowMs() + _casual.confirmSec * 1000L;
                _m_dDrafts[_seat.account] = _draft;
            }
            foreach (BattleRoom.Seat _seat in _room.seats)
            {
                if (_seat.isRobot)
                    continue;
                GameMatchOps.setState(_seat.account, STATE_CONFIRMING);
                _seat.account.send(_confirmInfo(_m_dDrafts[_seat.account]));
            }
            _room.onEnded += _dropDrafts;
        }

        /// <summary>
        /// The confirming step of the draft's room: its players with their lineups and whether
        /// they confirmed, and the time left.
        /// </summary>
        private ZALSALIO_002_020_OnMatchConfirmInfoUpdate _confirmInfo(Draft _of)
        {
            ZALSALIO_002_020_OnMatchConfirmInfoUpdate _info = new ZALSALIO_002_020_OnMatchConfirmInfoUpdate();
            _info.setExpiredTime(Math.Max(0L, _of.deadlineMs - World.nowMs()));
            _info.setDungeonId(_of.room.match.dungeonId);
            _info.setMatchId(_of.matchId);
            _info.setCardSelectorType(_of.casual.cardSelector);
            foreach (BattleRoom.Seat _seat in _of.room.seats)
            {
                Draft _draft = _seat.isRobot ? null : _m_dDrafts[_seat.account];
                ZALSALIO_MatchPlayerInfo _player = new ZALSALIO_MatchPlayerInfo();
                _player.setUid(_seat.uid);
                _player.setCampId(_seat.campId);
                _player.setGoupId(_seat.groupId);
                _player.setPlayerName(_seat.name);
                _player.setPlayerLvl(_seat.level);
                _player.setIsReady(null == _draft || _draft.isConfirmed);
                _player.setLineup(null == _draft ? new Common_Lineup() : _draft.lineup);
                _player.setGrades(_seat.grades);
                _player.setStarhoner(_seat.starhoner);
                _player.setLegendscore(_seat.legendscore);
                _player.setVoiceSetting(new Common_VoiceSetting());
                _player.setPlayerIcon(_seat.icon);
                _player.setPlayerIconBgk(_seat.iconBgk);
                _info.addPlayerList(_player);
            }
            return _info;
        }

        private void _onQueryMatchConfirmInfo(ClientSession _s, OBLANOR_002_020_ReqQueryMatchConfirmInfo _msg)
        {
            Draft _draft;
            if (!_m_dDrafts.TryGetValue(_s.account, out _draft))
            {
                Console.WriteLine("[game] uid " + _s.account.uid + " asks for its match's confirmation but confirms none");
                return;
            }
            _s.send(_confirmInfo(_draft));
        }

        /// <summary>
        /// A lineup set at the confirmation (not a draft's): with SELECT_IN_OWNED, of cards the
        /// player can use. The player and its camp mates hear it.
        /// </summary>
        private void _onChangeLineupOnConfirming(ClientSession _s, OBLANOR_002_021_ReqChangeLineupOnConfirming _msg)
        {
            Draft _draft;
            Common_Lineup _lineup = _msg.getLineupInfo();
            int _err = ERR_NONE;
            if (!_m_dDrafts.TryGetValue(_s.account, out _draft) || RANDOM_STEP == _draft.casual.cardSelector || _draft.isConfirmed)
                _err = ERR_MATCH_SETLINEUP_INVALID_STATE;
            else if (SELECT_IN_OWNED == _draft.casual.cardSelector && !GamePlayerOps.canUseAll(_s.account, _lineup))
                _err = ERR_MATCH_SETLINEUP_CARDLINE_INVALID;
            ZALSALIO_002_021_RetChangeLineupOnConfirming _ret = new ZALSALIO_002_021_RetChangeLineupOnConfirming();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;
            _draft.lineup = _lineup;
            ZALSALIO_002_041_OnMatchMemberLineUpdated _updated = new ZALSALIO_002_041_OnMatchMemberLineUpdated();
            _updated.setUid(_s.account.uid);
            _updated.setLineupInfo(_lineup);
            _sendCamp(_draft.room, _s.account, true, _updated);
        }

        /// <summary>
        /// The player opened or left the team editor: its camp mates hear it.
        /// </summary>
        private void _onEditStateChanged(ClientSession _s, OBLANOR_002_050_NotifyEditStateChangedOnConfirming _msg)
        {
            Draft _draft;
            if (!_m_dDrafts.TryGetValue(_s.account, out _draft))
                return;
            ZALSALIO_002_042_OnPartnerEditChangedOnConfirming _editing = new ZALSALIO_002_042_OnPartnerEditChangedOnConfirming();
            _editing.setUid(_s.account.uid);
            _editing.setIsEditing(_msg.getIsEditing());
            _sendCamp(_draft.room, _s.account, false, _editing);
        }

        /// <summary>
        /// Sends a message to the players of _from's camp (_from too, when _withSelf).
        /// </summary>
        private static void _sendCamp(BattleRoom _room, Account _from, bool _withSelf, PelneVia._IALProtocolStructure _msg)
        {
            BattleRoom.Seat _self = _room.findSeat(_from);
            foreach (BattleRoom.Seat _seat in _room.seats)
                if (!_seat.isRobot && _seat.campId == _self.campId && (_withSelf || _seat != _self))
                    _seat.account.send(_msg);
        }

        /// <summary>
        /// A room left before its battle loaded (its players all gone) drops their drafts.
        /// </summary>
        private void _dropDrafts(BattleRoom _room)
        {
            Draft _draft;
            foreach (BattleRoom.Seat _seat in _room.seats)
                if (!_seat.isRobot && _m_dDrafts.TryGetValue(_seat.account, out _draft) && _draft.room == _room)
                    _m_dDrafts.Remove(_seat.account);
        }

        private void _onQueryCardChoices(ClientSession _s, OBLANOR_017_003_ReqQueryCardChoices _msg)
        {
            Draft _draft;
            if (!_m_dDrafts.TryGetValue(_s.account, out _draft))
            {
                Console.WriteLine("[game] uid " + _s.account.uid + " asks for card choices but drafts none");
                return;
            }
            ZALSALIO_017_003_RetQueryCardChoices _ret = new ZALSALIO_017_003_RetQueryCardChoices();
            _ret.setSelectedRace(_draft.lineup.getRaceId());
            _ret.setCurState(_draft.state);
            _ret.getPendingSelectItems().AddRange(_draft.pending);
            _ret.getSelectedCards().AddRange(_draft.lineup.getActorList());
            _ret.getSelectedHeroes().AddRange(_draft.lineup.getHeroActorList());
            _s.send(_ret);
        }

        private void _onChooseRace(ClientSession _s, OBLANOR_017_005_ReqChooseRace _msg)
        {
            Draft _draft;
            ZALSALIO_017_005_RetChooseRace _ret = new ZALSALIO_017_005_RetChooseRace();
            bool _isValid = _m_dDrafts.TryGetValue(_s.account, out _draft) && STEP_SELECTING_RACE == _draft.state
                && _draft.casual.cards.ContainsKey(_msg.getRace());
            _ret.setErrCode(_isValid ? ERR_NONE : ERR_MATCH_SYS_ERR);
            _ret.setRace(_isValid ? _msg.getRace() : 0);
            _s.send(_ret);
            if (!_isValid)
                return;
            _draft.lineup.setRaceId(_msg.getRace());
            _draft.lineup.setCityLvl(1);
            _nextStep(_s.account, _draft, STEP_SELECTING_CARD);
        }

        private void _onChooseCard(ClientSession _s, OBLANOR_017_004_ReqChooseCard _msg)
        {
            Draft _draft;
            ZALSALIO_017_004_RetSelectCardChoices _ret = new ZALSALIO_017_004_RetSelectCardChoices();
            bool _isValid = _m_dDrafts.TryGetValue(_s.account, out _draft) && STEP_SELECTING_CARD == _draft.state
                && _msg.getIndex() >= 0 && _msg.getIndex() < _draft.pending.Count;
            _ret.setErrCode(_isValid ? ERR_NONE : ERR_MATCH_SYS_ERR);
            _s.send(_ret);
            if (!_isValid)
                return;

            Common_ActorInfo _card = _draft.pending[_msg.getIndex()];
            bool _isHero = _draft.casual.heroes[_draft.lineup.getRaceId()].Contains(_card.getActorId());
            (_isHero ? _draft.lineup.getHeroActorList() : _draft.lineup.getActorList()).Add(_card);
            _draft.picks++;
            ZALSALIO_017_051_OnRandCardAdded _added = new ZALSALIO_017_051_OnRandCardAdded();
            _added.setActorInfo(_card);
            _s.send(_added);
            BattleRoom.Seat _self = _draft.room.findSeat(_s.account);
            ZALSALIO_002_046_OnMatchMemberCardAdded _mate = new ZALSALIO_002_046_OnMatchMemberCardAdded();
            _mate.setUid(_self.uid);
            _mate.setActorInfo(_card);
            foreach (BattleRoom.Seat _seat in _draft.room.seats)
                if (!_seat.isRobot && _seat != _self && _seat.campId == _self.campId)
                    _seat.account.send(_mate);
            _nextStep(_s.account, _draft, _draft.picks >= _draft.casual.draftPicks ? STEP_FINISHED : STEP_SELECTING_CARD);
        }

        /// <summary>
        /// Tells the draft's step and, while it picks cards, draws the next choices.
        /// </summary>
        private void _nextStep(Account _a, Draft _draft, int _state)
        {
            _draft.state = _state;
            ZALSALIO_017_053_OnRandSelectStateChged _step = new ZALSALIO_017_053_OnRandSelectStateChged();
            _step.setNewState(_state);
            _a.send(_step);
            _draft.pending = new List<Common_ActorInfo>();
            if (STEP_SELECTING_CARD != _state)
                return;
            long _race = _draft.lineup.getRaceId();
            List<long> _left = new List<long>(_draft.casual.cards[_race]);
            _left.AddRange(_draft.casual.heroes[_race]);
            foreach (Common_ActorInfo _taken in _draft.lineup.getActorList())
                _left.Remove(_taken.getActorId());
            foreach (Common_ActorInfo _taken in _draft.lineup.getHeroActorList())
                _left.Remove(_taken.getActorId());
            while (_draft.pending.Count < _draft.casual.draftChoices && _left.Count > 0)
            {
                int _i = _m_wWorld.random(_left.Count);
                Common_ActorInfo _card = new Common_ActorInfo();
                _card.setActorId(_left[_i]);
                _card.setLvl(1);
                _draft.pending.Add(_card);
                _left.RemoveAt(_i);
            }
            ZALSALIO_017_052_OnPendingItemsChged _pending = new ZALSALIO_017_052_OnPendingItemsChged();
            _pending.setPendingSelectItems(_draft.pending);
            _a.send(_pending);
        }

        /// <summary>
        /// A player whose lineup is done confirms the match; every player hears it, and once all
        /// did the battle loads with their lineups.
        /// </summary>
        private void _onConfirmMatchReady(ClientSession _s, OBLANOR_002_006_ReqConfirmMatchReady _msg)
        {
            Draft _draft;
            bool _isValid = _m_dDrafts.TryGetValue(_s.account, out _draft) && BattleRoom.CONFIRMING == _draft.room.state
                && (RANDOM_STEP == _draft.casual.cardSelector ? STEP_FINISHED == _draft.state
                    : _draft.lineup.getActorList().Count > 0 && _draft.lineup.getHeroActorList().Count > 0);
            ZALSALIO_002_006_RetConfirmMatchReady _ret = new ZALSALIO_002_006_RetConfirmMatchReady();
            _ret.setErrorCode(_isValid ? ERR_NONE : ERR_MATCH_SYS_ERR);
            _s.send(_ret);
            if (!_isValid || _draft.isConfirmed)
                return;
            _draft.isConfirmed = true;
            BattleRoom _room = _draft.room;
            ZALSALIO_002_024_OnPlayerConfirmed _confirmed = new ZALSALIO_002_024_OnPlayerConfirmed();
            _confirmed.setUid(_s.account.uid);
            foreach (BattleRoom.Seat _seat in _room.seats)
                if (!_seat.isRobot)
                    _seat.account.send(_confirmed);
            if (!_room.seats.TrueForAll(_seat => _seat.isRobot || _m_dDrafts[_seat.account].isConfirmed))
                return;

            Common_Lineup _first = null;
            foreach (BattleRoom.Seat _seat in _room.seats)
            {
                if (_seat.isRobot)
                    continue;
                _seat.lineup = _m_dDrafts[_seat.account].lineup;
                _first = _first ?? _seat.lineup;
                _m_dDrafts.Remove(_seat.account);
            }
            foreach (BattleRoom.Seat _seat in _room.seats)
                if (_seat.isRobot)
                    _seat.lineup = _first;
            _room.startLoading();
        }

        /// <summary>
        /// Reads the casual matches of the servers' data file.
        /// </summary>
        private static List<Casual> _read(string _path)
        {
            List<Casual> _casuals = new List<Casual>();
            ServerData._readEntries(_path, "casuals", _p =>
            {
                Casual _casual = new Casual();
                _casual.id = long.Parse(_p.Name);
                _casual.cardSelector = ServerData._optInt(_p.Value, "cardSelector", 0);
                _casual.draftPicks = ServerData._optInt(_p.Value, "draftPicks", 0);
                _casual.draftChoices = ServerData._optInt(_p.Value, "draftChoices", 0);
                _casual.confirmSec = ServerData._optInt(_p.Value, "confirmSec", 0);
                JsonElement _pools;
                if (_p.Value.TryGetProperty("draftPools", out _pools))
                {
                    foreach (JsonProperty _race in _pools.EnumerateObject())
                    {
                        _casual.cards[long.Parse(_race.Name)] = _readIds(_race.Value, "cards");
                        _casual.heroes[long.Parse(_race.Name)] = _readIds(_race.Value, "heroes");
                    }
                }
                _casuals.Add(_casual);
            });
            return _casuals;
        }

        private static List<long> _readIds(JsonElement _parent, string _name)
        {
            List<long> _ids = new List<long>();
            JsonElement _e;
            if (_parent.TryGetProperty(_name, out _e))
                foreach (JsonElement _id in _e.EnumerateArray())
                    _ids.Add(_id.GetInt64());
            return _ids;
        }
    }
}
