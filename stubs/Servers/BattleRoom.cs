// Stand-in for the game's game server: one room of a normal (ranked or arena) match, from the
// check-ready to the settlement. The battle's logic runs in the clients, in lockstep: the server
// starts the battle's timeline, sends its tick (BattleTickFrame) every 100 ms, and relays each
// player's operation to every player of the room stamped with the next tick, the time at which
// all the clients apply it; the sender also gets ClientOpRet with that time. A robot seat (when a
// searcher was alone) takes no operations. A casual match's room goes, once all accepted it, to its
// confirming step (GameCasualOps), which then starts its loading. The room keeps what decides its end: a camp whose every
// group accepted a surrender loses one second (1000 ms of the timeline) after the last accept, as
// the clients' camp logic has it, and the server then sends BattleEnd and each player's settlement
// (OnBattleResult: the ranked stars, the rewards). Watchers (a custom room's audience) get the
// battle's messages as its players do once they entered, and a settlement of nothing; they take
// no part. The room keeps a record
// of the battle (BattleRecord): at its end, each player and watcher gets it. A player whose client
// sent nothing for aiHostingSec is put under AI control (OnBattleAIHosting), until it asks to leave.
using System;
using System.Collections.Generic;
using Common;
using PelneVia;
using ZALSALIO.p002_MatchOp;
using ZALSALIO.p003_NormalOp;
using ZALSALIO.p010_BattleOp;

namespace WCG.Servers
{
    public class BattleRoom
    {
        public class Seat
        {
            /// <summary>
            /// Null for a robot.
            /// </summary>
            public Account account;
            public long uid;
            public string name;
            public long icon;
            public long iconBgk;
            public int level;
            public long grades;
            public int starhoner;
            public long legendscore;
            public int groupId;
            public int campId;
            public int aiLevel;
            public Common_Lineup lineup;
            public bool isReady;
            public bool isEntered;
            /// <summary>
            /// When the player's client was last heard from in the running battle, and whether it
            /// is under AI control since it went silent.
            /// </summary>
            public long heardMs;
            public bool isAIControl;

            public bool isRobot { get { return null == account; } }

            public static Seat ofPlayer(Account _a, Common_Lineup _lineup)
            {
                Seat _seat = new Seat();
                _seat.account = _a;
                _seat.uid = _a.uid;
                _seat.name = _a.playerName;
                _seat.icon = _a.getParam(World.PARAM_ICON);
                _seat.iconBgk = _a.getParam(World.PARAM_ICON_BGK);
                _seat.level = (int)_a.getParam(World.PARAM_LEVEL);
                _seat.grades = _a.getParam(World.PARAM_GRADES);
                _seat.starhoner = (int)_a.getParam(World.PARAM_STARHONER);
                _seat.legendscore = _a.getParam(World.PARAM_LEGENDSCORE);
                _seat.lineup = _lineup;
                return _seat;
            }

            /// <summary>
            /// A robot: a uid no account has.
            /// </summary>
            public static Seat ofRobot(BattleData.Robot _robot, long _uid, Common_Lineup _lineup)
            {
                Seat _seat = new Seat();
                _seat.uid = _uid;
                _seat.name = _robot.name;
                _seat.icon = _robot.icon;
                _seat.iconBgk = _robot.iconBgk;
                _seat.level = 1;
                _seat.grades = _robot.grades;
                _seat.starhoner = _robot.starhoner;
                _seat.aiLevel = _robot.aiLevel;
                _seat.lineup = _lineup;
                return _seat;
            }
        }

        public const int CHECK_READY = 0;
        public const int LOADING = 1;
        public const int RUNNING = 2;
        public const int ENDED = 3;
        public const int CONFIRMING = 4;

        // EWCGUserState
        private const int STATE_IDLE = 0;
        private const int STATE_SEARCHING = 2;
        private const int STATE_BATTLE = 4;
        private const int STATE_CHECK_READY = 6;
        // EWCGRoomType
        private const int ROOM_LADDER = 0;
        // EWCGErrorType
        private const int ERR_NONE = 0;
        private const int ERR_MATCH_SYS_ERR = 1;
        private const int ERR_MATCH_READY_TIME_EXPIRED = 3;
        private const int ERR_BATTLE_COMM_ERROR = 200;

