// Stand-in for the game's game server: custom rooms (main order 8). A player sets up a room for
// one of the dungeons custom rooms play (BattleData.customDungeons: its custom match type and its
// camps' player groups give the room's seats, a slot each; then the audience slots). Others find
// it in the room list (by match type, a page at a time), by its id, or join the first open one,
// or a member invites them (to a slot; they accept, or refuse and the inviter is told);
// a room with a password is joined with it; one whose lowest grade is above the joiner's is not.
// A joiner takes the first free seat, else (when the room takes spectators) the first free
// audience slot. In the room a member is confirming (EWCGUserState) and custom teaming
// (EWCGUserTeamState); members set their lineup and their ready state, move to a free slot or ask
// another member to exchange slots (who agrees, rejects, or lets it time out), and leave; the host
// adds and sets robots, kicks, changes the room's settings and starts: when the seats are filled
// and every other member is ready, a countdown runs, then the room's battle (a BattleRoom of the
// seats, robots and all, with the audience watching) is played; when it is over the members are
// idle in the room, nobody ready. A watcher who leaves the battle leaves the room.
using System;
using System.Collections.Generic;
using System.Threading;
using Common;
using OBLANOR.p003_NormalOp;
using OBLANOR.p008_CustomGameOpt;
using PelneVia;
using ZALSALIO.p002_MatchOp;
using ZALSALIO.p003_NormalOp;
using ZALSALIO.p008_CustomGameOpt;

namespace WCG.Servers
{
    public class GameCustomRoomOps
    {
        private class Slot
        {
            public int slotId;
            public bool isOB;
            public int campId;
            public int groupId;
            /// <summary>
            /// Who holds the slot (a player or a robot), or null.
            /// </summary>
            public BattleRoom.Seat member;
            public bool isReady;
            public long aiRace;
            public bool isRandomRace;
        }

        private class Room
        {
            public long roomId;
            public BattleData.Match match;
            public long hostUid;
            public int minGrade;
            public string password;
            public bool isCanOb;
            public bool isEquite;
            public List<Slot> slots = new List<Slot>();
            /// <summary>
            /// The start's countdown, then the battle; both null while the room waits.
            /// </summary>
            public Timer countdown;
            public BattleRoom battle;
            /// <summary>
            /// The open exchange of slots: who asked, who is asked, and its time-out.
            /// </summary>
            public Slot exchangeFrom;
            public Slot exchangeTo;
            public Timer exchangeTimeout;

            public bool isStarted { get { return null != countdown || null != battle; } }
        }

        /// <summary>
        /// A player asked into a room (at a slot) by a member, until it accepts or refuses.
        /// </summary>
        private class Invite
        {
            public Room room;
            public Account inviter;
            public Account target;
            public int slotId;
        }

        // EWCGErrorType
        private const int ERR_NONE = 0;
        private const int ERR_SETUPTEAM_NOT_IDLE = 1000;
        private const int ERR_SETUPTEAM_DUNGEONMAP_NOT_EXISTS = 1002;
        private const int ERR_SETUPTEAM_DUNGEON_PLAYERNUM_ERROR = 1003;
        private const int ERR_INVITE_INVALID_TEAMID = 1011;
        private const int ERR_INVITE_GAME_STARTED = 1012;
        private const int ERR_INVITE_TARGET_NOTONLINE = 1013;
        private const int ERR_INVITE_TARGET_NOT_IDLE = 1015;
        private const int ERR_ACCEPT_INVALID_STATE = 1020;
        private const int ERR_ACCEPT_INVALID_TEAMID = 1021;
        private const int ERR_ACCEPT_GAME_STARTED = 1022;
        private const int ERR_ACCEPT_TEAM_FULL = 1023;
        private const int ERR_ACCEPT_NOT_INVITED = 1024;
        private const int ERR_SETLINUP_GAME_STARTED = 1032;
        private const int ERR_SETLINUP_NOT_TEAM_MEMBER = 1033;
        private const int ERR_QUERY_INVALID_TEAMID = 1041;
        private const int ERR_ADD_ROBOT_GAME_STARTED = 1052;
        private const int ERR_ADD_ROBOT_NOT_HOST = 1053;
        private const int ERR_ADD_ROBOT_SLOTID_INVALID = 1054;
        private const int ERR_ADD_ROBOT_SLOT_NOT_EMPTY = 1055;
        private const int ERR_LEAVE_GAME_STARTED = 1062;
        private const int ERR_LEAVE_NOT_MEMBER = 1063;
        private const int ERR_STARTGAME_INVALID_TEAMID = 1071;
        private const int ERR_STARTGAME_STARTED = 1072;
        private const int ERR_STARTGAME_NOT_HOST = 1073;
        private const int ERR_STARTGAME_NOT_FULL = 1074;
        private const int ERR_STARTGAME_NOT_ALL_READY = 1076;
        private const int ERR_SETREADY_GAME_STARTED = 1082;
        private const int ERR_SETREADY_NOT_MEMBER = 1083;
        private const int ERR_SETREADY_LINEUP_EMPTY = 1085;
        private const int ERR_KICK_GAME_STARTED = 1092;
        private const int ERR_KICK_NOT_HOST = 1093;
        private const int ERR_KICK_SLOT_EMPTY = 1094;
        private const int ERR_KICK_SLOT_INVALID = 1095;
        private const int ERR_KICK_CANNOT_KICK_SELF = 1096;
        private const int ERR_REJECT_INVALID_TEAMID = 1097;
        private const int ERR_EXCHANGE_STARTED = 1102;
        private const int ERR_EXCHANGE_NOT_MEMBER = 1103;
        private const int ERR_EXCHANGE_TO_SELF = 1104;
        private const int ERR_EXCHANGE_INVALID_SLOTID = 1105;
        private const int ERR_EXCHANGE_IN_READY = 1106;
        private const int ERR_EXCHANGE_IN_SESSION = 1108;
        private const int ERR_CANCELEXCHANGE_NOT_IN_SESSION = 1112;
        private const int ERR_AGREEEXCHANGE_NOT_IN_SESSION = 1123;
        private const int ERR_REJECTEXCHANGE_NOT_IN_SESSINO = 1132;
        private const int ERR_CHANGEROBOT_STARTED = 1142;
        private const int ERR_CHANGEROBOT_NOT_HOTS = 1143;
        private const int ERR_CHANGEROBOT_SLOT_NOT_ROBOT = 1148;
        // EWCGUserState, EWCGUserTeamState, EWCGComfirmingStateType
        private const int STATE_IDLE = 0;
        private const int STATE_CONFIRMING = 3;
        private const int STATE_OB = 5;
        private const int TEAM_IDLE = 0;
        private const int TEAM_CUSTOM_TEAMING = 2;
        private const int CONFIRM_NONE = 0;
        private const int CONFIRM_CUSTOM_TEAMING = 2;
        private const int CONFIRM_CASUAL_MATCH = 4;
        // EWCGCustomRoomState
        private const int ROOM_FULL = 0;
        private const int ROOM_CAN_FIGHT = 1;
        private const int ROOM_CAN_OB = 2;
        // EWCGCusstomGameExchangeClose
        private const int EXCHANGE_CANCEL = 0;
        private const int EXCHANGE_AGREE = 1;
        private const int EXCHANGE_REJECT = 2;
        private const int EXCHANGE_TIMEOUT = 3;
        // EWCGDifficulty
        private const int DIFFICULTY_NORMAL = 2;

