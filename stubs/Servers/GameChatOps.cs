// Stand-in for the game's game server: its chat part (main orders 1 (22, 23), 13 (1) and 26):
// hands out this machine's chat server and a check code, puts the account in a chat room (rooms
// 1 to ROOM_NUM; the first by default) and moves it to another, sends the small horn to the
// room and the big horn to every room through the chat server, each for its horn items of the bag
// (servers.json's chatHornCosts: bag item id -> count), shows other players' cards and
// takes reports (after one, the reporter waits chatReportCDSec before reporting that player
// again). A room's chat (team chat: its quick chat) goes to the players of the sender's match room
// or custom room, as the line's place says, all of them for the room's channel, those of its camp
// for the team's; one of no room is refused.
using System;
using System.Collections.Generic;
using System.Text.Json;
using Common;
using OBLANOR.p001_BasicOp;
using OBLANOR.p013_ChatOp;
using OBLANOR.p026_ChatOp;
using ZALSALIO;
using ZALSALIO.p001_BasicOp;
using ZALSALIO.p013_ChatOp;
using ZALSALIO.p026_ChatOp;

namespace WCG.Servers
{
    public class GameChatOps
    {
        private const int ROOM_NUM = 10;
        // errCode (the client shows "#*send_chat_msg_error_<code>")
        private const int ERR_NONE = 0;
        private const int ERR_NOT_IN_ROOM = 1;
        private const int ERR_BANNED = 2;
        private const int ERR_NO_HORN = 3;
        private const int ERR_NO_PLAYER = 4;
        // EWCGErrorType
        private const int ERR_CHAT_LADDER_TEAM_NOTEXIST = 1701;
        // EWCGChatType, EWCGChatUIView
        private const int CHAT_TYPE_TEAM = 3;
        private const int CHAT_VIEW_QUALIFYING = 1;
        private const int CHAT_VIEW_CUSTOM_BATTLE = 3;
        // EWCGPlayerFriendType
        private const int FRIEND_TYPE_NONE = 0;
        private const int FRIEND_TYPE_APPLYED = 1;
        private const int FRIEND_TYPE_FRIEND = 2;

        private World _m_wWorld;
        private GameItemOps _m_ioItemOps;
        private GameMatchOps _m_moMatchOps;
        private GameCustomRoomOps _m_coCustomOps;
        private List<ZALSALIO_UniformItem> _m_lSmallHornCost = new List<ZALSALIO_UniformItem>();
        private List<ZALSALIO_UniformItem> _m_lBigHornCost = new List<ZALSALIO_UniformItem>();

        public GameChatOps(World _world, GameItemOps _itemOps, GameMatchOps _matchOps, GameCustomRoomOps _customOps, MessageTable<ClientSession> _table)
        {
            _m_wWorld = _world;
            _m_ioItemOps = _itemOps;
            _m_moMatchOps = _matchOps;
            _m_coCustomOps = _customOps;
            using (JsonDocument _doc = ServerData._parseFile(_world.settings.dataFile))
            {
                JsonElement _e;
                if (null != _doc && _doc.RootElement.TryGetProperty("chatHornCosts", out _e))
                {
                    _m_lSmallHornCost = ServerData._readUniformItems(_e.GetProperty("small"));
                    _m_lBigHornCost = ServerData._readUniformItems(_e.GetProperty("big"));
                }
            }
            _table.on<OBLANOR_001_022_ReqChatConnectInfo>(_onChatConnectInfo);
            _table.on<OBLANOR_001_023_ReqChatInfo>(_onChatInfo);
            _table.on<OBLANOR_013_001_ReqTeamChat>(_onTeamChat);
            _table.on<OBLANOR_026_001_ReqOtherUser>(_onOtherUser);
            _table.on<OBLANOR_026_002_ReqChatReport>(_onChatReport);
            _table.on<OBLANOR_026_003_ReqSetChatReportEndTime>(_onSetChatReportEndTime);
            _table.on<OBLANOR_026_004_ReqPushMsg>(_onPushMsg);
            _table.on<OBLANOR_026_005_ReqPushBigHornMsg>(_onPushBigHornMsg);
            _table.on<OBLANOR_026_006_ReqChgSession>(_onChgSession);
            _table.on<OBLANOR_026_007_ReqReport>(_onReport);
        }