        public const long TICK_MS = 100;
        // a camp loses this long after its surrender is agreed (the clients' SurrenderDoneCommand)
        private const long SURRENDER_DONE_MS = 1000;
        // OnGainItemList sources are the client's; the stand-in names none of its own
        private const int GAIN_SOURCE_NONE = 0;

        private World _m_wWorld;
        private BattleData _m_bdData;
        private BattleData.Match _m_mMatch;
        private long _m_lSerial;
        private long _m_lCreateTimeMS;
        private List<Seat> _m_lSeats;
        private int _m_iState;
        private long _m_lDeadlineMS;
        private long _m_lStartAtMS;
        private long _m_lStartTick;
        private long _m_lLastTick;

        // the open surrender vote of each camp: camp id -> (tick the vote opened, groups for,
        // groups against); the camps whose surrender was agreed -> tick it was agreed
        private Dictionary<int, long> _m_dVoteStart = new Dictionary<int, long>();
        private Dictionary<int, List<int>> _m_dVoteFor = new Dictionary<int, List<int>>();
        private Dictionary<int, List<int>> _m_dVoteAgainst = new Dictionary<int, List<int>>();
        private Dictionary<int, long> _m_dSurrendered = new Dictionary<int, long>();
        private List<Account> _m_lAudience = new List<Account>();
        private List<Account> _m_lWatching = new List<Account>();
        private BattleRecord _m_brRecord;

        /// <summary>
        /// Called once the battle is over: after its settlement, or when the room is dropped.
        /// </summary>
        public Action<BattleRoom> onEnded;
        /// <summary>
        /// When set, the room goes to its confirming step (CONFIRMING) once all accepted the
        /// match, and this step starts its loading; else it loads at once.
        /// </summary>
        public Action<BattleRoom> onCheckedReady;
        /// <summary>
        /// Called at the battle's end for each player, won or lost, before its settlement is sent
        /// (an arena's run counts it).
        /// </summary>
        public Action<Seat, bool> onSettle;

        public BattleRoom(World _world, BattleData _data, BattleData.Match _match, long _serial, List<Seat> _seats)
        {
            _m_wWorld = _world;
            _m_bdData = _data;
            _m_mMatch = _match;
            _m_lSerial = _serial;
            _m_lCreateTimeMS = World.nowMs();
            _m_lSeats = _seats;
            _m_iState = CHECK_READY;
            _m_lDeadlineMS = _m_lCreateTimeMS + _data.checkReadySec * 1000L;
            // robots are ready at once
            foreach (Seat _seat in _seats)
                _seat.isReady = _seat.isRobot;
        }

        public int state { get { return _m_iState; } }
        public List<Seat> seats { get { return _m_lSeats; } }
        public List<Account> audience { get { return _m_lAudience; } }
        public BattleData.Match match { get { return _m_mMatch; } }

        public void dropWatcher(Account _account)
        {
            _m_lAudience.Remove(_account);
            _m_lWatching.Remove(_account);
        }

        public Seat findSeat(Account _account)
        {
            return _m_lSeats.Find(_s => _s.account == _account);
        }

        /// <summary>
        /// Tells the players the match is found: they go to the check-ready.
        /// </summary>
        public void open()
        {
            foreach (Seat _seat in _m_lSeats)
                if (!_seat.isRobot)
                    GameMatchOps.setState(_seat.account, STATE_CHECK_READY);
        }

        public ZALSALIO_002_081_RetQueryCheckReadyState checkReadyState()
        {
            ZALSALIO_002_081_RetQueryCheckReadyState _ret = new ZALSALIO_002_081_RetQueryCheckReadyState();
            _ret.setErrCode(CHECK_READY == _m_iState ? ERR_NONE : ERR_MATCH_SYS_ERR);
            _ret.setDungeonId(_m_mMatch.dungeonId);
            List<ZALSALIO_CheckReadyPlayerInfo> _players = new List<ZALSALIO_CheckReadyPlayerInfo>();
            foreach (Seat _seat in _m_lSeats)
            {
                ZALSALIO_CheckReadyPlayerInfo _info = new ZALSALIO_CheckReadyPlayerInfo();
                _info.setUid(_seat.uid);
                _info.setName(_seat.name);
                _info.setIcon(_seat.icon);
                _info.setIconBgk(_seat.iconBgk);
                _info.setIsReady(_seat.isReady);
                _players.Add(_info);
            }
            _ret.setPlayerList(_players);
            _ret.setRemainTimeMs(Math.Max(0L, _m_lDeadlineMS - World.nowMs()));
            return _ret;
        }