        private World _m_wWorld;
        private GameMatchOps _m_moMatchOps;
        private BattleData _m_bdData;
        private List<Room> _m_lRooms = new List<Room>();
        private Dictionary<Account, Room> _m_dRoomOf = new Dictionary<Account, Room>();
        private Dictionary<long, Invite> _m_dInvites = new Dictionary<long, Invite>();
        private long _m_lNextRoomId = 1;

        public GameCustomRoomOps(World _world, GameMatchOps _matchOps, MessageTable<ClientSession> _table)
        {
            _m_wWorld = _world;
            _m_moMatchOps = _matchOps;
            _m_bdData = _matchOps.data;
            _table.on<OBLANOR_003_021_ReqQueryConfirmType>(_onQueryConfirmType);
            _table.on<OBLANOR_008_001_ReqSetupCustomTeam>(_onSetup);
            _table.on<OBLANOR_008_002_ReqInviteIntoCustomTeam>(_onInvite);
            _table.on<OBLANOR_008_003_ReqRejectJoinCustomTeam>(_onRejectJoin);
            _table.on<OBLANOR_008_004_ReqAcceptJoinCustomTeam>(_onAcceptJoin);
            _table.on<OBLANOR_008_005_ReqSetCustomTeamLineUp>(_onSetLineup);
            _table.on<OBLANOR_008_006_ReqQueryCustomTeamInfo>(_onQuery);
            _table.on<OBLANOR_008_007_ReqAddCustomTeamRobot>(_onAddRobot);
            _table.on<OBLANOR_008_008_ReqLeaveCustomTeam>(_onLeave);
            _table.on<OBLANOR_008_009_ReqStartCustomGame>(_onStart);
            _table.on<OBLANOR_008_010_ReqCustomTeamSetReady>(_onSetReady);
            _table.on<OBLANOR_008_011_ReqKickCustomTeamMember>(_onKick);
            _table.on<OBLANOR_008_012_ReqExchangeWithSlot>(_onExchange);
            _table.on<OBLANOR_008_013_ReqCancelExchangeWithSlot>(_onCancelExchange);
            _table.on<OBLANOR_008_014_ReqAgreeWithExchang>(_onAgreeExchange);
            _table.on<OBLANOR_008_015_ReqRejectWithExchange>(_onRejectExchange);
            _table.on<OBLANOR_008_016_ReqChangeRobotSetting>(_onChangeRobot);
            _table.on<OBLANOR_008_017_ReqExitOb>(_onExitOb);
            _table.on<OBLANOR_008_018_ReqCustomRoomList>(_onRoomList);
            _table.on<OBLANOR_008_019_ReqConfigCustomRoom>(_onConfig);
            _table.on<OBLANOR_008_020_ReqSearchCustomRoom>(_onSearch);
            _table.on<OBLANOR_008_021_ReqQuickJoinCustomRoom>(_onQuickJoin);
            _table.on<OBLANOR_008_022_ReqJoinCustomRoom>(_onJoin);
            _table.on<OBLANOR_008_023_ReqNotifyEditStateOnCustom>(_onEditState);
        }

        /// <summary>
        /// The room the account is a member of, or null.
        /// </summary>
        private Room _findRoom(Account _a)
        {
            Room _room;
            return _m_dRoomOf.TryGetValue(_a, out _room) ? _room : null;
        }

        /// <summary>
        /// The players of the account's room, each with its camp (0 in the audience); null when
        /// it is in none.
        /// </summary>
        public List<KeyValuePair<Account, int>> roomMembers(Account _a)
        {
            Room _room = _findRoom(_a);
            if (null == _room)
                return null;
            List<KeyValuePair<Account, int>> _members = new List<KeyValuePair<Account, int>>();
            foreach (Slot _slot in _room.slots)
                if (null != _slot.member && !_slot.member.isRobot)
                    _members.Add(new KeyValuePair<Account, int>(_slot.member.account, _slot.isOB ? 0 : _slot.campId));
            return _members;
        }

        #region requests
        /// <summary>
        /// A member of a room is confirming its custom team; a player of a match room at its
        /// confirming step (only casual matches have one, GameCasualOps) its casual match.
        /// </summary>
        private void _onQueryConfirmType(ClientSession _s, OBLANOR_003_021_ReqQueryConfirmType _msg)
        {
            BattleRoom _match = _m_moMatchOps.findRoom(_s.account);
            ZALSALIO_003_021_RetQueryConfirmType _ret = new ZALSALIO_003_021_RetQueryConfirmType();
            _ret.setConfirmType(null != _findRoom(_s.account) ? CONFIRM_CUSTOM_TEAMING
                : null != _match && BattleRoom.CONFIRMING == _match.state ? CONFIRM_CASUAL_MATCH : CONFIRM_NONE);
            _s.send(_ret);
        }