        private void _onChatConnectInfo(ClientSession _s, OBLANOR_001_022_ReqChatConnectInfo _msg)
        {
            ZALSALIO_001_022_RetChatConnectInfo _ret = new ZALSALIO_001_022_RetChatConnectInfo();
            _ret.setRes(null != _m_wWorld.chatServer);
            if (null != _m_wWorld.chatServer)
            {
                _s.account.chatCheckCode = _m_wWorld.newCode();
                _ret.setMccUid(_s.account.uid);
                _ret.setConnectIp(ServerSettings.host);
                _ret.setConnectPort(_m_wWorld.chatServer.port);
                _ret.setCheckCode(_s.account.chatCheckCode);
            }
            _s.send(_ret);
        }

        private void _onChatInfo(ClientSession _s, OBLANOR_001_023_ReqChatInfo _msg)
        {
            Account _a = _s.account;
            if (_a.chatSessionIdx < 1 || _a.chatSessionIdx > ROOM_NUM)
                _a.chatSessionIdx = 1;
            _a.chatSessionId = ChatServer.roomId(_a.chatSessionIdx);
            ZALSALIO_001_023_RetChatInfo _ret = new ZALSALIO_001_023_RetChatInfo();
            _ret.setRes(true);
            _ret.setSessionId(_a.chatSessionId);
            _ret.setSessionIdx(_a.chatSessionIdx);
            _s.send(_ret);
        }

        private void _onChgSession(ClientSession _s, OBLANOR_026_006_ReqChgSession _msg)
        {
            Account _a = _s.account;
            ZALSALIO_026_006_RetChgSession _ret = new ZALSALIO_026_006_RetChgSession();
            _ret.setOldSessionIdx(_a.chatSessionIdx);
            if (_msg.getNewSessionIdx() < 1 || _msg.getNewSessionIdx() > ROOM_NUM)
            {
                _ret.setErrCode(ERR_NOT_IN_ROOM);
                _ret.setNewSessionIdx(_a.chatSessionIdx);
                _ret.setNewSessionId(_a.chatSessionId);
            }
            else
            {
                _a.chatSessionIdx = _msg.getNewSessionIdx();
                _a.chatSessionId = ChatServer.roomId(_a.chatSessionIdx);
                _ret.setErrCode(ERR_NONE);
                _ret.setNewSessionIdx(_a.chatSessionIdx);
                _ret.setNewSessionId(_a.chatSessionId);
            }
            _s.send(_ret);
        }

        /// <summary>
        /// A horn of the account's room, paid with its horn items (taken when all are held).
        /// </summary>
        private int _checkHorn(Account _a, long _sessionId, List<ZALSALIO_UniformItem> _cost)
        {
            if (null == _m_wWorld.chatServer || _a.chatSessionId <= 0 || _sessionId != _a.chatSessionId)
                return ERR_NOT_IN_ROOM;
            if (ChatServer.isChatBanned(_a))
                return ERR_BANNED;
            ZALSALIO_BagItemInfo _held;
            if (!_cost.TrueForAll(_c => _a.bagItems.TryGetValue(_c.getUniformId(), out _held) && _held.getItemCount() >= _c.getCount()))
                return ERR_NO_HORN;
            foreach (ZALSALIO_UniformItem _c in _cost)
                _m_ioItemOps.takeItem(_a, _c.getUniformId(), _c.getCount());
            return ERR_NONE;
        }