        /// <summary>
        /// A player accepts the match; every player hears it, and once all did the room loads.
        /// </summary>
        public int confirmReady(Account _account)
        {
            Seat _seat = findSeat(_account);
            if (null == _seat || CHECK_READY != _m_iState)
                return ERR_MATCH_SYS_ERR;
            if (_seat.isReady)
                return ERR_NONE;
            _seat.isReady = true;
            ZALSALIO_002_047_OnPlayerCheckReady _ready = new ZALSALIO_002_047_OnPlayerCheckReady();
            _ready.setUid(_seat.uid);
            _sendAll(_ready);
            if (!_m_lSeats.TrueForAll(_s => _s.isReady))
                return ERR_NONE;
            if (null == onCheckedReady)
                startLoading();
            else
            {
                _m_iState = CONFIRMING;
                onCheckedReady(this);
            }
            return ERR_NONE;
        }

        public ZALSALIO_002_010_RetNormalRoomInfo roomInfo()
        {
            ZALSALIO_002_010_RetNormalRoomInfo _ret = new ZALSALIO_002_010_RetNormalRoomInfo();
            _ret.setDungeonId(_m_mMatch.dungeonId);
            _ret.setBattleStageLevel(_m_mMatch.battleStageLevel);
            _ret.setRoomSerial(_m_lSerial);
            _ret.setStartTimeMS(_m_lCreateTimeMS);
            _ret.setRoomType(_m_mMatch.roomType);
            foreach (Seat _seat in _m_lSeats)
            {
                ZALSALIO_002_010_NormalRoomUserInfo _user = new ZALSALIO_002_010_NormalRoomUserInfo();
                _user.setUid(_seat.uid);
                _user.setCname(_seat.name);
                _user.setGroupId(_seat.groupId);
                _user.setCampId(_seat.campId);
                _user.setIsAI(_seat.isRobot);
                _user.setAiLevel(_seat.aiLevel);
                _user.setLineupInfo(_seat.lineup);
                _user.setIcon(_seat.icon);
                _user.setLevel(_seat.level);
                _user.setGrades(_seat.grades);
                _user.setStarhoner(_seat.starhoner);
                _user.setLegendscore(_seat.legendscore);
                Common_VoiceSetting _voice = new Common_VoiceSetting();
                if (!_seat.isRobot)
                {
                    _voice.setIsMicroOn(_seat.account.isMicroOn);
                    _voice.setIsSpeakerOn(_seat.account.isSpeakerOn);
                }
                _user.setVoiceSetting(_voice);
                _user.setIconBgk(_seat.iconBgk);
                _user.setIsAIControl(_seat.isAIControl ? 1 : 0);
                _ret.addUserInfo(_user);
            }
            return _ret;
        }

        /// <summary>
        /// A player's stage is loaded. The battle starts battleStartSec after the last player is
        /// in, or when the loading time is up; the answer counts down to it (negative: it runs
        /// already).
        /// </summary>
        public void enter(Account _account)
        {
            Seat _seat = findSeat(_account);
            if ((null == _seat && !_m_lAudience.Contains(_account)) || (LOADING != _m_iState && RUNNING != _m_iState))
                return;
            if (null == _seat)
                _m_lWatching.Add(_account);
            else
                _seat.isEntered = true;
            long _now = World.nowMs();
            if (LOADING == _m_iState && _m_lSeats.TrueForAll(_s => _s.isRobot || _s.isEntered))
            {
                _m_lStartAtMS = Math.Min(_m_lStartAtMS, _now + _m_bdData.battleStartSec * 1000L);
                ZALSALIO_010_005_ResetBattleStartTimeLeftMS _reset = new ZALSALIO_010_005_ResetBattleStartTimeLeftMS();
                _reset.setBattleStartTimeLeftMS(_m_lStartAtMS - _now);
                foreach (Seat _other in _m_lSeats)
                    if (!_other.isRobot && _other != _seat && _other.isEntered)
                        _other.account.send(_reset);
            }
            ZALSALIO_010_001_RetBattleInitInfo _init = new ZALSALIO_010_001_RetBattleInitInfo();
            _init.setBattleStartTimeLeftMS(RUNNING == _m_iState ? -1L : _m_lStartAtMS - _now);
            _account.send(_init);
        }