        private void _onSetup(ClientSession _s, OBLANOR_008_001_ReqSetupCustomTeam _msg)
        {
            BattleData.Match _match = null;
            int _err = ERR_NONE;
            if (STATE_IDLE != _s.account.actionState || null != _findRoom(_s.account))
                _err = ERR_SETUPTEAM_NOT_IDLE;
            else if (!_m_bdData.customDungeons.TryGetValue(_msg.getDungeonId(), out _match))
                _err = ERR_SETUPTEAM_DUNGEONMAP_NOT_EXISTS;
            else if (_match.matchType != _msg.getMatchType())
                _err = ERR_SETUPTEAM_DUNGEON_PLAYERNUM_ERROR;
            ZALSALIO_008_001_RetSetupCustomTeam _ret = new ZALSALIO_008_001_RetSetupCustomTeam();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;

            Room _room = new Room();
            _room.roomId = _m_lNextRoomId++;
            _room.match = _match;
            _room.hostUid = _s.account.uid;
            _setSettings(_room, _msg.getMinGrade(), _msg.getPassword(), _msg.getIsCanOb(), _msg.getIsEquite());
            foreach (KeyValuePair<int, int> _seat in _match.seats())
                _room.slots.Add(_newSlot(_room.slots.Count, false, _seat.Value, _seat.Key));
            for (int i = 0; i < _m_bdData.customAudienceSeats; i++)
                _room.slots.Add(_newSlot(_room.slots.Count, true, 0, 0));
            _m_lRooms.Add(_room);
            _enter(_room, _room.slots[0], _s.account);
        }

        /// <summary>
        /// A member asks a player (online, idle, in no room) into the room, at a slot: the player
        /// is told of it (OnCustomGameInvited).
        /// </summary>
        private void _onInvite(ClientSession _s, OBLANOR_008_002_ReqInviteIntoCustomTeam _msg)
        {
            Room _room = _findRoom(_s.account);
            Account _target = _m_wWorld.findAccount(_msg.getTargetUid());
            int _err = ERR_NONE;
            if (null == _room)
                _err = ERR_INVITE_INVALID_TEAMID;
            else if (_room.isStarted)
                _err = ERR_INVITE_GAME_STARTED;
            else if (null == _target || !_target.isOnline)
                _err = ERR_INVITE_TARGET_NOTONLINE;
            else if (STATE_IDLE != _target.actionState || null != _findRoom(_target))
                _err = ERR_INVITE_TARGET_NOT_IDLE;
            ZALSALIO_008_002_RetInviteIntoCustomTeam _ret = new ZALSALIO_008_002_RetInviteIntoCustomTeam();
            _ret.setErrorCode(_err);
            _ret.setTargetUid(_msg.getTargetUid());
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;

            Invite _invite = new Invite();
            _invite.room = _room;
            _invite.inviter = _s.account;
            _invite.target = _target;
            _invite.slotId = _msg.getSlotId();
            long _serialize = _m_wWorld.nextSerial();
            _m_dInvites[_serialize] = _invite;
            ZALSALIO_008_037_OnCustomGameInvited _invited = new ZALSALIO_008_037_OnCustomGameInvited();
            _invited.setInviteSerialize(_serialize);
            _invited.setRoomId(_room.roomId);
            _invited.setInviterName(_s.account.playerName);
            _invited.setDungeonId(_room.match.dungeonId);
            _invited.setMaxPlayerNum(_room.slots.FindAll(_x => !_x.isOB).Count);
            _target.send(_invited);
        }

        /// <summary>
        /// The invited player refuses (its client on its own when busy): the inviter is told.
        /// </summary>
        private void _onRejectJoin(ClientSession _s, OBLANOR_008_003_ReqRejectJoinCustomTeam _msg)
        {
            Invite _invite = _takeInvite(_s.account, _msg.getInviteSerialize(), _msg.getRoomId());
            ZALSALIO_008_003_RetRejectJoinCustomTeam _ret = new ZALSALIO_008_003_RetRejectJoinCustomTeam();
            _ret.setErrorCode(null == _invite ? ERR_REJECT_INVALID_TEAMID : ERR_NONE);
            _s.send(_ret);
            if (null == _invite)
                return;
            ZALSALIO_008_043_OnOtherRejectJoinTeam _rejected = new ZALSALIO_008_043_OnOtherRejectJoinTeam();
            _rejected.setUid(_s.account.uid);
            _rejected.setPlayerName(_s.account.playerName);
            _rejected.setRejectType(_msg.getRejectType());
            _invite.inviter.send(_rejected);
        }

        /// <summary>
        /// The invited player joins, at the slot it was invited to while that is free; no
        /// password is asked.
        /// </summary>
        private void _onAcceptJoin(ClientSession _s, OBLANOR_008_004_ReqAcceptJoinCustomTeam _msg)
        {
            Invite _invite = _takeInvite(_s.account, _msg.getInviteSerialize(), _msg.getRoomId());
            int _err;
            if (null == _invite)
                _err = ERR_ACCEPT_NOT_INVITED;
            else if (!_m_lRooms.Contains(_invite.room))
                _err = ERR_ACCEPT_INVALID_TEAMID;
            else
                _err = _join(_s.account, _invite.room, _invite.slotId);
            ZALSALIO_008_004_RetAcceptJoinCustomTeam _ret = new ZALSALIO_008_004_RetAcceptJoinCustomTeam();
            _ret.setErrorCode(_err);
            _s.send(_ret);
        }

        private void _onSetLineup(ClientSession _s, OBLANOR_008_005_ReqSetCustomTeamLineUp _msg)
        {
            Room _room = _findRoom(_s.account);
            int _err = null == _room ? ERR_SETLINUP_NOT_TEAM_MEMBER : _room.isStarted ? ERR_SETLINUP_GAME_STARTED : ERR_NONE;
            ZALSALIO_008_005_RetSetCustomTeamLineUp _ret = new ZALSALIO_008_005_RetSetCustomTeamLineUp();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;
            Slot _slot = _slotOf(_room, _s.account);
            _slot.member.lineup = _msg.getLineupInfo();
            ZALSALIO_008_032_OnCustomTeamMemberLineupUpdated _updated = new ZALSALIO_008_032_OnCustomTeamMemberLineupUpdated();
            _updated.setUid(_s.account.uid);
            _updated.setLineup(_slot.member.lineup);
            _sendRoom(_room, _updated, null);
        }

