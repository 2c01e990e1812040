// Stand-in for the game's game server: the match teams (main order 2, 007 to 028). An idle player
// sets up a team for a match type of "matches" (its owner; the team holds as many players as a
// camp of the match has groups) and is in the team state MATCHING_TEAM; it invites online idle
// players, each of whom hears the invitation (OnMatchInvite) and joins the team or refuses it (the
// inviter hears the refusal). The members hear each member added, leaving or kicked out by the
// owner, and each member's lineup and ready state. The owner starts the team's match once every
// member is ready: each member then searches the match (GameMatchOps), the team's members one
// after the other, so that a room takes them into one camp; a member's cancel ends the search of
// all. A member who leaves, or the owner's
// leaving, hands the team on to the members left; the last one's leaving ends it.
using System.Collections.Generic;
using Common;
using OBLANOR.p002_MatchOp;
using ZALSALIO.p002_MatchOp;

namespace WCG.Servers
{
    public class GameTeamOps
    {
        private class Team
        {
            public long id;
            public int matchType;
            public int maxPlayerNum;
            public Account owner;
            public List<Account> members = new List<Account>();
            public List<Account> readyMembers = new List<Account>();
            public List<long> invitedUids = new List<long>();
        }

        // EWCGErrorType
        private const int ERR_NONE = 0;
        private const int ERR_SETUPTEAM_ALREADYEXISTS = 10;
        private const int ERR_SETUPTEAM_DUNGEON_NOT_EXISTS = 11;
        private const int ERR_SETUPTEAM_INVALID_STATE = 14;
        private const int ERR_INVITE_NOT_IN_TEAM = 20;
        private const int ERR_INVITEE_NOT_ONLINE = 21;
        private const int ERR_INVITEE_STATE_NOT_IDLE = 23;
        private const int ERR_INVITE_INVALID_TEAM_ID = 25;
        private const int ERR_JOINTEAM_NOT_EXISTS = 30;
        private const int ERR_JOINTEAM_FULL = 31;
        private const int ERR_JOINTEAM_STATE_NOT_INVALID = 32;
        private const int ERR_LEAVETEAM_NOT_IN_TEAM = 40;
        private const int ERR_SETLINEUP_NOT_IN_TEAM = 51;
        private const int ERR_SETLINEUP_CARDLINE_INVALID = 52;
        private const int ERR_SETTEAMREADY_NOT_IN_TEAM = 82;
        private const int ERR_SETTEAMREADY_LINEUP_EMPTY = 84;
        private const int ERR_TEAMSTARTMATCH_INVALID_STATE = 90;
        private const int ERR_TEAMSTARTMATCH_INVALID_TEAM = 92;
        private const int ERR_TEAMSTARTMATCH_NOT_TEAM_OWNER = 93;
        private const int ERR_TEAMSTARTMATCH_NOT_ALL_READY = 94;
        private const int ERR_KICKMEMBER_NOT_TEAM_OWNER = 102;
        private const int ERR_KICKMEMBER_INVALID_TEAM = 103;
        private const int ERR_KICKMEMBER_CANNOT_KICK_SELF = 104;
        private const int ERR_KICKMEMBER_MEMBER_INVALID = 105;
        // EWCGUserState, EWCGUserTeamState
        private const int STATE_IDLE = 0;
        private const int STATE_SEARCHING = 2;
        private const int TEAM_IDLE = 0;
        private const int TEAM_MATCHING_TEAM = 1;

        private World _m_wWorld;
        private GameMatchOps _m_moMatchOps;
        private Dictionary<long, Team> _m_dTeams = new Dictionary<long, Team>();
        private Dictionary<Account, Team> _m_dTeamOf = new Dictionary<Account, Team>();