        /// <summary>
        /// A player's operation: checked, then sent to every player stamped with the next tick;
        /// the sender hears the result (ClientOpRet) when the operation has a serial (_serialize
        /// below 0: none).
        /// </summary>
        public void relay(Account _account, long _serialize, int _err, Func<Seat, long, _IALProtocolStructure> _make)
        {
            Seat _seat = findSeat(_account);
            if (ERR_NONE == _err && (null == _seat || RUNNING != _m_iState))
                _err = ERR_BATTLE_COMM_ERROR;

            long _opTick = _m_lLastTick + TICK_MS;
            if (null != _seat)
                _seat.heardMs = World.nowMs();
            if (ERR_NONE == _err)
            {
                _IALProtocolStructure _op = _make(_seat, _opTick);
                _sendEntered(_op);
                _m_brRecord.add(_op);
            }
            if (_serialize < 0)
                return;
            ZALSALIO_010_004_ClientOpRet _ret = new ZALSALIO_010_004_ClientOpRet();
            _ret.setErrCode(_err);
            _ret.setLogicTimeMS(_opTick);
            _ret.setClientOpSerialize(_serialize);
            _account.send(_ret);
        }

        /// <summary>
        /// Sends a message to the players of the room that are in the battle (all, or those of
        /// the sender's camp, the sender left out).
        /// </summary>
        public void sendEntered(Account _from, _IALProtocolStructure _msg, bool _campOnly)
        {
            Seat _sender = findSeat(_from);
            if (null == _sender)
                return;
            foreach (Seat _seat in _m_lSeats)
            {
                if (_seat.isRobot || !_seat.isEntered)
                    continue;
                if (_campOnly && (_seat == _sender || _seat.campId != _sender.campId))
                    continue;
                _seat.account.send(_msg);
            }
        }

        /// <summary>
        /// A surrender vote, opened (_open) or answered, at the tick it was relayed for, as the
        /// clients' camp logic counts it: one open vote per camp, lasting surrenderVoteSec; the
        /// camp surrenders when all its groups accepted.
        /// </summary>
        public void voteSurrender(Account _account, long _tick, bool _open, bool _isAccept)
        {
            Seat _seat = findSeat(_account);
            if (null == _seat || RUNNING != _m_iState)
                return;
            int _camp = _seat.campId;
            long _start;
            if (_m_dVoteStart.TryGetValue(_camp, out _start) && _tick > _start + _m_bdData.surrenderVoteSec * 1000L)
            {
                _m_dVoteStart.Remove(_camp);
                _m_dVoteFor.Remove(_camp);
                _m_dVoteAgainst.Remove(_camp);
            }
            if (_open)
            {
                if (_m_dVoteStart.ContainsKey(_camp))
                    return;
                _m_dVoteStart[_camp] = _tick;
                _m_dVoteFor[_camp] = new List<int>();
                _m_dVoteAgainst[_camp] = new List<int>();
            }
            else if (!_m_dVoteStart.ContainsKey(_camp))
            {
                return;
            }

            List<int> _list = _isAccept ? _m_dVoteFor[_camp] : _m_dVoteAgainst[_camp];
            if (_list.Contains(_seat.groupId))
                return;
            _list.Add(_seat.groupId);

            int _groupCount = _m_mMatch.camps.Find(_c => _c.campId == _camp).groups.Count;
            if (_m_dVoteFor[_camp].Count + _m_dVoteAgainst[_camp].Count < _groupCount)
                return;
            if (_m_dVoteFor[_camp].Count >= _groupCount && !_m_dSurrendered.ContainsKey(_camp))
                _m_dSurrendered[_camp] = _tick + SURRENDER_DONE_MS;
        }

        public void heartPack(Account _account, long _clientTimeTag)
        {
            Seat _seat = findSeat(_account);
            if (null != _seat)
                _seat.heardMs = World.nowMs();
            ZALSALIO_010_006_BattleHeartPack _ret = new ZALSALIO_010_006_BattleHeartPack();
            _ret.setClientTimeTag(_clientTimeTag);
            _ret.setServerTimeTag(World.nowMs());
            _account.send(_ret);
        }