        private void _onQuery(ClientSession _s, OBLANOR_008_006_ReqQueryCustomTeamInfo _msg)
        {
            Room _room = _findRoom(_s.account);
            ZALSALIO_008_006_RetQueryCustomTeamInfo _ret = new ZALSALIO_008_006_RetQueryCustomTeamInfo();
            if (null == _room)
            {
                _ret.setErrorCode(ERR_QUERY_INVALID_TEAMID);
                _s.send(_ret);
                return;
            }
            _ret.setRoomId(_room.roomId);
            _ret.setDungeonId(_room.match.dungeonId);
            _ret.setPassword(_room.password);
            _ret.setMinGrade(_room.minGrade);
            _ret.setMatchType(_room.match.matchType);
            _ret.setIsCanOb(_room.isCanOb);
            _ret.setIsEquite(_room.isEquite);
            foreach (Slot _slot in _room.slots)
                _ret.addSlotList(_slotInfo(_room, _slot));
            _s.send(_ret);
        }

        /// <summary>
        /// A robot of the robots table, playing the host's lineup (its race).
        /// </summary>
        private void _onAddRobot(ClientSession _s, OBLANOR_008_007_ReqAddCustomTeamRobot _msg)
        {
            Room _room = _findRoom(_s.account);
            Slot _slot = null == _room ? null : _room.slots.Find(_x => _x.slotId == _msg.getSlotId());
            int _err = ERR_NONE;
            if (null == _room || _room.hostUid != _s.account.uid)
                _err = ERR_ADD_ROBOT_NOT_HOST;
            else if (_room.isStarted)
                _err = ERR_ADD_ROBOT_GAME_STARTED;
            else if (null == _slot || _slot.isOB || 0 == _m_bdData.robots.Count)
                _err = ERR_ADD_ROBOT_SLOTID_INVALID;
            else if (null != _slot.member)
                _err = ERR_ADD_ROBOT_SLOT_NOT_EMPTY;
            ZALSALIO_008_007_RetAddCustomTeamRobot _ret = new ZALSALIO_008_007_RetAddCustomTeamRobot();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;

            Common_Lineup _lineup = _slotOf(_room, _s.account).member.lineup;
            _slot.member = BattleRoom.Seat.ofRobot(_m_bdData.robots[_slot.slotId % _m_bdData.robots.Count], -_slot.slotId - 1, _lineup);
            _slot.member.aiLevel = DIFFICULTY_NORMAL;
            _slot.aiRace = null == _lineup ? 0 : _lineup.getRaceId();
            _slot.isRandomRace = false;
            _slot.isReady = true;
            ZALSALIO_008_030_OnCustomTeamMemberAdded _added = new ZALSALIO_008_030_OnCustomTeamMemberAdded();
            _added.setSlot(_slotInfo(_room, _slot));
            _sendRoom(_room, _added, null);
        }

        private void _onLeave(ClientSession _s, OBLANOR_008_008_ReqLeaveCustomTeam _msg)
        {
            Room _room = _findRoom(_s.account);
            int _err = null == _room ? ERR_LEAVE_NOT_MEMBER : _room.isStarted ? ERR_LEAVE_GAME_STARTED : ERR_NONE;
            ZALSALIO_008_008_RetLeaveCustomTeam _ret = new ZALSALIO_008_008_RetLeaveCustomTeam();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE == _err)
                _leave(_room, _s.account);
        }

        /// <summary>
        /// The host starts: the countdown runs, then the battle.
        /// </summary>
        private void _onStart(ClientSession _s, OBLANOR_008_009_ReqStartCustomGame _msg)
        {
            Room _room = _findRoom(_s.account);
            int _err = ERR_NONE;
            if (null == _room)
                _err = ERR_STARTGAME_INVALID_TEAMID;
            else if (_room.hostUid != _s.account.uid)
                _err = ERR_STARTGAME_NOT_HOST;
            else if (_room.isStarted)
                _err = ERR_STARTGAME_STARTED;
            else if (_room.slots.Exists(_x => !_x.isOB && (null == _x.member || null == _x.member.lineup)))
                _err = ERR_STARTGAME_NOT_FULL;
            else if (_room.slots.Exists(_x => null != _x.member && !_x.isReady && _x.member.uid != _room.hostUid))
                _err = ERR_STARTGAME_NOT_ALL_READY;
            ZALSALIO_008_009_RetStartCustomGame _ret = new ZALSALIO_008_009_RetStartCustomGame();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;

            ZALSALIO_008_034_OnCustomGameReadyToStart _ready = new ZALSALIO_008_034_OnCustomGameReadyToStart();
            _ready.setCountDown(_m_bdData.customStartSec);
            _sendRoom(_room, _ready, null);
            _room.countdown = new Timer(_st => { lock (_m_wWorld.lockObj) _startBattle(_room); }, null, _m_bdData.customStartSec * 1000L, Timeout.Infinite);
        }

        private void _onSetReady(ClientSession _s, OBLANOR_008_010_ReqCustomTeamSetReady _msg)
        {
            Room _room = _findRoom(_s.account);
            Slot _slot = null == _room ? null : _slotOf(_room, _s.account);
            int _err = ERR_NONE;
            if (null == _room)
                _err = ERR_SETREADY_NOT_MEMBER;
            else if (_room.isStarted)
                _err = ERR_SETREADY_GAME_STARTED;
            else if (_msg.getIsReady() && !_slot.isOB && null == _slot.member.lineup)
                _err = ERR_SETREADY_LINEUP_EMPTY;
            ZALSALIO_008_010_RetCustomTeamSetReady _ret = new ZALSALIO_008_010_RetCustomTeamSetReady();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;
            _slot.isReady = _msg.getIsReady();
            ZALSALIO_008_033_OnCustomTeamMemberSetReady _set = new ZALSALIO_008_033_OnCustomTeamMemberSetReady();
            _set.setUid(_s.account.uid);
            _set.setIsReady(_slot.isReady);
            _sendRoom(_room, _set, null);
        }