        private void _onPushMsg(ClientSession _s, OBLANOR_026_004_ReqPushMsg _msg)
        {
            int _err = _checkHorn(_s.account, _msg.getSessionId(), _m_lSmallHornCost);
            if (ERR_NONE == _err)
                _m_wWorld.chatServer.pushToRoom(_s.account.chatSessionId, _makeMsg(_s.account, _msg.getContent()), ChatServer.FLAG_SMALL_HORN);
            ZALSALIO_026_004_RetPushMsg _ret = new ZALSALIO_026_004_RetPushMsg();
            _ret.setErrCode(_err);
            _s.send(_ret);
        }

        private void _onPushBigHornMsg(ClientSession _s, OBLANOR_026_005_ReqPushBigHornMsg _msg)
        {
            int _err = _checkHorn(_s.account, _msg.getSessionId(), _m_lBigHornCost);
            if (ERR_NONE == _err)
                _m_wWorld.chatServer.pushToAll(_makeMsg(_s.account, _msg.getContent()), ChatServer.FLAG_BIG_HORN);
            ZALSALIO_026_005_RetPushBigHornMsg _ret = new ZALSALIO_026_005_RetPushBigHornMsg();
            _ret.setErrCode(_err);
            _s.send(_ret);
        }

        /// <summary>
        /// A chat line from the account, its sender card packed as the client packs it
        /// (MCC_Common_User_Extra in the sender's extra info).
        /// </summary>
        private Common_Msg _makeMsg(Account _a, string _content)
        {
            MCC_Common_User_Extra _extra = new MCC_Common_User_Extra();
            _extra.setName(_a.playerName);
            _extra.setIcon(_a.getParam(World.PARAM_ICON));
            _extra.setIconFrame(_a.getParam(World.PARAM_ICON_BGK));
            _extra.setLvl(_a.getParam(World.PARAM_LEVEL));
            _extra.setGrade(_a.getParam(World.PARAM_GRADES));
            _extra.setStarhoner((int)_a.getParam(World.PARAM_STARHONER));
            _extra.setLegendscore(_a.getParam(World.PARAM_LEGENDSCORE));
            Common_User _user = new Common_User();
            _user.setUid(_a.uid);
            _user.setGameUid(_a.uid);
            _user.getExtraInfo().AddRange(_extra.makePackage());

            Common_Msg _msg = new Common_Msg();
            _msg.setSessionId(_a.chatSessionId);
            _msg.setSender(_user);
            _msg.setContent(_content);
            _msg.setMsgType(0);
            return _msg;
        }

        private void _onTeamChat(ClientSession _s, OBLANOR_013_001_ReqTeamChat _msg)
        {
            List<KeyValuePair<Account, int>> _members = null;
            if (CHAT_VIEW_QUALIFYING == _msg.getLocation() && null != _m_moMatchOps.findRoom(_s.account))
            {
                _members = new List<KeyValuePair<Account, int>>();
                foreach (BattleRoom.Seat _seat in _m_moMatchOps.findRoom(_s.account).seats)
                    if (!_seat.isRobot)
                        _members.Add(new KeyValuePair<Account, int>(_seat.account, _seat.campId));
            }
            else if (CHAT_VIEW_CUSTOM_BATTLE == _msg.getLocation())
            {
                _members = _m_coCustomOps.roomMembers(_s.account);
            }
            ZALSALIO_013_001_RetTeamChat _ret = new ZALSALIO_013_001_RetTeamChat();
            _ret.setErrCode(null == _members ? ERR_CHAT_LADDER_TEAM_NOTEXIST : ERR_NONE);
            _s.send(_ret);
            if (null == _members)
                return;
            int _camp = _members.Find(_m => _m.Key == _s.account).Value;
            ZALSALIO_013_011_OnTeamChatNotify _notify = new ZALSALIO_013_011_OnTeamChatNotify();
            _notify.setUid(_s.account.uid);
            _notify.setLocation(_msg.getLocation());
            _notify.setType(_msg.getType());
            _notify.setText(_msg.getText());
            foreach (KeyValuePair<Account, int> _m in _members)
                if (CHAT_TYPE_TEAM != _msg.getType() || _m.Value == _camp)
                    _m.Key.send(_notify);
        }