        /// <summary>
        /// Runs the room's clock (under the world's lock): the check-ready and loading deadlines,
        /// the battle's ticks and its end. False once the room is over.
        /// </summary>
        public bool tick(long _now)
        {
            switch (_m_iState)
            {
                case CHECK_READY:
                    if (_now >= _m_lDeadlineMS)
                    {
                        _failCheckReady();
                        return false;
                    }
                    return true;
                case CONFIRMING:
                    return _hasPlayerOnline();
                case LOADING:
                    if (_now >= _m_lStartAtMS)
                        _startBattle(_now);
                    return _hasPlayerOnline();
                case RUNNING:
                    while (_m_lLastTick + TICK_MS <= _now && RUNNING == _m_iState)
                    {
                        _m_lLastTick += TICK_MS;
                        ZALSALIO_010_007_BattleTickFrame _frame = new ZALSALIO_010_007_BattleTickFrame();
                        _frame.setTickTime(_m_lLastTick);
                        _sendEntered(_frame);
                        _checkEnd();
                    }
                    foreach (Seat _seat in _m_lSeats)
                        if (RUNNING == _m_iState && !_seat.isRobot && !_seat.isAIControl && _now - _seat.heardMs >= _m_bdData.aiHostingSec * 1000L)
                            setAIControl(_seat, true);
                    return RUNNING == _m_iState && _hasPlayerOnline();
                default:
                    return false;
            }
        }

        /// <summary>
        /// A player goes under AI control (its client went silent) or leaves it (its client asked
        /// to): every player and watcher hears it.
        /// </summary>
        public void setAIControl(Seat _seat, bool _isAIControl)
        {
            _seat.isAIControl = _isAIControl;
            _seat.heardMs = World.nowMs();
            ZALSALIO_010_040_OnBattleAIHosting _hosting = new ZALSALIO_010_040_OnBattleAIHosting();
            _hosting.setGroupId(_seat.groupId);
            _hosting.setAiHosting(_isAIControl ? 1 : 0);
            _sendEntered(_hosting);
        }

        /// <summary>
        /// The room is dropped (its players all left): whoever is still in it goes idle.
        /// </summary>
        public void close()
        {
            if (ENDED == _m_iState)
                return;
            _m_iState = ENDED;
            foreach (Seat _seat in _m_lSeats)
                if (!_seat.isRobot)
                    GameMatchOps.setState(_seat.account, STATE_IDLE);
            if (null != onEnded)
                onEnded(this);
        }

        private bool _hasPlayerOnline()
        {
            return _m_lSeats.Exists(_s => !_s.isRobot && _s.account.isOnline);
        }

        private void _failCheckReady()
        {
            _m_iState = ENDED;
            ZALSALIO_002_048_OnCheckReadyFailed _failed = new ZALSALIO_002_048_OnCheckReadyFailed();
            List<long> _unchecked = new List<long>();
            foreach (Seat _seat in _m_lSeats)
                if (!_seat.isReady)
                    _unchecked.Add(_seat.uid);
            _failed.setUnCheckedUids(_unchecked);
            _sendAll(_failed);
            // who accepted searches on; who did not is idle again, told its search ended, and
            // may search no match for a while
            ZALSALIO_002_002_NormalMatchingResult _expired = new ZALSALIO_002_002_NormalMatchingResult();
            _expired.setErrCode(ERR_MATCH_READY_TIME_EXPIRED);
            foreach (Seat _seat in _m_lSeats)
            {
                if (_seat.isRobot)
                    continue;
                GameMatchOps.setState(_seat.account, _seat.isReady ? STATE_SEARCHING : STATE_IDLE);
                if (_seat.isReady)
                    continue;
                _seat.account.send(_expired);
                _m_wWorld.forbidMatch(_seat.account, _m_bdData.forbidMatchSec);
            }
        }

        /// <summary>
        /// The players go to the battle and load it (all accepted the match, or a custom room's
        /// host started it).
        /// </summary>
        public void startLoading()
        {
            _m_iState = LOADING;
            _m_lStartAtMS = World.nowMs() + _m_bdData.battleLoadSec * 1000L;
            foreach (Seat _seat in _m_lSeats)
                if (!_seat.isRobot)
                    GameMatchOps.setState(_seat.account, STATE_BATTLE);
        }

