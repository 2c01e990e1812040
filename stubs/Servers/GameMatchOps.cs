// Stand-in for the game's game server: matchmaking (main order 2). A normal match search (the
// account needs a saved lineup and to be idle) waits for other searchers of the same match type
// (EWCGMatchingType); when there are enough for the match's dungeon (BattleData), they are put in a
// room (BattleRoom) seat by seat in the order they came. A searcher alone for matchRobotWaitSec
// gets robots in the free seats (names from the robots table, the searcher's own lineup). The
// room's players go to the check-ready (who lets it expire may search no match for
// forbidMatchSec: a search meanwhile is refused), accept the match, and once all did they go to
// the battle and ask for the room (a casual match's players first draft their lineups, GameCasualOps; an
// arena's results count into the run, GameArenaOps). It also runs the battles of custom rooms (GameCustomRoomOps), seats filled
// and watchers with them. A clock (every 50 ms, under the world's lock, while there are searches or
// rooms) runs the searches and the rooms.
using System;
using System.Collections.Generic;
using System.Threading;
using Common;
using OBLANOR.p002_MatchOp;
using ZALSALIO.p002_MatchOp;

namespace WCG.Servers
{
    public class GameMatchOps
    {
        // EWCGErrorType
        private const int ERR_NONE = 0;
        private const int ERR_MATCH_SYS_ERR = 1;
        private const int ERR_MATCH_STARTMATCH_DUNGEON_INVALID = 61;
        private const int ERR_MATCH_STARTMATCH_NO_DEFAULT_LINEUP = 62;
        private const int ERR_MATCH_STARTMATCH_INVALID_STATE = 64;
        private const int ERR_MATCH_STARTMATCH_FORBIDDEN = 65;
        private const int ERR_MATCH_CANCEL_FAILED_NOT_IN_MATCH = 70;
        // EWCGUserState
        private const int STATE_IDLE = 0;
        private const int STATE_SEARCHING = 2;

        private const int CLOCK_MS = 50;

        private World _m_wWorld;
        private BattleData _m_bdData;
        private List<Account> _m_lSearchers;
        private Dictionary<Account, long> _m_dSearchStartMS;
        private List<BattleRoom> _m_lRooms;
        private Dictionary<Account, BattleRoom> _m_dRoomOf;
        private long _m_lNextRoomSerial;
        private int _m_iNextRobot;
        private Timer _m_tClock;

        /// <summary>
        /// The matches whose rooms, once all their players accepted, go to a step of their own
        /// (a casual match's draft) before the battle loads.
        /// </summary>
        public Dictionary<BattleData.Match, Action<BattleRoom>> confirmSteps = new Dictionary<BattleData.Match, Action<BattleRoom>>();
        /// <summary>
        /// The matches whose results count elsewhere too (an arena's run): called for each player
        /// at the battle's end, won or lost.
        /// </summary>
        public Dictionary<BattleData.Match, Action<BattleRoom.Seat, bool>> settleSteps = new Dictionary<BattleData.Match, Action<BattleRoom.Seat, bool>>();
        /// <summary>
        /// Called when a searcher cancelled its search (a team's search ends with it).
        /// </summary>
        public Action<Account> onCancelled;

        public GameMatchOps(World _world, MessageTable<ClientSession> _table)
        {
            _m_wWorld = _world;
            _m_bdData = BattleData.read(_world.settings.dataFile);
            _m_lSearchers = new List<Account>();
            _m_dSearchStartMS = new Dictionary<Account, long>();
            _m_lRooms = new List<BattleRoom>();
            _m_dRoomOf = new Dictionary<Account, BattleRoom>();
            _m_lNextRoomSerial = 1;
            _m_iNextRobot = 0;
            _table.on<OBLANOR_002_001_ReqStartNormalMatch>(_onStartNormalMatch);
            _table.on<OBLANOR_002_003_ReqCancelNormalMatch>(_onCancelNormalMatch);
            _table.on<OBLANOR_002_004_ReqBattleState>(_onBattleState);
            _table.on<OBLANOR_002_010_ReqRoomInfo>(_onRoomInfo);
            _table.on<OBLANOR_002_080_ReqSearchStateInfo>(_onSearchStateInfo);
            _table.on<OBLANOR_002_081_ReqQueryCheckReadyState>(_onQueryCheckReadyState);
            _table.on<OBLANOR_002_082_ReqCheckReadyConfirm>(_onCheckReadyConfirm);
            _m_tClock = null;
        }