        public GameTeamOps(World _world, GameMatchOps _matchOps, MessageTable<ClientSession> _table)
        {
            _m_wWorld = _world;
            _m_moMatchOps = _matchOps;
            _table.on<OBLANOR_002_007_ReqSetupMatchTeam>(_onSetupTeam);
            _table.on<OBLANOR_002_008_ReqInvitePlayer>(_onInvite);
            _table.on<OBLANOR_002_011_ReqJoinMatchTeam>(_onJoin);
            _table.on<OBLANOR_002_013_ReqLeaveMatchTeam>(_onLeave);
            _table.on<OBLANOR_002_014_ReqQueryMatchTeamInfo>(_onQueryTeam);
            _table.on<OBLANOR_002_016_ReqSetTeamLineup>(_onSetLineup);
            _table.on<OBLANOR_002_017_ReqSetTeamReady>(_onSetReady);
            _table.on<OBLANOR_002_018_ReqTeamStartMatch>(_onStartMatch);
            _table.on<OBLANOR_002_019_ReqTeamKickMember>(_onKick);
            _matchOps.onCancelled = _onSearchCancelled;
        }

        private void _onSetupTeam(ClientSession _s, OBLANOR_002_007_ReqSetupMatchTeam _msg)
        {
            Account _a = _s.account;
            BattleData.Match _match;
            int _err = ERR_NONE;
            if (_m_dTeamOf.ContainsKey(_a))
                _err = ERR_SETUPTEAM_ALREADYEXISTS;
            else if (!_m_moMatchOps.data.matches.TryGetValue(_msg.getMatchType(), out _match) || _match.camps.Count == 0)
                _err = ERR_SETUPTEAM_DUNGEON_NOT_EXISTS;
            else if (STATE_IDLE != _a.actionState || TEAM_IDLE != _a.teamState)
                _err = ERR_SETUPTEAM_INVALID_STATE;
            ZALSALIO_002_007_RetSetupMatchTeam _ret = new ZALSALIO_002_007_RetSetupMatchTeam();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;

            Team _team = new Team();
            _team.id = _m_wWorld.nextSerial();
            _team.matchType = _msg.getMatchType();
            _team.maxPlayerNum = _m_moMatchOps.data.matches[_team.matchType].camps[0].groups.Count;
            _team.owner = _a;
            _m_dTeams[_team.id] = _team;
            _addMember(_team, _a);
        }

        private void _onInvite(ClientSession _s, OBLANOR_002_008_ReqInvitePlayer _msg)
        {
            Team _team = _teamOf(_s.account);
            Account _invited = _m_wWorld.findAccount(_msg.getInvitedUid());
            int _err = ERR_NONE;
            if (null == _team)
                _err = ERR_INVITE_NOT_IN_TEAM;
            else if (_team.id != _msg.getTeamId())
                _err = ERR_INVITE_INVALID_TEAM_ID;
            else if (null == _invited || !_invited.isOnline)
                _err = ERR_INVITEE_NOT_ONLINE;
            else if (STATE_IDLE != _invited.actionState || TEAM_IDLE != _invited.teamState)
                _err = ERR_INVITEE_STATE_NOT_IDLE;
            else if (_team.members.Count >= _team.maxPlayerNum)
                _err = ERR_JOINTEAM_FULL;
            ZALSALIO_002_008_RetInvitePlayer _ret = new ZALSALIO_002_008_RetInvitePlayer();
            _ret.setErrorCode(_err);
            _ret.setInvitedUid(_msg.getInvitedUid());
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;

            if (!_team.invitedUids.Contains(_invited.uid))
                _team.invitedUids.Add(_invited.uid);
            ZALSALIO_002_009_OnMatchInvite _invite = new ZALSALIO_002_009_OnMatchInvite();
            _invite.setTeamSerialize(_team.id);
            _invite.setInviterUID(_s.account.uid);
            _invite.setInviterName(_s.account.playerName);
            _invite.setTeamPlayerNum(_team.members.Count);
            _invited.send(_invite);
        }