        private void _onKick(ClientSession _s, OBLANOR_008_011_ReqKickCustomTeamMember _msg)
        {
            Room _room = _findRoom(_s.account);
            Slot _slot = null == _room ? null : _room.slots.Find(_x => _x.slotId == _msg.getSlotId());
            int _err = ERR_NONE;
            if (null == _room || _room.hostUid != _s.account.uid)
                _err = ERR_KICK_NOT_HOST;
            else if (_room.isStarted)
                _err = ERR_KICK_GAME_STARTED;
            else if (null == _slot)
                _err = ERR_KICK_SLOT_INVALID;
            else if (null == _slot.member)
                _err = ERR_KICK_SLOT_EMPTY;
            else if (_slot.member.account == _s.account)
                _err = ERR_KICK_CANNOT_KICK_SELF;
            ZALSALIO_008_011_RetKickCustomTeamMember _ret = new ZALSALIO_008_011_RetKickCustomTeamMember();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;
            if (_slot.member.isRobot)
            {
                _empty(_room, _slot);
                return;
            }
            Account _out = _slot.member.account;
            ZALSALIO_008_035_OnLeaveCustomTeam _kicked = new ZALSALIO_008_035_OnLeaveCustomTeam();
            _kicked.setSlotId(_slot.slotId);
            _kicked.setIsKicked(true);
            _leave(_room, _out);
            _out.send(_kicked);
        }

        /// <summary>
        /// To a free slot (or a robot's seat) at once; with another member once it agrees.
        /// </summary>
        private void _onExchange(ClientSession _s, OBLANOR_008_012_ReqExchangeWithSlot _msg)
        {
            Room _room = _findRoom(_s.account);
            Slot _from = null == _room ? null : _slotOf(_room, _s.account);
            Slot _to = null == _room ? null : _room.slots.Find(_x => _x.slotId == _msg.getSlotId());
            int _err = ERR_NONE;
            if (null == _room)
                _err = ERR_EXCHANGE_NOT_MEMBER;
            else if (_room.isStarted)
                _err = ERR_EXCHANGE_STARTED;
            else if (null == _to || (_to.isOB && null != _to.member))
                _err = ERR_EXCHANGE_INVALID_SLOTID;
            else if (_to == _from)
                _err = ERR_EXCHANGE_TO_SELF;
            else if (null != _room.exchangeFrom)
                _err = ERR_EXCHANGE_IN_SESSION;
            else if (null != _to.member && !_to.member.isRobot && _to.isReady)
                _err = ERR_EXCHANGE_IN_READY;
            else if (null != _to.member && _to.member.isRobot && _from.isOB)
                _err = ERR_EXCHANGE_INVALID_SLOTID;
            ZALSALIO_008_012_RetExchangeWithSlot _ret = new ZALSALIO_008_012_RetExchangeWithSlot();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;
            if (null == _to.member || _to.member.isRobot)
            {
                _swap(_room, _from, _to);
                return;
            }

            _room.exchangeFrom = _from;
            _room.exchangeTo = _to;
            _room.exchangeTimeout = new Timer(_st => { lock (_m_wWorld.lockObj) if (_room.exchangeFrom == _from) _endExchange(_room, EXCHANGE_TIMEOUT); }, null, _m_bdData.customExchangeSec * 1000L, Timeout.Infinite);
            ZALSALIO_008_039_OnExchangeSessionBegin _begin = new ZALSALIO_008_039_OnExchangeSessionBegin();
            _begin.setTimeOutSec(_m_bdData.customExchangeSec);
            _begin.setSrcUid(_from.member.uid);
            _begin.setTargetUid(_to.member.uid);
            _sendRoom(_room, _begin, null);
        }

        private void _onCancelExchange(ClientSession _s, OBLANOR_008_013_ReqCancelExchangeWithSlot _msg)
        {
            _answerExchange(_s, true, EXCHANGE_CANCEL, ERR_CANCELEXCHANGE_NOT_IN_SESSION, new ZALSALIO_008_013_RetCancelExchangeWithSlot(), (_r, _e) => ((ZALSALIO_008_013_RetCancelExchangeWithSlot)_r).setErrorCode(_e));
        }

        private void _onAgreeExchange(ClientSession _s, OBLANOR_008_014_ReqAgreeWithExchang _msg)
        {
            _answerExchange(_s, false, EXCHANGE_AGREE, ERR_AGREEEXCHANGE_NOT_IN_SESSION, new ZALSALIO_008_014_RetAgreeWithExchange(), (_r, _e) => ((ZALSALIO_008_014_RetAgreeWithExchange)_r).setErrorCode(_e));
        }

        private void _onRejectExchange(ClientSession _s, OBLANOR_008_015_ReqRejectWithExchange _msg)
        {
            _answerExchange(_s, false, EXCHANGE_REJECT, ERR_REJECTEXCHANGE_NOT_IN_SESSINO, new ZALSALIO_008_015_RetRejectExchange(), (_r, _e) => ((ZALSALIO_008_015_RetRejectExchange)_r).setErrorCode(_e));
        }

        private void _onChangeRobot(ClientSession _s, OBLANOR_008_016_ReqChangeRobotSetting _msg)
        {
            Room _room = _findRoom(_s.account);
            Slot _slot = null == _room ? null : _room.slots.Find(_x => _x.slotId == _msg.getSlotId());
            int _err = ERR_NONE;
            if (null == _room || _room.hostUid != _s.account.uid)
                _err = ERR_CHANGEROBOT_NOT_HOTS;
            else if (_room.isStarted)
                _err = ERR_CHANGEROBOT_STARTED;
            else if (null == _slot || null == _slot.member || !_slot.member.isRobot)
                _err = ERR_CHANGEROBOT_SLOT_NOT_ROBOT;
            ZALSALIO_008_016_RetChangeRobotSetting _ret = new ZALSALIO_008_016_RetChangeRobotSetting();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;
            _slot.aiRace = _msg.getRace();
            _slot.member.aiLevel = _msg.getLevel();
            _slot.isRandomRace = _msg.getIsRandomRace();
            ZALSALIO_008_041_OnRobotSettingChanged _changed = new ZALSALIO_008_041_OnRobotSettingChanged();
            _changed.setSlotId(_slot.slotId);
            _changed.setRace(_slot.aiRace);
            _changed.setLevel(_slot.member.aiLevel);
            _changed.setIsRandomRace(_slot.isRandomRace);
            _sendRoom(_room, _changed, null);
        }