        public BattleData data { get { return _m_bdData; } }

        /// <summary>
        /// The room the account plays in, or null.
        /// </summary>
        public BattleRoom findRoom(Account _account)
        {
            BattleRoom _room;
            return _m_dRoomOf.TryGetValue(_account, out _room) ? _room : null;
        }

        /// <summary>
        /// Sets the account's state (EWCGUserState) and tells its client.
        /// </summary>
        public static void setState(Account _account, int _state)
        {
            _account.actionState = _state;
            _account.actionStateTime = World.nowMs();
            ZALSALIO_002_004_RetActionState _notify = new ZALSALIO_002_004_RetActionState();
            _notify.setActionState(_state);
            _notify.setStateTime(_account.actionStateTime);
            _account.send(_notify);
        }

        private void _onStartNormalMatch(ClientSession _s, OBLANOR_002_001_ReqStartNormalMatch _msg)
        {
            Account _a = _s.account;
            int _err = ERR_NONE;
            if (STATE_IDLE != _a.actionState)
                _err = ERR_MATCH_STARTMATCH_INVALID_STATE;
            else if (null == lineupOf(_a))
                _err = ERR_MATCH_STARTMATCH_NO_DEFAULT_LINEUP;
            else if (!_m_bdData.matches.ContainsKey(_msg.getMatchType()))
                _err = ERR_MATCH_STARTMATCH_DUNGEON_INVALID;
            else if (World.renewForbidMatchLeft(_a) > 0)
                _err = ERR_MATCH_STARTMATCH_FORBIDDEN;

            ZALSALIO_002_001_ReqStartNormalMatchResult _ret = new ZALSALIO_002_001_ReqStartNormalMatchResult();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;
            search(_a, _msg.getMatchType());
        }

        /// <summary>
        /// The account searches the match of that type (a key of the matches).
        /// </summary>
        public void search(Account _a, int _matchType)
        {
            _a.searchMatchType = _matchType;
            _search(_a);
        }

        private void _onCancelNormalMatch(ClientSession _s, OBLANOR_002_003_ReqCancelNormalMatch _msg)
        {
            int _err = STATE_SEARCHING == _s.account.actionState ? ERR_NONE : ERR_MATCH_CANCEL_FAILED_NOT_IN_MATCH;
            ZALSALIO_002_003_ReqCancelNormalMatchResult _ret = new ZALSALIO_002_003_ReqCancelNormalMatchResult();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;
            cancel(_s.account);
            if (null != onCancelled)
                onCancelled(_s.account);
        }

        /// <summary>
        /// The account's search ends: it is idle, and its client leaves its match window.
        /// </summary>
        public void cancel(Account _a)
        {
            _m_lSearchers.Remove(_a);
            _m_dSearchStartMS.Remove(_a);
            setState(_a, STATE_IDLE);
            _a.send(new ZALSALIO_002_002_NormalMatchingResult());
        }

        private void _onBattleState(ClientSession _s, OBLANOR_002_004_ReqBattleState _msg)
        {
            ZALSALIO_002_004_RetActionState _ret = new ZALSALIO_002_004_RetActionState();
            _ret.setActionState(_s.account.actionState);
            _ret.setStateTime(_s.account.actionStateTime);
            _s.send(_ret);
        }

        /// <summary>
        /// The room of a player going to (or back to) its battle; nothing when it has none.
        /// </summary>
        private void _onRoomInfo(ClientSession _s, OBLANOR_002_010_ReqRoomInfo _msg)
        {
            BattleRoom _room = findRoom(_s.account);
            if (null == _room || (BattleRoom.LOADING != _room.state && BattleRoom.RUNNING != _room.state))
            {
                Console.WriteLine("[game] uid " + _s.account.uid + " asks for a room but is in none");
                return;
            }
            _s.send(_room.roomInfo());
        }