        /// <summary>
        /// An invited player's answer: it joins the team, or the inviter hears the refusal.
        /// </summary>
        private void _onJoin(ClientSession _s, OBLANOR_002_011_ReqJoinMatchTeam _msg)
        {
            Account _a = _s.account;
            Team _team;
            int _err = ERR_NONE;
            if (!_m_dTeams.TryGetValue(_msg.getTeamSerial(), out _team) || !_team.invitedUids.Contains(_a.uid))
                _err = ERR_JOINTEAM_NOT_EXISTS;
            else if (_msg.getIsAccept() && _team.members.Count >= _team.maxPlayerNum)
                _err = ERR_JOINTEAM_FULL;
            else if (_msg.getIsAccept() && (STATE_IDLE != _a.actionState || TEAM_IDLE != _a.teamState))
                _err = ERR_JOINTEAM_STATE_NOT_INVALID;
            ZALSALIO_002_011_RetJoinMatchTeam _ret = new ZALSALIO_002_011_RetJoinMatchTeam();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;

            _team.invitedUids.Remove(_a.uid);
            if (_msg.getIsAccept())
            {
                _addMember(_team, _a);
                return;
            }
            Account _inviter = _m_wWorld.findAccount(_msg.getInviterUID());
            if (null == _inviter)
                return;
            ZALSALIO_002_026_OnOtherRejectJoinTeam _reject = new ZALSALIO_002_026_OnOtherRejectJoinTeam();
            _reject.setUid(_a.uid);
            _reject.setPlayerName(_a.playerName);
            _reject.setRejectType(_msg.getRejectType());
            _inviter.send(_reject);
        }

        private void _onLeave(ClientSession _s, OBLANOR_002_013_ReqLeaveMatchTeam _msg)
        {
            Team _team = _teamOf(_s.account);
            ZALSALIO_002_013_RetLeaveMatchTeam _ret = new ZALSALIO_002_013_RetLeaveMatchTeam();
            _ret.setErrorCode(null == _team ? ERR_LEAVETEAM_NOT_IN_TEAM : ERR_NONE);
            _s.send(_ret);
            if (null != _team)
                _removeMember(_team, _s.account);
        }

        private void _onQueryTeam(ClientSession _s, OBLANOR_002_014_ReqQueryMatchTeamInfo _msg)
        {
            Team _team = _teamOf(_s.account);
            if (null != _team)
                _s.send(_teamInfo(_team));
        }

        /// <summary>
        /// A member's lineup for the team's match: kept as the lineup it plays, and every member
        /// hears it.
        /// </summary>
        private void _onSetLineup(ClientSession _s, OBLANOR_002_016_ReqSetTeamLineup _msg)
        {
            Team _team = _teamOf(_s.account);
            Common_Lineup _lineup = _msg.getLineupInfo();
            int _err = ERR_NONE;
            if (null == _team || _team.id != _msg.getTeamId())
                _err = ERR_SETLINEUP_NOT_IN_TEAM;
            else if (null == _lineup || _lineup.getActorList().Count == 0)
                _err = ERR_SETLINEUP_CARDLINE_INVALID;
            ZALSALIO_002_016_RetSetTeamLineup _ret = new ZALSALIO_002_016_RetSetTeamLineup();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;

            _s.account.lineups[new KeyValuePair<long, long>(_s.account.selectedTeamConfigID, _lineup.getRaceId())] = _lineup;
            _s.account.selectedRace = _lineup.getRaceId();
            ZALSALIO_002_025_OnTeamMemberLineUpdated _update = new ZALSALIO_002_025_OnTeamMemberLineUpdated();
            _update.setUid(_s.account.uid);
            _update.setLineupInfo(_lineup);
            _sendTeam(_team, _update);
        }