        /// <summary>
        /// A watcher leaves the battle it watches, and the room.
        /// </summary>
        private void _onExitOb(ClientSession _s, OBLANOR_008_017_ReqExitOb _msg)
        {
            Room _room = _findRoom(_s.account);
            Slot _slot = null == _room ? null : _slotOf(_room, _s.account);
            ZALSALIO_008_017_RetExitOb _ret = new ZALSALIO_008_017_RetExitOb();
            _ret.setErrCode(null == _slot || !_slot.isOB ? ERR_LEAVE_NOT_MEMBER : ERR_NONE);
            _s.send(_ret);
            if (null == _slot || !_slot.isOB)
                return;
            _m_moMatchOps.dropWatcher(_s.account);
            _leave(_room, _s.account);
        }

        /// <summary>
        /// The rooms of the match type (NONE: all), a page at a time (pages from 1).
        /// </summary>
        private void _onRoomList(ClientSession _s, OBLANOR_008_018_ReqCustomRoomList _msg)
        {
            List<Room> _rooms = _m_lRooms.FindAll(_r => 0 == _msg.getType() || _r.match.matchType == _msg.getType());
            int _perPage = Math.Max(1, _m_bdData.customRoomsPerPage);
            int _totalPage = (_rooms.Count + _perPage - 1) / _perPage;
            int _page = Math.Max(1, Math.Min(_msg.getPage(), _totalPage));
            ZALSALIO_008_018_RetCustomRoomList _ret = new ZALSALIO_008_018_RetCustomRoomList();
            _ret.setType(_msg.getType());
            _ret.setCurPage(_page);
            _ret.setTotalPage(_totalPage);
            for (int i = (_page - 1) * _perPage; i < _rooms.Count && i < _page * _perPage; i++)
                _ret.addRooms(_listItem(_rooms[i]));
            _s.send(_ret);
        }

        private void _onConfig(ClientSession _s, OBLANOR_008_019_ReqConfigCustomRoom _msg)
        {
            Room _room = _findRoom(_s.account);
            BattleData.Match _match;
            int _err = ERR_NONE;
            if (null == _room || _room.hostUid != _s.account.uid)
                _err = ERR_STARTGAME_NOT_HOST;
            else if (_room.isStarted)
                _err = ERR_STARTGAME_STARTED;
            else if (!_m_bdData.customDungeons.TryGetValue(_msg.getDungeonId(), out _match) || _match.matchType != _room.match.matchType)
                _err = ERR_SETUPTEAM_DUNGEONMAP_NOT_EXISTS;
            else
                _room.match = _match;
            ZALSALIO_008_019_RetConfigCustomRoom _ret = new ZALSALIO_008_019_RetConfigCustomRoom();
            _ret.setErrCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;

            _setSettings(_room, _msg.getMinGrade(), _msg.getPassword(), _msg.getIsCanOb(), _msg.getIsEquite());
            ZALSALIO_008_045_OnCustomRoomSettingUpdated _updated = new ZALSALIO_008_045_OnCustomRoomSettingUpdated();
            _updated.setRoomId(_room.roomId);
            _updated.setMinGrade(_room.minGrade);
            _updated.setPassword(_room.password);
            _updated.setDungeonId(_room.match.dungeonId);
            _updated.setIsCanOb(_room.isCanOb);
            _updated.setIsEquite(_room.isEquite);
            _sendRoom(_room, _updated, null);
        }

        private void _onSearch(ClientSession _s, OBLANOR_008_020_ReqSearchCustomRoom _msg)
        {
            ZALSALIO_008_020_RetSearchCustomRoom _ret = new ZALSALIO_008_020_RetSearchCustomRoom();
            Room _room = _m_lRooms.Find(_r => _r.roomId == _msg.getRoomid());
            if (null != _room)
                _ret.addRooms(_listItem(_room));
            _s.send(_ret);
        }

        /// <summary>
        /// Into the first room that waits, asks no password and has a free seat.
        /// </summary>
        private void _onQuickJoin(ClientSession _s, OBLANOR_008_021_ReqQuickJoinCustomRoom _msg)
        {
            Room _room = _m_lRooms.Find(_r => !_r.isStarted && string.IsNullOrEmpty(_r.password) && _r.slots.Exists(_x => !_x.isOB && null == _x.member));
            int _err = null == _room ? ERR_ACCEPT_INVALID_TEAMID : _join(_s.account, _room, -1);
            ZALSALIO_008_021_RetQuickJoinCustomRoom _ret = new ZALSALIO_008_021_RetQuickJoinCustomRoom();
            _ret.setErrCode(_err);
            _s.send(_ret);
        }

        /// <summary>
        /// A room with a password asks for it first (OnJoinCustomRoomNeedPassword).
        /// </summary>
        private void _onJoin(ClientSession _s, OBLANOR_008_022_ReqJoinCustomRoom _msg)
        {
            Room _room = _m_lRooms.Find(_r => _r.roomId == _msg.getRoomId());
            if (null != _room && !string.IsNullOrEmpty(_room.password) && !_msg.getHasInputPassword())
            {
                ZALSALIO_008_047_OnJoinCustomRoomNeedPassword _need = new ZALSALIO_008_047_OnJoinCustomRoomNeedPassword();
                _need.setRoomId(_room.roomId);
                _s.send(_need);
                return;
            }
            int _err;
            if (null == _room)
                _err = ERR_ACCEPT_INVALID_TEAMID;
            else if (!string.IsNullOrEmpty(_room.password) && _room.password != _msg.getPassword())
                _err = ERR_ACCEPT_NOT_INVITED;
            else
                _err = _join(_s.account, _room, -1);
            ZALSALIO_008_022_RetJoinCustomRoom _ret = new ZALSALIO_008_022_RetJoinCustomRoom();
            _ret.setErrCode(_err);
            _ret.setRoomId(_msg.getRoomId());
            _s.send(_ret);
        }

        private void _onEditState(ClientSession _s, OBLANOR_008_023_ReqNotifyEditStateOnCustom _msg)
        {
            Room _room = _findRoom(_s.account);
            if (null == _room)
                return;
            ZALSALIO_008_046_OnOtherCustomMemberEditStateChged _chged = new ZALSALIO_008_046_OnOtherCustomMemberEditStateChged();
            _chged.setUid(_s.account.uid);
            _chged.setIsEditing(_msg.getIsEditing());
            _sendRoom(_room, _chged, _s.account);
        }
        #endregion