        private void _onOtherUser(ClientSession _s, OBLANOR_026_001_ReqOtherUser _msg)
        {
            Account _other = _m_wWorld.findAccount(_msg.getOtherGameUid());
            ZALSALIO_026_001_RetOtherUser _ret = new ZALSALIO_026_001_RetOtherUser();
            if (null == _other)
            {
                _ret.setErrCode(ERR_NO_PLAYER);
                _ret.setGameUid(_msg.getOtherGameUid());
                _s.send(_ret);
                return;
            }
            _ret.setErrCode(ERR_NONE);
            _ret.setGameUid(_other.uid);
            _ret.setName(_other.playerName);
            _ret.setIcon(_other.getParam(World.PARAM_ICON));
            _ret.setIconBgk(_other.getParam(World.PARAM_ICON_BGK));
            _ret.setGrade((int)_other.getParam(World.PARAM_GRADES));
            _ret.setLvl((int)_other.getParam(World.PARAM_LEVEL));
            Guild _guild;
            if (0 != _other.guildId && _m_wWorld.guilds.TryGetValue(_other.guildId, out _guild))
            {
                _ret.setGuildId(_guild.guildId);
                _ret.setGuildName(_guild.name);
                _ret.setGuildLvl(_guild.level);
                _ret.setGuildIcon(_guild.icon);
            }
            _ret.setStarHoners((int)_other.getParam(World.PARAM_STARHONER));
            _ret.setLegeondScore(_other.getParam(World.PARAM_LEGENDSCORE));
            if (_s.account.friends.ContainsKey(_other.uid))
                _ret.setPlayerFriendType(FRIEND_TYPE_FRIEND);
            else if (_other.friendApps.Contains(_s.account.uid))
                _ret.setPlayerFriendType(FRIEND_TYPE_APPLYED);
            else
                _ret.setPlayerFriendType(FRIEND_TYPE_NONE);
            int _reportEndTime;
            _s.account.chatReportEndTimes.TryGetValue(_other.uid, out _reportEndTime);
            _ret.setReportEndTime(_reportEndTime);
            _s.send(_ret);
        }

        /// <summary>
        /// Asked before the report window opens: a player that exists may be reported.
        /// </summary>
        private void _onChatReport(ClientSession _s, OBLANOR_026_002_ReqChatReport _msg)
        {
            ZALSALIO_026_002_RetChatReport _ret = new ZALSALIO_026_002_RetChatReport();
            _ret.setErrCode(null == _m_wWorld.findAccount(_msg.getReportUid()) ? ERR_NO_PLAYER : ERR_NONE);
            _ret.setReportUid(_msg.getReportUid());
            _s.send(_ret);
        }

        /// <summary>
        /// Sent after a report: the wait before the player may be reported again starts now.
        /// </summary>
        private void _onSetChatReportEndTime(ClientSession _s, OBLANOR_026_003_ReqSetChatReportEndTime _msg)
        {
            int _endTime = World.nowSec() + _m_wWorld.data.chatReportCDSec;
            _s.account.chatReportEndTimes[_msg.getReportUid()] = _endTime;
            ZALSALIO_026_003_RetSetChatReportEndTime _ret = new ZALSALIO_026_003_RetSetChatReportEndTime();
            _ret.setReportUid(_msg.getReportUid());
            _ret.setReportEndTime(_endTime);
            _s.send(_ret);
        }

        private void _onReport(ClientSession _s, OBLANOR_026_007_ReqReport _msg)
        {
            Console.WriteLine("[game] uid " + _s.account.uid + " reports chat of uid " + _msg.getTargetUid() + " (type " + _msg.getReportType() + "): " + _msg.getContent());
            ZALSALIO_026_007_RetReport _ret = new ZALSALIO_026_007_RetReport();
            _ret.setErrCode(null == _m_wWorld.findAccount(_msg.getTargetUid()) ? ERR_NO_PLAYER : ERR_NONE);
            _s.send(_ret);
        }
    }
}