        private void _onSetReady(ClientSession _s, OBLANOR_002_017_ReqSetTeamReady _msg)
        {
            Team _team = _teamOf(_s.account);
            int _err = ERR_NONE;
            if (null == _team || _team.id != _msg.getTeamId())
                _err = ERR_SETTEAMREADY_NOT_IN_TEAM;
            else if (_msg.getIsReady() && null == GameMatchOps.lineupOf(_s.account))
                _err = ERR_SETTEAMREADY_LINEUP_EMPTY;
            ZALSALIO_002_017_RetSetTeamReady _ret = new ZALSALIO_002_017_RetSetTeamReady();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;

            _team.readyMembers.Remove(_s.account);
            if (_msg.getIsReady())
                _team.readyMembers.Add(_s.account);
            ZALSALIO_002_028_OnTeamMemberSetReady _ready = new ZALSALIO_002_028_OnTeamMemberSetReady();
            _ready.setUid(_s.account.uid);
            _ready.setIsReady(_msg.getIsReady());
            _sendTeam(_team, _ready);
        }

        /// <summary>
        /// The owner starts the team's match once every member is ready and idle: the members
        /// hear it and search it, one after the other.
        /// </summary>
        private void _onStartMatch(ClientSession _s, OBLANOR_002_018_ReqTeamStartMatch _msg)
        {
            Team _team = _teamOf(_s.account);
            int _err = ERR_NONE;
            if (null == _team || _team.id != _msg.getTeamId())
                _err = ERR_TEAMSTARTMATCH_INVALID_TEAM;
            else if (_team.owner != _s.account)
                _err = ERR_TEAMSTARTMATCH_NOT_TEAM_OWNER;
            else if (!_team.members.TrueForAll(_m => _team.readyMembers.Contains(_m)))
                _err = ERR_TEAMSTARTMATCH_NOT_ALL_READY;
            else if (!_team.members.TrueForAll(_m => _m.isOnline && STATE_IDLE == _m.actionState))
                _err = ERR_TEAMSTARTMATCH_INVALID_STATE;
            ZALSALIO_002_018_RetTeamStartMatch _ret = new ZALSALIO_002_018_RetTeamStartMatch();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;

            _sendTeam(_team, new ZALSALIO_002_012_OnMatchBegin());
            foreach (Account _member in _team.members)
                _m_moMatchOps.search(_member, _team.matchType);
        }

        private void _onKick(ClientSession _s, OBLANOR_002_019_ReqTeamKickMember _msg)
        {
            Team _team = _teamOf(_s.account);
            Account _kicked = _m_wWorld.findAccount(_msg.getMemberUid());
            int _err = ERR_NONE;
            if (null == _team || _team.id != _msg.getTeamId())
                _err = ERR_KICKMEMBER_INVALID_TEAM;
            else if (_team.owner != _s.account)
                _err = ERR_KICKMEMBER_NOT_TEAM_OWNER;
            else if (_kicked == _s.account)
                _err = ERR_KICKMEMBER_CANNOT_KICK_SELF;
            else if (null == _kicked || !_team.members.Contains(_kicked))
                _err = ERR_KICKMEMBER_MEMBER_INVALID;
            ZALSALIO_002_019_RetTeamKickMember _ret = new ZALSALIO_002_019_RetTeamKickMember();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE == _err)
                _removeMember(_team, _kicked);
        }

        /// <summary>
        /// A member cancelled the team's search: the others' search ends too, and every member
        /// hears who cancelled it.
        /// </summary>
        private void _onSearchCancelled(Account _a)
        {
            Team _team = _teamOf(_a);
            if (null == _team)
                return;
            foreach (Account _m in _team.members)
                if (_m != _a && STATE_SEARCHING == _m.actionState)
                    _m_moMatchOps.cancel(_m);
            ZALSALIO_002_027_OnCanceledSearching _cancelled = new ZALSALIO_002_027_OnCanceledSearching();
            _cancelled.setMatchPlayerNum(_team.members.Count);
            _cancelled.setUid(_a.uid);
            _cancelled.setPlayerName(_a.playerName);
            _sendTeam(_team, _cancelled);
        }