        #region the room
        private static Slot _newSlot(int _slotId, bool _isOB, int _campId, int _groupId)
        {
            Slot _slot = new Slot();
            _slot.slotId = _slotId;
            _slot.isOB = _isOB;
            _slot.campId = _campId;
            _slot.groupId = _groupId;
            return _slot;
        }

        private static void _setSettings(Room _room, int _minGrade, string _password, bool _isCanOb, bool _isEquite)
        {
            _room.minGrade = _minGrade;
            _room.password = null == _password ? string.Empty : _password;
            _room.isCanOb = _isCanOb;
            _room.isEquite = _isEquite;
        }

        private static Slot _slotOf(Room _room, Account _a)
        {
            return _room.slots.Find(_x => null != _x.member && _x.member.account == _a);
        }

        /// <summary>
        /// The invite (serial, room) made to the account, taken off the open invites; or null.
        /// </summary>
        private Invite _takeInvite(Account _a, long _serialize, long _roomId)
        {
            Invite _invite;
            if (!_m_dInvites.TryGetValue(_serialize, out _invite) || _invite.target != _a || _invite.room.roomId != _roomId)
                return null;
            _m_dInvites.Remove(_serialize);
            return _invite;
        }

        /// <summary>
        /// The slot _slotId when free (a seat, or an audience slot of a room that takes
        /// spectators), else the first free seat, else a free audience slot of such a room.
        /// </summary>
        private int _join(Account _a, Room _room, int _slotId)
        {
            if (STATE_IDLE != _a.actionState || null != _findRoom(_a) || _a.getParam(World.PARAM_GRADES) < _room.minGrade)
                return ERR_ACCEPT_INVALID_STATE;
            if (_room.isStarted)
                return ERR_ACCEPT_GAME_STARTED;
            Slot _slot = _room.slots.Find(_x => _x.slotId == _slotId && null == _x.member && (!_x.isOB || _room.isCanOb));
            if (null == _slot)
                _slot = _room.slots.Find(_x => !_x.isOB && null == _x.member);
            if (null == _slot && _room.isCanOb)
                _slot = _room.slots.Find(_x => _x.isOB && null == _x.member);
            if (null == _slot)
                return ERR_ACCEPT_TEAM_FULL;
            _enter(_room, _slot, _a);
            return ERR_NONE;
        }

        /// <summary>
        /// The account takes the slot (with the lineup it plays); the others hear of it.
        /// </summary>
        private void _enter(Room _room, Slot _slot, Account _a)
        {
            _slot.member = BattleRoom.Seat.ofPlayer(_a, GameMatchOps.lineupOf(_a));
            _slot.isReady = false;
            _m_dRoomOf[_a] = _room;
            ZALSALIO_008_030_OnCustomTeamMemberAdded _added = new ZALSALIO_008_030_OnCustomTeamMemberAdded();
            _added.setSlot(_slotInfo(_room, _slot));
            _sendRoom(_room, _added, _a);
            GameMatchOps.setState(_a, STATE_CONFIRMING);
            _setTeamState(_a, TEAM_CUSTOM_TEAMING);
        }

        /// <summary>
        /// The member leaves: the host's part goes to the first player left, a room with no player
        /// left is closed.
        /// </summary>
        private void _leave(Room _room, Account _a)
        {
            Slot _slot = _slotOf(_room, _a);
            if (null != _room.exchangeFrom && (_room.exchangeFrom == _slot || _room.exchangeTo == _slot))
                _endExchange(_room, EXCHANGE_CANCEL);
            _m_dRoomOf.Remove(_a);
            _empty(_room, _slot);
            GameMatchOps.setState(_a, STATE_IDLE);
            _setTeamState(_a, TEAM_IDLE);

            Slot _player = _room.slots.Find(_x => null != _x.member && !_x.member.isRobot);
            if (null == _player)
            {
                _m_lRooms.Remove(_room);
                return;
            }
            if (_room.hostUid != _a.uid)
                return;
            _room.hostUid = _player.member.uid;
            ZALSALIO_008_036_OnCustomTeamHostChanged _changed = new ZALSALIO_008_036_OnCustomTeamHostChanged();
            _changed.setNewHostUid(_room.hostUid);
            _sendRoom(_room, _changed, null);
        }

        private void _empty(Room _room, Slot _slot)
        {
            long _uid = _slot.member.uid;
            _slot.member = null;
            _slot.isReady = false;
            ZALSALIO_008_031_OnCustomTeamMemberLeaved _leaved = new ZALSALIO_008_031_OnCustomTeamMemberLeaved();
            _leaved.setSlotId(_slot.slotId);
            _leaved.setUid(_uid);
            _sendRoom(_room, _leaved, null);
        }

        private void _swap(Room _room, Slot _a, Slot _b)
        {
            BattleRoom.Seat _member = _a.member;
            bool _isReady = _a.isReady;
            _a.member = _b.member;
            _a.isReady = _b.isReady;
            _b.member = _member;
            _b.isReady = _isReady;
            ZALSALIO_008_038_OnSlotMemberExchanged _exchanged = new ZALSALIO_008_038_OnSlotMemberExchanged();
            _exchanged.setSlotId1(_a.slotId);
            _exchanged.setSlotId2(_b.slotId);
            _sendRoom(_room, _exchanged, null);
        }