        private void _startBattle(long _now)
        {
            _m_iState = RUNNING;
            _m_lStartTick = _now;
            _m_lLastTick = _now;
            foreach (Seat _seat in _m_lSeats)
                _seat.heardMs = _now;
            ZALSALIO_010_003_BattleStart _start = new ZALSALIO_010_003_BattleStart();
            _start.setCurBattleTickTime(_m_lStartTick);
            _sendEntered(_start);

            _m_brRecord = new BattleRecord();
            _m_brRecord.recordId = _m_wWorld.nextSerial();
            _m_brRecord.roomType = _m_mMatch.roomType;
            _m_brRecord.dungeonId = _m_mMatch.dungeonId;
            _m_brRecord.battleResVersion = _m_bdData.battleDataVersion;
            _m_brRecord.startMs = _now;
            _m_brRecord.addRoom(roomInfo());
            _m_brRecord.add(new ZALSALIO_010_001_RetBattleInitInfo());
            _m_brRecord.add(_start);
        }

        /// <summary>
        /// The battle ends at the first tick after a camp's surrender is done: the other camps
        /// win.
        /// </summary>
        private void _checkEnd()
        {
            List<int> _lostCamps = new List<int>();
            foreach (KeyValuePair<int, long> _s in _m_dSurrendered)
                if (_m_lLastTick > _s.Value)
                    _lostCamps.Add(_s.Key);
            if (_lostCamps.Count == 0)
                return;

            List<int> _winGroups = new List<int>();
            List<int> _surrenderGroups = new List<int>();
            foreach (BattleData.Camp _camp in _m_mMatch.camps)
                (_lostCamps.Contains(_camp.campId) ? _surrenderGroups : _winGroups).AddRange(_camp.groups);
            _end(_winGroups, _surrenderGroups);
        }

        private void _end(List<int> _winGroups, List<int> _surrenderGroups)
        {
            _m_iState = ENDED;
            bool _isLadder = ROOM_LADDER == _m_mMatch.roomType;
            Dictionary<Seat, List<ZALSALIO_UniformItemChg>> _gains = new Dictionary<Seat, List<ZALSALIO_UniformItemChg>>();
            foreach (Seat _seat in _m_lSeats)
            {
                if (_seat.isRobot)
                    continue;
                Account _a = _seat.account;
                bool _isWin = _winGroups.Contains(_seat.groupId);
                if (_isLadder)
                {
                    _m_bdData.moveStars(ref _seat.grades, ref _seat.starhoner, _isWin);
                    _m_wWorld.setParam(_a, World.PARAM_STARHONER, _seat.starhoner);
                    _m_wWorld.setParam(_a, World.PARAM_GRADES, _seat.grades);
                }
                GameTaskOps.battleEnded(_m_wWorld, _a, _isWin);
                if (null != onSettle)
                    onSettle(_seat, _isWin);
                // the settlement shows each reward as given (count) of what was earned (srcCount):
                // the stand-in has no weekly caps, so the two are the same
                List<ZALSALIO_UniformItemChg> _changes = new List<ZALSALIO_UniformItemChg>();
                foreach (ZALSALIO_UniformItem _item in _isWin ? _m_bdData.winRewards : _m_bdData.loseRewards)
                {
                    if (!_m_wWorld.grant(_a, _item.getUniformId(), _item.getCount(), null))
                        continue;
                    ZALSALIO_UniformItemChg _chg = new ZALSALIO_UniformItemChg();
                    _chg.setUniformId(_item.getUniformId());
                    _chg.setCount(_item.getCount());
                    _chg.setSrcCount(_item.getCount());
                    _changes.Add(_chg);
                }
                _gains[_seat] = _changes;
            }

            ZALSALIO_010_017_BattleEnd _battleEnd = new ZALSALIO_010_017_BattleEnd();
            foreach (int _group in _winGroups)
                _battleEnd.addWinGroupIds(_group);
            foreach (int _group in _surrenderGroups)
                _battleEnd.addSurrenderGroupIds(_group);
            foreach (BattleData.Camp _camp in _m_mMatch.camps)
            {
                ZALSALIO_010_017_Inter_Camp _c = new ZALSALIO_010_017_Inter_Camp();
                _c.setCampID(_camp.campId);
                foreach (Seat _seat in _m_lSeats)
                {
                    if (_seat.campId != _camp.campId)
                        continue;
                    ZALSALIO_010_017_Inter_Group _g = new ZALSALIO_010_017_Inter_Group();
                    _g.setGroupId(_seat.groupId);
                    _g.setGrades(_seat.grades);
                    _g.setStarhoner(_seat.starhoner);
                    _g.setLegendscore(_seat.legendscore);
                    // no MVP is chosen (the client reads 0 as MVP)
                    _g.setIsMVP(1);
                    _c.addGroups(_g);
                }
                _battleEnd.addCampList(_c);
            }
            _sendEntered(_battleEnd);
            _keepRecord(_winGroups);

            foreach (KeyValuePair<Seat, List<ZALSALIO_UniformItemChg>> _gain in _gains)
            {
                Seat _seat = _gain.Key;
                ZALSALIO_010_036_OnBattleResult _result = new ZALSALIO_010_036_OnBattleResult();
                _result.setGrades(_seat.grades);
                _result.setStarhoner(_seat.starhoner);
                _result.setLegendscore(_seat.legendscore);
                _result.setRoomType(_m_mMatch.roomType);
                _result.getItemList().AddRange(_gain.Value);
                _seat.account.send(_result);
                GameMatchOps.setState(_seat.account, STATE_IDLE);
            }
            // a watcher's settlement: the battle's kind, nothing gained
            ZALSALIO_010_036_OnBattleResult _watched = new ZALSALIO_010_036_OnBattleResult();
            _watched.setRoomType(_m_mMatch.roomType);
            foreach (Account _watcher in _m_lWatching)
                _watcher.send(_watched);
            if (null != onEnded)
                onEnded(this);
        }