        private Team _teamOf(Account _a)
        {
            Team _team;
            return _m_dTeamOf.TryGetValue(_a, out _team) ? _team : null;
        }

        /// <summary>
        /// The account is in the team: it is in the team state, and every member hears it added.
        /// </summary>
        private void _addMember(Team _team, Account _a)
        {
            _team.members.Add(_a);
            _m_dTeamOf[_a] = _team;
            GameCustomRoomOps._setTeamState(_a, TEAM_MATCHING_TEAM);
            ZALSALIO_002_023_OnMatchTeamMemberAdded _added = new ZALSALIO_002_023_OnMatchTeamMemberAdded();
            _added.setMember(_member(_team, _a));
            _sendTeam(_team, _added);
        }

        /// <summary>
        /// The account leaves the team (or is kicked out): it hears it and is idle, the others
        /// hear it gone; the owner's part goes to the first member left.
        /// </summary>
        private void _removeMember(Team _team, Account _a)
        {
            _team.members.Remove(_a);
            _team.readyMembers.Remove(_a);
            _m_dTeamOf.Remove(_a);
            GameCustomRoomOps._setTeamState(_a, TEAM_IDLE);
            ZALSALIO_002_015_OnLeaveMatchTeam _left = new ZALSALIO_002_015_OnLeaveMatchTeam();
            _left.setTeamId(_team.id);
            _a.send(_left);
            if (_team.members.Count == 0)
            {
                _m_dTeams.Remove(_team.id);
                return;
            }
            ZALSALIO_002_022_OnMatchTeamMemberLeaved _gone = new ZALSALIO_002_022_OnMatchTeamMemberLeaved();
            _gone.setUid(_a.uid);
            _sendTeam(_team, _gone);
            if (_team.owner != _a)
                return;
            _team.owner = _team.members[0];
            _sendTeam(_team, _teamInfo(_team));
        }

        private ZALSALIO_002_014_OnMatchTeamInfoUpdate _teamInfo(Team _team)
        {
            ZALSALIO_002_014_OnMatchTeamInfoUpdate _info = new ZALSALIO_002_014_OnMatchTeamInfoUpdate();
            _info.setTeamID(_team.id);
            _info.setOwnerUid(_team.owner.uid);
            _info.setMaxPlayerNum(_team.maxPlayerNum);
            foreach (Account _m in _team.members)
                _info.addMembers(_member(_team, _m));
            return _info;
        }

        private static ZALSALIO_MatchTeamMember _member(Team _team, Account _a)
        {
            ZALSALIO_MatchTeamMember _member = new ZALSALIO_MatchTeamMember();
            _member.setUid(_a.uid);
            _member.setCname(_a.playerName);
            _member.setLevel((int)_a.getParam(World.PARAM_LEVEL));
            _member.setIsReady(_team.readyMembers.Contains(_a));
            _member.setIsOnline(_a.isOnline);
            _member.setLineup(GameMatchOps.lineupOf(_a));
            _member.setGrades(_a.getParam(World.PARAM_GRADES));
            _member.setStarhoner((int)_a.getParam(World.PARAM_STARHONER));
            _member.setLegendscore(_a.getParam(World.PARAM_LEGENDSCORE));
            Common_VoiceSetting _voice = new Common_VoiceSetting();
            _voice.setIsMicroOn(_a.isMicroOn);
            _voice.setIsSpeakerOn(_a.isSpeakerOn);
            _member.setVoiceSetting(_voice);
            _member.setIcon(_a.getParam(World.PARAM_ICON));
            _member.setIconBgk(_a.getParam(World.PARAM_ICON_BGK));
            return _member;
        }

        private static void _sendTeam(Team _team, PelneVia._IALProtocolStructure _msg)
        {
            foreach (Account _m in _team.members)
                _m.send(_msg);
        }
    }
}