        private void _onSearchStateInfo(ClientSession _s, OBLANOR_002_080_ReqSearchStateInfo _msg)
        {
            ZALSALIO_002_080_RetSearchStateInfo _ret = new ZALSALIO_002_080_RetSearchStateInfo();
            bool _isSearching = STATE_SEARCHING == _s.account.actionState;
            BattleData.Match _match;
            _ret.setErrorCode(_isSearching ? ERR_NONE : ERR_MATCH_CANCEL_FAILED_NOT_IN_MATCH);
            // the client names the search by its room type
            _ret.setSearchType(_isSearching && _m_bdData.matches.TryGetValue(_s.account.searchMatchType, out _match) ? _match.roomType : 0);
            _s.send(_ret);
        }

        private void _onQueryCheckReadyState(ClientSession _s, OBLANOR_002_081_ReqQueryCheckReadyState _msg)
        {
            BattleRoom _room = findRoom(_s.account);
            if (null == _room)
            {
                ZALSALIO_002_081_RetQueryCheckReadyState _ret = new ZALSALIO_002_081_RetQueryCheckReadyState();
                _ret.setErrCode(ERR_MATCH_SYS_ERR);
                _s.send(_ret);
                return;
            }
            _s.send(_room.checkReadyState());
        }

        private void _onCheckReadyConfirm(ClientSession _s, OBLANOR_002_082_ReqCheckReadyConfirm _msg)
        {
            BattleRoom _room = findRoom(_s.account);
            ZALSALIO_002_082_RetCheckReadyConfirm _ret = new ZALSALIO_002_082_RetCheckReadyConfirm();
            _ret.setErrCode(null == _room ? ERR_MATCH_SYS_ERR : _room.confirmReady(_s.account));
            _s.send(_ret);
        }

        private void _search(Account _a)
        {
            if (!_m_lSearchers.Contains(_a))
                _m_lSearchers.Add(_a);
            _m_dSearchStartMS[_a] = World.nowMs();
            setState(_a, STATE_SEARCHING);
            if (null == _m_tClock)
                _m_tClock = new Timer(_onClock, null, CLOCK_MS, CLOCK_MS);
            _matchSearchers(World.nowMs());
        }

        /// <summary>
        /// Fills rooms with the searchers of each match type in the order they came; the first
        /// searcher of a type alone for matchRobotWaitSec is filled up with robots.
        /// </summary>
        private void _matchSearchers(long _now)
        {
            foreach (KeyValuePair<int, BattleData.Match> _m in _m_bdData.matches)
            {
                List<KeyValuePair<int, int>> _seats = _m.Value.seats();
                if (_seats.Count == 0)
                    continue;
                List<Account> _waiting = _m_lSearchers.FindAll(_a => _a.searchMatchType == _m.Key && _a.isOnline && STATE_SEARCHING == _a.actionState);
                while (_waiting.Count >= _seats.Count)
                {
                    _openRoom(_m.Value, _seats, _waiting.GetRange(0, _seats.Count));
                    _waiting.RemoveRange(0, _seats.Count);
                }
                if (_waiting.Count > 0 && _now - _m_dSearchStartMS[_waiting[0]] >= _m_bdData.matchRobotWaitSec * 1000L && _m_bdData.robots.Count > 0)
                    _openRoom(_m.Value, _seats, _waiting);
            }
            // who went offline or left the search is not searching any more
            _m_lSearchers.RemoveAll(_a => !_a.isOnline || STATE_SEARCHING != _a.actionState);
        }