        /// <summary>
        /// An answer to the open exchange: the one who asked cancels it (_bySource), the one asked
        /// agrees or rejects.
        /// </summary>
        private void _answerExchange(ClientSession _s, bool _bySource, int _reason, int _errNoSession, _IALProtocolStructure _ret, Action<_IALProtocolStructure, int> _setErr)
        {
            Room _room = _findRoom(_s.account);
            Slot _slot = null == _room ? null : (_bySource ? _room.exchangeFrom : _room.exchangeTo);
            int _err = null == _slot || _slot.member.account != _s.account ? _errNoSession : ERR_NONE;
            _setErr(_ret, _err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;
            if (EXCHANGE_AGREE == _reason)
                _swap(_room, _room.exchangeFrom, _room.exchangeTo);
            _endExchange(_room, _reason);
        }

        private void _endExchange(Room _room, int _reason)
        {
            ZALSALIO_008_040_OnExchangeSessionEnd _end = new ZALSALIO_008_040_OnExchangeSessionEnd();
            _end.setReason(_reason);
            _end.setSrcUid(_room.exchangeFrom.member.uid);
            _end.setTargetUid(_room.exchangeTo.member.uid);
            _room.exchangeTimeout.Dispose();
            _room.exchangeFrom = null;
            _room.exchangeTo = null;
            _room.exchangeTimeout = null;
            _sendRoom(_room, _end, null);
        }

        /// <summary>
        /// The countdown is over: the seats play (their robots too), the audience watches.
        /// </summary>
        private void _startBattle(Room _room)
        {
            _room.countdown.Dispose();
            _room.countdown = null;
            List<BattleRoom.Seat> _seats = new List<BattleRoom.Seat>();
            List<Account> _audience = new List<Account>();
            foreach (Slot _slot in _room.slots)
            {
                if (null == _slot.member)
                    continue;
                if (_slot.isOB)
                {
                    _audience.Add(_slot.member.account);
                    continue;
                }
                _slot.member.groupId = _slot.groupId;
                _slot.member.campId = _slot.campId;
                _slot.member.isReady = false;
                _slot.member.isEntered = false;
                _seats.Add(_slot.member);
            }
            _room.battle = _m_moMatchOps.openRoom(_room.match, _seats, _audience);
            _room.battle.onEnded = _b => _onBattleEnded(_room);
            foreach (Account _watcher in _audience)
                GameMatchOps.setState(_watcher, STATE_OB);
        }

        /// <summary>
        /// The members stay in the room, idle (the battle's players are already), nobody ready.
        /// </summary>
        private void _onBattleEnded(Room _room)
        {
            _room.battle = null;
            foreach (Slot _slot in _room.slots)
            {
                if (null == _slot.member || _slot.member.isRobot)
                    continue;
                if (STATE_IDLE != _slot.member.account.actionState)
                    GameMatchOps.setState(_slot.member.account, STATE_IDLE);
                if (!_slot.isReady)
                    continue;
                _slot.isReady = false;
                ZALSALIO_008_033_OnCustomTeamMemberSetReady _unready = new ZALSALIO_008_033_OnCustomTeamMemberSetReady();
                _unready.setUid(_slot.member.uid);
                _unready.setIsReady(false);
                _sendRoom(_room, _unready, null);
            }
        }

        private void _sendRoom(Room _room, _IALProtocolStructure _msg, Account _except)
        {
            foreach (Slot _slot in _room.slots)
                if (null != _slot.member && !_slot.member.isRobot && _slot.member.account != _except)
                    _slot.member.account.send(_msg);
        }

        internal static void _setTeamState(Account _a, int _state)
        {
            _a.teamState = _state;
            _a.teamStateTime = World.nowMs();
            ZALSALIO_002_005_RetTeamState _notify = new ZALSALIO_002_005_RetTeamState();
            _notify.setTeamState(_state);
            _notify.setStateTime(_a.teamStateTime);
            _a.send(_notify);
        }

        private ZALSALIO_CustomRoomSlot _slotInfo(Room _room, Slot _slot)
        {
            ZALSALIO_CustomRoomSlot _info = new ZALSALIO_CustomRoomSlot();
            _info.setSlotId(_slot.slotId);
            _info.setIsOB(_slot.isOB);
            _info.setCampId(_slot.campId);
            _info.setGroupId(_slot.groupId);
            _info.setHasPlayer(null != _slot.member);
            ZALSALIO_CustomRoomPlayer _player = new ZALSALIO_CustomRoomPlayer();
            BattleRoom.Seat _m = _slot.member;
            if (null != _m)
            {
                _player.setUid(_m.uid);
                _player.setName(_m.name);
                _player.setCampId(_slot.campId);
                _player.setGroupId(_slot.groupId);
                _player.setLevel(_m.level);
                _player.setIsHost(_m.uid == _room.hostUid);
                _player.setIsReady(_slot.isReady);
                _player.setIsOnline(_m.isRobot || _m.account.isOnline);
                _player.setIsAI(_m.isRobot);
                _player.setAiLevel(_m.aiLevel);
                _player.setAiRace(_slot.aiRace);
                _player.setIsRandomRace(_slot.isRandomRace);
                if (null != _m.lineup)
                    _player.setLineup(_m.lineup);
                _player.setGrades(_m.grades);
                _player.setStarhoner(_m.starhoner);
                _player.setLegendscore(_m.legendscore);
                Common_VoiceSetting _voice = new Common_VoiceSetting();
                if (!_m.isRobot)
                {
                    _voice.setIsMicroOn(_m.account.isMicroOn);
                    _voice.setIsSpeakerOn(_m.account.isSpeakerOn);
                }
                _player.setVoiceSetting(_voice);
                _player.setIcon(_m.icon);
                _player.setIconBgk(_m.iconBgk);
            }
            _info.setPlayer(_player);
            return _info;
        }

        private Common_CustomRoomListItem _listItem(Room _room)
        {
            int _fight = _room.slots.FindAll(_x => !_x.isOB).Count;
            int _curFight = _room.slots.FindAll(_x => !_x.isOB && null != _x.member).Count;
            int _ob = _room.slots.Count - _fight;
            int _curOb = _room.slots.FindAll(_x => _x.isOB && null != _x.member).Count;
            Slot _host = _room.slots.Find(_x => null != _x.member && _x.member.uid == _room.hostUid);
            Common_CustomRoomListItem _item = new Common_CustomRoomListItem();
            _item.setRoomId(_room.roomId);
            _item.setIsNeedPassord(!string.IsNullOrEmpty(_room.password));
            _item.setMinGrade(_room.minGrade);
            _item.setMatchType(_room.match.matchType);
            _item.setRoomState(_room.isStarted ? ROOM_FULL : _curFight < _fight ? ROOM_CAN_FIGHT : _room.isCanOb && _curOb < _ob ? ROOM_CAN_OB : ROOM_FULL);
            _item.setHostUid(_room.hostUid);
            _item.setHostName(null == _host ? string.Empty : _host.member.name);
            _item.setMaxFightNum(_fight);
            _item.setCurFightNum(_curFight);
            _item.setMaxObNum(_ob);
            _item.setCurObNum(_curOb);
            _item.setIsCanOb(_room.isCanOb);
            _item.setIsEquit(_room.isEquite);
            _item.setDungeonId(_room.match.dungeonId);
            return _item;
        }
        #endregion
    }
}