        /// <summary>
        /// The record of the battle that ended: its camps with their players, the winning camp,
        /// its times; each player and watcher keeps it.
        /// </summary>
        private void _keepRecord(List<int> _winGroups)
        {
            long _now = World.nowMs();
            _m_brRecord.endTimeSec = _now / 1000;
            _m_brRecord.battleTimeMs = (int)(_now - _m_brRecord.startMs);
            foreach (BattleData.Camp _camp in _m_mMatch.camps)
            {
                ZALSALIO_NormalBattleRecordCamp _c = new ZALSALIO_NormalBattleRecordCamp();
                foreach (Seat _seat in _m_lSeats)
                {
                    if (_seat.campId != _camp.campId)
                        continue;
                    ZALSALIO_NormalBattleRecordPlayerInfo _player = new ZALSALIO_NormalBattleRecordPlayerInfo();
                    _player.setUid(_seat.uid);
                    _player.setIcon(_seat.icon);
                    _player.setIsRobot(_seat.isRobot);
                    _player.setPlayerName(_seat.name);
                    _player.setGrade((int)_seat.grades);
                    _player.setStarHonor(_seat.starhoner);
                    _player.setLegendScore(_seat.legendscore);
                    _player.setLineup(_seat.lineup);
                    _player.setIconBgk(_seat.iconBgk);
                    _c.addPlayers(_player);
                }
                if (_winGroups.Exists(_g => _camp.groups.Contains(_g)))
                    _m_brRecord.winCampIndex = _m_brRecord.camps.Count;
                _m_brRecord.camps.Add(_c);
            }
            foreach (Account _watcher in _m_lWatching)
                _m_brRecord.watcherUids.Add(_watcher.uid);
            foreach (Seat _seat in _m_lSeats)
                if (!_seat.isRobot)
                    _seat.account.battleRecords.Add(_m_brRecord);
            foreach (Account _watcher in _m_lWatching)
                _watcher.battleRecords.Add(_m_brRecord);
        }

        private void _sendAll(_IALProtocolStructure _msg)
        {
            foreach (Seat _seat in _m_lSeats)
                if (!_seat.isRobot)
                    _seat.account.send(_msg);
        }

        private void _sendEntered(_IALProtocolStructure _msg)
        {
            foreach (Seat _seat in _m_lSeats)
                if (!_seat.isRobot && _seat.isEntered)
                    _seat.account.send(_msg);
            foreach (Account _watcher in _m_lWatching)
                _watcher.send(_msg);
        }
    }
}