        private void _openRoom(BattleData.Match _match, List<KeyValuePair<int, int>> _groups, List<Account> _players)
        {
            List<BattleRoom.Seat> _seats = new List<BattleRoom.Seat>();
            for (int i = 0; i < _groups.Count; i++)
            {
                BattleRoom.Seat _seat;
                if (i < _players.Count)
                {
                    _seat = BattleRoom.Seat.ofPlayer(_players[i], lineupOf(_players[i]));
                    _m_lSearchers.Remove(_players[i]);
                    _m_dSearchStartMS.Remove(_players[i]);
                }
                else
                {
                    // a robot: a uid no account has, and the lineup of the searcher it plays
                    _seat = BattleRoom.Seat.ofRobot(_m_bdData.robots[_m_iNextRobot++ % _m_bdData.robots.Count], -i - 1, lineupOf(_players[0]));
                }
                _seat.groupId = _groups[i].Key;
                _seat.campId = _groups[i].Value;
                _seats.Add(_seat);
            }

            BattleRoom _room = new BattleRoom(_m_wWorld, _m_bdData, _match, _m_lNextRoomSerial++, _seats);
            confirmSteps.TryGetValue(_match, out _room.onCheckedReady);
            settleSteps.TryGetValue(_match, out _room.onSettle);
            _addRoom(_room).open();
        }

        /// <summary>
        /// The battle of seats filled elsewhere (a custom room's), with its watchers: its players
        /// go to load it.
        /// </summary>
        public BattleRoom openRoom(BattleData.Match _match, List<BattleRoom.Seat> _seats, List<Account> _audience)
        {
            BattleRoom _room = new BattleRoom(_m_wWorld, _m_bdData, _match, _m_lNextRoomSerial++, _seats);
            _room.audience.AddRange(_audience);
            foreach (Account _a in _audience)
                _m_dRoomOf[_a] = _room;
            _addRoom(_room).startLoading();
            if (null == _m_tClock)
                _m_tClock = new Timer(_onClock, null, CLOCK_MS, CLOCK_MS);
            return _room;
        }

        /// <summary>
        /// A watcher stops watching its battle.
        /// </summary>
        public void dropWatcher(Account _a)
        {
            BattleRoom _room = findRoom(_a);
            if (null == _room || !_room.audience.Contains(_a))
                return;
            _room.dropWatcher(_a);
            _m_dRoomOf.Remove(_a);
        }

        private BattleRoom _addRoom(BattleRoom _room)
        {
            _m_lRooms.Add(_room);
            foreach (BattleRoom.Seat _seat in _room.seats)
                if (!_seat.isRobot)
                    _m_dRoomOf[_seat.account] = _room;
            return _room;
        }

        private void _onClock(object _state)
        {
            lock (_m_wWorld.lockObj)
            {
                long _now = World.nowMs();
                try
                {
                    _matchSearchers(_now);
                    for (int i = _m_lRooms.Count - 1; i >= 0; i--)
                    {
                        BattleRoom _room = _m_lRooms[i];
                        if (_room.tick(_now))
                            continue;
                        _room.close();
                        _m_lRooms.RemoveAt(i);
                        foreach (BattleRoom.Seat _seat in _room.seats)
                        {
                            if (_seat.isRobot || findRoom(_seat.account) != _room)
                                continue;
                            _m_dRoomOf.Remove(_seat.account);
                            // one who accepted a failed check-ready searches on
                            if (STATE_SEARCHING == _seat.account.actionState)
                                _search(_seat.account);
                        }
                        foreach (Account _watcher in _room.audience)
                            if (findRoom(_watcher) == _room)
                                _m_dRoomOf.Remove(_watcher);
                    }
                }
                catch (Exception _e)
                {
                    Console.WriteLine("[game] match clock failed: " + _e);
                }
                if (_m_lSearchers.Count == 0 && _m_lRooms.Count == 0 && null != _m_tClock)
                {
                    _m_tClock.Dispose();
                    _m_tClock = null;
                }
            }
        }

        /// <summary>
        /// The lineup the account plays: the one it selected last, else any it saved.
        /// </summary>
        public static Common_Lineup lineupOf(Account _a)
        {
            Common_Lineup _lineup;
            if (_a.lineups.TryGetValue(new KeyValuePair<long, long>(_a.selectedTeamConfigID, _a.selectedRace), out _lineup))
                return _lineup;
            foreach (Common_Lineup _any in _a.lineups.Values)
                return _any;
            return null;
        }
    }
}
