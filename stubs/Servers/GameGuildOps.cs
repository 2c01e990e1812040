// Stand-in for the game's game server: guilds (main order 14): create (at the servers' price),
// list, search, join (at once, after the master's review, or refused, as the guild's join limit
// says), cancel, members and their posts, leave, kick, transfer, disband, the guild's settings,
// daily sign-in and guild chat. Members online are told of each change. Card donations: a member
// asks for cards of one kind (once per servers.json's guildDonate reqCDSec), the others give one
// card each time for the donate points of the card's row (refilled each day) and get its rewards,
// the asker gets the card; a request is over when it has all it asked for. The guild error codes
// are the stand-in's own (the client only shows "#*guild_op_error_<code>").
using System;
using System.Collections.Generic;
using Common;
using OBLANOR.p014_GuildOp;
using ZALSALIO;
using ZALSALIO.p003_NormalOp;
using ZALSALIO.p004_AtlasOp;
using ZALSALIO.p014_GuildOp;

namespace WCG.Servers
{
    public class GameGuildOps
    {
        private const int ERR_NONE = 0;
        private const int ERR_GUILD_NOT_EXISTS = 2900;
        private const int ERR_GUILD_ALREADY_IN = 2901;
        private const int ERR_GUILD_NAME_DUPLICATED = 2902;
        private const int ERR_GUILD_NOT_ENOUGH_MONEY = 2903;
        private const int ERR_GUILD_FULL = 2904;
        private const int ERR_GUILD_NO_RIGHT = 2905;
        private const int ERR_GUILD_NOT_IN = 2906;
        private const int ERR_GUILD_APPLY_EXISTS = 2907;
        private const int ERR_GUILD_APPLY_NOT_EXISTS = 2908;
        private const int ERR_GUILD_JOIN_CD = 2909;
        private const int ERR_GUILD_GRADE_LOW = 2910;
        private const int ERR_GUILD_ALREADY_SIGNED = 2911;
        private const int ERR_GUILD_NAME_EMPTY = 2912;
        private const int ERR_GUILD_REFUSE_APPLY = 2913;
        private const int ERR_GUILD_DONATE_REQ_CD = 2914;
        private const int ERR_GUILD_DONATE_CARD_INVALID = 2915;
        private const int ERR_GUILD_DONATE_REQ_NOT_EXISTS = 2916;
        private const int ERR_GUILD_DONATE_NO_CARD = 2917;
        private const int ERR_GUILD_DONATE_NO_POINT = 2918;

        // EWCGCurrency
        private const int CURRENCY_GUILD_DONATE_POINT = 11;

        // EWCGGuildPost
        private const int POST_MASTER = 1;
        private const int POST_MEMBER = 10;
        // EWCGGuildJoinLimit
        private const int JOIN_NONE = 0;
        private const int JOIN_REFUSE = 2;

        private const int NAME_MAX_LENGTH = 16;
        private const int LIST_MAX = 50;
        private const int CHAT_KEEP = 50;
        private const int DONATE_LOG_KEEP = 100;
        /// <summary>
        /// Seconds before a player who left a guild may join another.
        /// </summary>
        private const int JOIN_CD_SEC = 3600;

        private World _m_wWorld;

        public GameGuildOps(World _world, MessageTable<ClientSession> _table)
        {
            _m_wWorld = _world;
            _table.on<OBLANOR_014_001_ReqPlayerGuildInfo>(_onPlayerGuildInfo);
            _table.on<OBLANOR_014_002_ReqQueryGuildList>(_onQueryGuildList);
            _table.on<OBLANOR_014_003_ReqRequestJoinGuildList>(_onRequestJoinGuildList);
            _table.on<OBLANOR_014_004_ReqJoinGuild>(_onJoinGuild);
            _table.on<OBLANOR_014_005_ReqCancelJoinGuild>(_onCancelJoinGuild);
            _table.on<OBLANOR_014_006_ReqCreateGuild>(_onCreateGuild);
            _table.on<OBLANOR_014_007_ReqSearchGuild>(_onSearchGuild);
            _table.on<OBLANOR_014_008_ReqGuildMemberList>(_onGuildMemberList);
            _table.on<OBLANOR_014_009_ReqTransferGuildMaster>(_onTransferGuildMaster);
            _table.on<OBLANOR_014_010_ReqLeaveGuild>(_onLeaveGuild);
            _table.on<OBLANOR_014_011_ReqKickOutMember>(_onKickOutMember);
            _table.on<OBLANOR_014_012_ReqChangeMemberPost>(_onChangeMemberPost);
            _table.on<OBLANOR_014_014_ReqDisbandGuild>(_onDisbandGuild);
            _table.on<OBLANOR_014_015_ReqGuildApplyList>(_onGuildApplyList);
            _table.on<OBLANOR_014_016_ReqDealGuildApply>(_onDealGuildApply);
            _table.on<OBLANOR_014_017_ReqLoadGuildChatList>(_onLoadGuildChatList);
            _table.on<OBLANOR_014_018_ReqSendGuildChat>(_onSendGuildChat);
            _table.on<OBLANOR_014_019_ReqChangeGuildName>((s, m) => _changeSetting(s, e => { ZALSALIO_014_019_RetChangeGuildName r = new ZALSALIO_014_019_RetChangeGuildName(); r.setErrCode(e); return r; }, m.getName(), (g, v) => _rename(g, (string)v)));
            _table.on<OBLANOR_014_020_ReqChangeGuildIcon>((s, m) => _changeSetting(s, e => { ZALSALIO_014_020_RetChangeGuildIcon r = new ZALSALIO_014_020_RetChangeGuildIcon(); r.setErrCode(e); return r; }, m.getIcon(), (g, v) => { g.icon = (long)v; return ERR_NONE; }));
            _table.on<OBLANOR_014_021_ReqChangeGuildNational>((s, m) => _changeSetting(s, e => { ZALSALIO_014_021_RetChangeGuildNational r = new ZALSALIO_014_021_RetChangeGuildNational(); r.setErrCode(e); return r; }, m.getNational(), (g, v) => { g.national = (long)v; return ERR_NONE; }));
            _table.on<OBLANOR_014_022_ReqChangeGuildJoinGrades>((s, m) => _changeSetting(s, e => { ZALSALIO_014_022_RetChangeGuildJoinGrades r = new ZALSALIO_014_022_RetChangeGuildJoinGrades(); r.setErrCode(e); return r; }, m.getJoinGrades(), (g, v) => { g.joinGrades = (long)v; return ERR_NONE; }));
            _table.on<OBLANOR_014_023_ReqChangeGuildJoinLimit>((s, m) => _changeSetting(s, e => { ZALSALIO_014_023_RetChangeGuildJoinLimit r = new ZALSALIO_014_023_RetChangeGuildJoinLimit(); r.setErrCode(e); return r; }, m.getJoinLimt(), (g, v) => { g.joinLimit = (int)v; return ERR_NONE; }));
            _table.on<OBLANOR_014_024_ReqChangeGuildManifesto>((s, m) => _changeSetting(s, e => { ZALSALIO_014_024_RetChangeGuildManifesto r = new ZALSALIO_014_024_RetChangeGuildManifesto(); r.setErrCode(e); return r; }, m.getManifesto(), (g, v) => { g.manifesto = (string)v; return ERR_NONE; }));
            _table.on<OBLANOR_014_030_ReqGuildDailySign>(_onGuildDailySign);
            _table.on<OBLANOR_014_031_ReqGuildReqDonateList>(_onGuildReqDonateList);
            _table.on<OBLANOR_014_032_ReqGuildDonateLogList>(_onGuildDonateLogList);
            _table.on<OBLANOR_014_033_ReqSendGuildDonate>(_onSendGuildDonate);
            _table.on<OBLANOR_014_034_ReqDoGuildDonate>(_onDoGuildDonate);
            _table.on<OBLANOR_014_037_ReqRefreshDonateTotalTimeTag>(_onRefreshDonateTotalTimeTag);
            _table.on<OBLANOR_014_039_ReqRefreshDonatePoint>(_onRefreshDonatePoint);
        }

        /// <summary>
        /// Tells the account's guild mates online that it came online or left.
        /// </summary>
        public void notifyOnlineState(Account _account)
        {
            Guild _guild = _guildOf(_account);
            if (null == _guild)
                return;
            ZALSALIO_014_109_OnMemberOnlineStateChanged _notify = new ZALSALIO_014_109_OnMemberOnlineStateChanged();
            _notify.setUid(_account.uid);
            _notify.setIsOnline(_account.isOnline);
            _sendToMembers(_guild, _notify, _account.uid);
        }

        private Guild _guildOf(Account _account)
        {
            Guild _guild;
            if (0 == _account.guildId || !_m_wWorld.guilds.TryGetValue(_account.guildId, out _guild))
                return null;
            return _guild;
        }

        private void _sendToMembers(Guild _guild, PelneVia._IALProtocolStructure _msg, long _exceptUid)
        {
            foreach (KeyValuePair<long, int> _m in _guild.members)
            {
                if (_m.Key == _exceptUid)
                    continue;
                Account _member = _m_wWorld.findAccount(_m.Key);
                if (null != _member)
                    _member.send(_msg);
            }
        }

        private void _sendGuildInfo(Account _account)
        {
            Guild _guild = _guildOf(_account);
            ZALSALIO_014_001_RetPlayerGuildInfo _ret = new ZALSALIO_014_001_RetPlayerGuildInfo();
            _ret.setGuildInfo(null == _guild ? new Common_GuildInfo() : _guild.makeInfo());
            _ret.setGuildPost(null == _guild ? 0 : _guild.getPost(_account.uid));
            _ret.setJoinGuildCD(Math.Max(0, _account.nextJoinGuildSec - World.nowSec()));
            _ret.setIsSigned(_account.lastGuildSignDay == GamePlayerOps.today());
            _ret.setNextSignRemainSec(GamePlayerOps.secondsToNextDay());
            _ret.setLastGuildDonateLogTimeTag(_account.lastDonateLogTimeTag);
            _ret.setNextDonateReqRemainSec(Math.Max(0, _account.nextDonateReqSec - World.nowSec()));
            _ret.setNextRefreshDonatePointRemainSec(GamePlayerOps.secondsToNextDay());
            _account.send(_ret);
        }

        private void _sendUpdate(Guild _guild)
        {
            ZALSALIO_014_100_OnUpdateGuildInfo _update = new ZALSALIO_014_100_OnUpdateGuildInfo();
            _update.setGuildInfo(_guild.makeInfo());
            _sendToMembers(_guild, _update, 0);
        }

        private void _onPlayerGuildInfo(ClientSession _s, OBLANOR_014_001_ReqPlayerGuildInfo _msg)
        {
            _refillDonatePoints(_s.account);
            _sendGuildInfo(_s.account);
        }

        private void _onQueryGuildList(ClientSession _s, OBLANOR_014_002_ReqQueryGuildList _msg)
        {
            ZALSALIO_014_002_RetQueryGuildList _ret = new ZALSALIO_014_002_RetQueryGuildList();
            foreach (Guild _guild in _m_wWorld.guilds.Values)
            {
                if (_ret.getGuildList().Count >= LIST_MAX)
                    break;
                if (_guild.members.Count < _m_wWorld.data.guildMaxMembers && _guild.joinLimit != JOIN_REFUSE)
                    _ret.getGuildList().Add(_guild.makeInfo());
            }
            _s.send(_ret);
        }

        private void _onRequestJoinGuildList(ClientSession _s, OBLANOR_014_003_ReqRequestJoinGuildList _msg)
        {
            ZALSALIO_014_003_RetRequestJoinGuildList _ret = new ZALSALIO_014_003_RetRequestJoinGuildList();
            foreach (long _guildId in _s.account.guildApplies)
            {
                Guild _guild;
                if (_m_wWorld.guilds.TryGetValue(_guildId, out _guild))
                    _ret.getGuildList().Add(_guild.makeInfo());
            }
            _s.send(_ret);
        }

        private void _onSearchGuild(ClientSession _s, OBLANOR_014_007_ReqSearchGuild _msg)
        {
            string _text = null == _msg.getSearchTxt() ? string.Empty : _msg.getSearchTxt().Trim();
            List<Common_GuildInfo> _list = new List<Common_GuildInfo>();
            foreach (Guild _guild in _m_wWorld.guilds.Values)
            {
                if (_text.Length > 0 && (_guild.name.IndexOf(_text, StringComparison.OrdinalIgnoreCase) >= 0 || _guild.guildId.ToString() == _text))
                    _list.Add(_guild.makeInfo());
            }
            ZALSALIO_014_007_RetSearchGuild _ret = new ZALSALIO_014_007_RetSearchGuild();
            _ret.setGuildList(_list);
            _s.send(_ret);
        }

        private void _onJoinGuild(ClientSession _s, OBLANOR_014_004_ReqJoinGuild _msg)
        {
            Account _a = _s.account;
            Guild _guild;
            int _err = ERR_NONE;
            if (!_m_wWorld.guilds.TryGetValue(_msg.getGuildId(), out _guild))
                _err = ERR_GUILD_NOT_EXISTS;
            else if (null != _guildOf(_a))
                _err = ERR_GUILD_ALREADY_IN;
            else if (_a.nextJoinGuildSec > World.nowSec())
                _err = ERR_GUILD_JOIN_CD;
            else if (_guild.members.Count >= _m_wWorld.data.guildMaxMembers)
                _err = ERR_GUILD_FULL;
            else if (_a.getParam(World.PARAM_GRADES) < _guild.joinGrades)
                _err = ERR_GUILD_GRADE_LOW;
            else if (JOIN_REFUSE == _guild.joinLimit)
                _err = ERR_GUILD_REFUSE_APPLY;
            else if (_guild.applies.Exists(_ap => _ap.uid == _a.uid))
                _err = ERR_GUILD_APPLY_EXISTS;

            ZALSALIO_014_004_RetJoinGuild _ret = new ZALSALIO_014_004_RetJoinGuild();
            _ret.setErrCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;

            if (JOIN_NONE == _guild.joinLimit)
            {
                _addMember(_guild, _a, POST_MEMBER);
                return;
            }

            Guild.Apply _apply = new Guild.Apply();
            _apply.sId = _m_wWorld.nextSerial();
            _apply.uid = _a.uid;
            _guild.applies.Add(_apply);
            _a.guildApplies.Add(_guild.guildId);
            ZALSALIO_014_108_OnAddPlayerApply _mine = new ZALSALIO_014_108_OnAddPlayerApply();
            _mine.setGuildInfo(_guild.makeInfo());
            _a.send(_mine);
            Account _master = _findMaster(_guild);
            if (null != _master)
            {
                ZALSALIO_014_102_OnAddGuildApply _notify = new ZALSALIO_014_102_OnAddGuildApply();
                _notify.setGuildApplyInfo(_makeApplyInfo(_apply, _a));
                _master.send(_notify);
            }
        }

        private void _onCancelJoinGuild(ClientSession _s, OBLANOR_014_005_ReqCancelJoinGuild _msg)
        {
            Guild _guild;
            int _err = ERR_NONE;
            Guild.Apply _apply = null;
            if (!_m_wWorld.guilds.TryGetValue(_msg.getGuildId(), out _guild))
                _err = ERR_GUILD_NOT_EXISTS;
            else if (null == (_apply = _guild.applies.Find(_ap => _ap.uid == _s.account.uid)))
                _err = ERR_GUILD_APPLY_NOT_EXISTS;
            else
                _removeApply(_guild, _apply);

            ZALSALIO_014_005_RetCancelJoinGuild _ret = new ZALSALIO_014_005_RetCancelJoinGuild();
            _ret.setErrCode(_err);
            _s.send(_ret);
        }

        private void _onCreateGuild(ClientSession _s, OBLANOR_014_006_ReqCreateGuild _msg)
        {
            Account _a = _s.account;
            Common.OBLANOR_GuildBaseInfo _base = _msg.getGuildBaseInfo();
            string _name = null == _base.getGuildName() ? string.Empty : _base.getGuildName().Trim();
            int _err = ERR_NONE;
            if (null != _guildOf(_a))
                _err = ERR_GUILD_ALREADY_IN;
            else if (_name.Length == 0 || _name.Length > NAME_MAX_LENGTH)
                _err = ERR_GUILD_NAME_EMPTY;
            else if (null != _findByName(_name))
                _err = ERR_GUILD_NAME_DUPLICATED;
            else if (_a.nextJoinGuildSec > World.nowSec())
                _err = ERR_GUILD_JOIN_CD;
            else if (!_m_wWorld.pay(_a, _m_wWorld.data.guildCreateCurrency, _m_wWorld.data.guildCreatePrice))
                _err = ERR_GUILD_NOT_ENOUGH_MONEY;

            if (ERR_NONE == _err)
            {
                Guild _guild = new Guild();
                _guild.guildId = _m_wWorld.nextSerial();
                _guild.name = _name;
                _guild.icon = _base.getGuildIcon();
                _guild.national = _base.getNational();
                _guild.manifesto = _base.getManifesto();
                _guild.joinGrades = _base.getJoinGrades();
                _guild.joinLimit = _base.getJoinLimit();
                _guild.createTimeSec = World.nowSec();
                _m_wWorld.guilds[_guild.guildId] = _guild;
                _addMember(_guild, _a, POST_MASTER);
            }
            ZALSALIO_014_006_RetCreateGuild _ret = new ZALSALIO_014_006_RetCreateGuild();
            _ret.setErrCode(_err);
            _s.send(_ret);
        }

        private void _addMember(Guild _guild, Account _a, int _post)
        {
            foreach (long _appliedId in _a.guildApplies.ToArray())
            {
                Guild _applied;
                if (_m_wWorld.guilds.TryGetValue(_appliedId, out _applied))
                {
                    Guild.Apply _old = _applied.applies.Find(_ap => _ap.uid == _a.uid);
                    if (null != _old)
                        _removeApply(_applied, _old);
                }
            }
            _a.guildApplies.Clear();

            ZALSALIO_014_106_OnAddMember _notify = new ZALSALIO_014_106_OnAddMember();
            _notify.setNewMember(_m_wWorld.makeGuildMemberInfo(_a, _post));
            _sendToMembers(_guild, _notify, _a.uid);
            _guild.setPost(_a.uid, _post);
            _a.guildId = _guild.guildId;
            _sendGuildInfo(_a);
            _sendUpdate(_guild);
        }

        private void _removeApply(Guild _guild, Guild.Apply _apply)
        {
            _guild.applies.Remove(_apply);
            Account _applicant = _m_wWorld.findAccount(_apply.uid);
            if (null != _applicant)
                _applicant.guildApplies.Remove(_guild.guildId);
            Account _master = _findMaster(_guild);
            if (null != _master)
            {
                ZALSALIO_014_103_OnRemoveGuildApply _notify = new ZALSALIO_014_103_OnRemoveGuildApply();
                _notify.setSId(_apply.sId);
                _master.send(_notify);
            }
        }

        /// <summary>
        /// Takes the member out, tells it its guild is gone and the others that it left.
        /// </summary>
        private void _removeMember(Guild _guild, Account _member, bool _withCD)
        {
            _guild.removeMember(_member.uid);
            _member.guildId = 0;
            foreach (Guild.DonateReq _req in _guild.donateReqs.FindAll(_r => _r.uid == _member.uid))
                _removeDonateReq(_guild, _req);
            if (_withCD)
            {
                _member.nextJoinGuildSec = World.nowSec() + JOIN_CD_SEC;
                ZALSALIO_003_058_OnUpdateJoinGuildRemainSec _cd = new ZALSALIO_003_058_OnUpdateJoinGuildRemainSec();
                _cd.setNextJoinGuildRemainSec(JOIN_CD_SEC);
                _member.send(_cd);
            }
            _member.send(new ZALSALIO_014_101_OnRemoveGuild());
            ZALSALIO_014_105_OnRemoveMember _notify = new ZALSALIO_014_105_OnRemoveMember();
            _notify.setUid(_member.uid);
            _sendToMembers(_guild, _notify, 0);
            _sendUpdate(_guild);
        }

        private void _onGuildMemberList(ClientSession _s, OBLANOR_014_008_ReqGuildMemberList _msg)
        {
            Guild _guild = _guildOf(_s.account);
            List<Common_GuildMemberInfo> _list = new List<Common_GuildMemberInfo>();
            if (null != _guild)
            {
                foreach (KeyValuePair<long, int> _m in _guild.members)
                {
                    Account _member = _m_wWorld.findAccount(_m.Key);
                    if (null != _member)
                        _list.Add(_m_wWorld.makeGuildMemberInfo(_member, _m.Value));
                }
            }
            ZALSALIO_014_008_RetGuildMemberList _ret = new ZALSALIO_014_008_RetGuildMemberList();
            _ret.setMemberList(_list);
            _s.send(_ret);
        }

        private void _onTransferGuildMaster(ClientSession _s, OBLANOR_014_009_ReqTransferGuildMaster _msg)
        {
            Guild _guild = _guildOf(_s.account);
            Account _to = _m_wWorld.findAccount(_msg.getToUid());
            int _err = _checkMasterOver(_guild, _s.account, _to);
            if (ERR_NONE == _err)
            {
                _guild.setPost(_s.account.uid, POST_MEMBER);
                _guild.setPost(_to.uid, POST_MASTER);
                _refreshMembers(_guild, _s.account, _to);
            }
            ZALSALIO_014_009_RetTransferGuildMaster _ret = new ZALSALIO_014_009_RetTransferGuildMaster();
            _ret.setErrCode(_err);
            _s.send(_ret);
        }

        private void _onChangeMemberPost(ClientSession _s, OBLANOR_014_012_ReqChangeMemberPost _msg)
        {
            Guild _guild = _guildOf(_s.account);
            Account _member = _m_wWorld.findAccount(_msg.getUid());
            int _err = _checkMasterOver(_guild, _s.account, _member);
            if (ERR_NONE == _err && POST_MASTER == _msg.getGuildPost())
                _err = ERR_GUILD_NO_RIGHT;
            if (ERR_NONE == _err)
            {
                _guild.setPost(_member.uid, _msg.getGuildPost());
                _refreshMembers(_guild, _member);
            }
            ZALSALIO_014_012_RetChangeMemberPost _ret = new ZALSALIO_014_012_RetChangeMemberPost();
            _ret.setErrCode(_err);
            _s.send(_ret);
        }

        private void _refreshMembers(Guild _guild, params Account[] _changed)
        {
            List<Common_GuildMemberInfo> _list = new List<Common_GuildMemberInfo>();
            foreach (Account _member in _changed)
                _list.Add(_m_wWorld.makeGuildMemberInfo(_member, _guild.getPost(_member.uid)));
            ZALSALIO_014_104_OnRefreshMember _notify = new ZALSALIO_014_104_OnRefreshMember();
            _notify.setMemberList(_list);
            _sendToMembers(_guild, _notify, 0);
            foreach (Account _member in _changed)
                _sendGuildInfo(_member);
        }

        private void _onLeaveGuild(ClientSession _s, OBLANOR_014_010_ReqLeaveGuild _msg)
        {
            Guild _guild = _guildOf(_s.account);
            int _err = ERR_NONE;
            if (null == _guild)
                _err = ERR_GUILD_NOT_IN;
            else if (POST_MASTER == _guild.getPost(_s.account.uid) && _guild.members.Count > 1)
                _err = ERR_GUILD_NO_RIGHT;

            ZALSALIO_014_010_RetLeaveGuild _ret = new ZALSALIO_014_010_RetLeaveGuild();
            _ret.setErrCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;
            _removeMember(_guild, _s.account, true);
            if (_guild.members.Count == 0)
                _m_wWorld.guilds.Remove(_guild.guildId);
        }

        private void _onKickOutMember(ClientSession _s, OBLANOR_014_011_ReqKickOutMember _msg)
        {
            Guild _guild = _guildOf(_s.account);
            Account _member = _m_wWorld.findAccount(_msg.getUid());
            int _err = _checkMasterOver(_guild, _s.account, _member);
            if (ERR_NONE == _err)
                _removeMember(_guild, _member, false);
            ZALSALIO_014_011_RetKickOutMember _ret = new ZALSALIO_014_011_RetKickOutMember();
            _ret.setErrCode(_err);
            _s.send(_ret);
        }

        private void _onDisbandGuild(ClientSession _s, OBLANOR_014_014_ReqDisbandGuild _msg)
        {
            Guild _guild = _guildOf(_s.account);
            int _err = _checkMaster(_guild, _s.account);
            ZALSALIO_014_014_RetDisbandGuild _ret = new ZALSALIO_014_014_RetDisbandGuild();
            _ret.setErrCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;

            foreach (KeyValuePair<long, int> _m in _guild.members.ToArray())
            {
                Account _member = _m_wWorld.findAccount(_m.Key);
                if (null == _member)
                    continue;
                _member.guildId = 0;
                _member.send(new ZALSALIO_014_101_OnRemoveGuild());
            }
            foreach (Guild.Apply _apply in _guild.applies.ToArray())
                _removeApply(_guild, _apply);
            _m_wWorld.guilds.Remove(_guild.guildId);
        }

        private void _onGuildApplyList(ClientSession _s, OBLANOR_014_015_ReqGuildApplyList _msg)
        {
            Guild _guild = _guildOf(_s.account);
            List<Common_GuildApplyInfo> _list = new List<Common_GuildApplyInfo>();
            if (null != _guild && POST_MASTER == _guild.getPost(_s.account.uid))
            {
                foreach (Guild.Apply _apply in _guild.applies)
                {
                    Account _applicant = _m_wWorld.findAccount(_apply.uid);
                    if (null != _applicant)
                        _list.Add(_makeApplyInfo(_apply, _applicant));
                }
            }
            ZALSALIO_014_015_RetGuildApplyList _ret = new ZALSALIO_014_015_RetGuildApplyList();
            _ret.setApplyList(_list);
            _s.send(_ret);
        }

        private void _onDealGuildApply(ClientSession _s, OBLANOR_014_016_ReqDealGuildApply _msg)
        {
            Guild _guild = _guildOf(_s.account);
            int _err = _checkMaster(_guild, _s.account);
            Guild.Apply _apply = null;
            Account _applicant = null;
            if (ERR_NONE == _err && null == (_apply = _guild.applies.Find(_ap => _ap.sId == _msg.getAppSid())))
                _err = ERR_GUILD_APPLY_NOT_EXISTS;
            if (ERR_NONE == _err)
            {
                _applicant = _m_wWorld.findAccount(_apply.uid);
                _removeApply(_guild, _apply);
                if (null == _applicant)
                    _err = ERR_GUILD_APPLY_NOT_EXISTS;
                else if (_msg.getIsAccept() && null != _guildOf(_applicant))
                    _err = ERR_GUILD_ALREADY_IN;
                else if (_msg.getIsAccept() && _guild.members.Count >= _m_wWorld.data.guildMaxMembers)
                    _err = ERR_GUILD_FULL;
                else if (_msg.getIsAccept())
                    _addMember(_guild, _applicant, POST_MEMBER);
            }
            ZALSALIO_014_016_RetDealGuildApply _ret = new ZALSALIO_014_016_RetDealGuildApply();
            _ret.setErrCode(_err);
            _s.send(_ret);
        }

        private void _onLoadGuildChatList(ClientSession _s, OBLANOR_014_017_ReqLoadGuildChatList _msg)
        {
            Guild _guild = _guildOf(_s.account);
            ZALSALIO_014_017_RetLoadGuildChatList _ret = new ZALSALIO_014_017_RetLoadGuildChatList();
            _ret.setChatList(null == _guild ? new List<Common_GuildChatInfo>() : new List<Common_GuildChatInfo>(_guild.chats));
            _s.send(_ret);
        }

        private void _onSendGuildChat(ClientSession _s, OBLANOR_014_018_ReqSendGuildChat _msg)
        {
            Guild _guild = _guildOf(_s.account);
            _s.send(new ZALSALIO_014_018_RetSendGuildChat());
            if (null == _guild)
                return;

            Account _a = _s.account;
            Common_GuildChatInfo _chat = new Common_GuildChatInfo();
            _chat.setId(_m_wWorld.nextSerial());
            _chat.setUid(_a.uid);
            _chat.setPlayerLevel((int)_a.getParam(World.PARAM_LEVEL));
            _chat.setPlayerName(_a.playerName);
            _chat.setPlayerIcon(_a.getParam(World.PARAM_ICON));
            _chat.setGrades(_a.getParam(World.PARAM_GRADES));
            _chat.setStarhoner((int)_a.getParam(World.PARAM_STARHONER));
            _chat.setLegendscore(_a.getParam(World.PARAM_LEGENDSCORE));
            _chat.setPlayerIconBgk(_a.getParam(World.PARAM_ICON_BGK));
            _chat.setGuildPost(_guild.getPost(_a.uid));
            _chat.setMsgType(_msg.getMsgType());
            _chat.setContent(_msg.getContent());
            _chat.setChatTime(World.nowSec());
            _guild.chats.Add(_chat);
            while (_guild.chats.Count > CHAT_KEEP)
                _guild.chats.RemoveAt(0);
            ZALSALIO_014_107_OnGuildChatNotify _notify = new ZALSALIO_014_107_OnGuildChatNotify();
            _notify.setChatInfo(_chat);
            _sendToMembers(_guild, _notify, 0);
        }

        /// <summary>
        /// One of the guild setting changes (name, icon, national, join grades, join limit,
        /// manifesto), for the master only; members are sent the new info, before the answer
        /// (whose dealer shows the guild's info as it is then).
        /// </summary>
        private void _changeSetting(ClientSession _s, Func<int, PelneVia._IALProtocolStructure> _makeRet, object _value, Func<Guild, object, int> _change)
        {
            Guild _guild = _guildOf(_s.account);
            int _err = _checkMaster(_guild, _s.account);
            if (ERR_NONE == _err)
                _err = _change(_guild, _value);
            if (ERR_NONE == _err)
                _sendUpdate(_guild);
            _s.send(_makeRet(_err));
        }

        private int _rename(Guild _guild, string _name)
        {
            _name = null == _name ? string.Empty : _name.Trim();
            if (_name.Length == 0 || _name.Length > NAME_MAX_LENGTH)
                return ERR_GUILD_NAME_EMPTY;
            Guild _same = _findByName(_name);
            if (null != _same && _same != _guild)
                return ERR_GUILD_NAME_DUPLICATED;
            _guild.name = _name;
            return ERR_NONE;
        }

        private void _onGuildDailySign(ClientSession _s, OBLANOR_014_030_ReqGuildDailySign _msg)
        {
            Guild _guild = _guildOf(_s.account);
            int _err = ERR_NONE;
            if (null == _guild || _guild.guildId != _msg.getGuildId())
                _err = ERR_GUILD_NOT_IN;
            else if (_s.account.lastGuildSignDay == GamePlayerOps.today())
                _err = ERR_GUILD_ALREADY_SIGNED;
            else
            {
                _s.account.lastGuildSignDay = GamePlayerOps.today();
                _guild.exp++;
                _sendUpdate(_guild);
            }
            ZALSALIO_014_030_RetGuildDailySign _ret = new ZALSALIO_014_030_RetGuildDailySign();
            _ret.setErrCode(_err);
            _ret.setNextSignRemainSec(GamePlayerOps.secondsToNextDay());
            _s.send(_ret);
        }

        private int _checkInGuild(Account _a, long _guildId)
        {
            Guild _guild = _guildOf(_a);
            return null == _guild || _guild.guildId != _guildId ? ERR_GUILD_NOT_IN : ERR_NONE;
        }

        private void _onGuildReqDonateList(ClientSession _s, OBLANOR_014_031_ReqGuildReqDonateList _msg)
        {
            ZALSALIO_014_031_RetGuildReqDonateList _ret = new ZALSALIO_014_031_RetGuildReqDonateList();
            _ret.setErrCode(_checkInGuild(_s.account, _msg.getGuildId()));
            Guild _guild = _guildOf(_s.account);
            if (ERR_NONE == _ret.getErrCode())
            {
                foreach (Guild.DonateReq _req in _guild.donateReqs)
                    _ret.getGuildReqDonateList().Add(_makeDonateReqInfo(_guild, _req));
            }
            _s.send(_ret);
        }

        private void _onGuildDonateLogList(ClientSession _s, OBLANOR_014_032_ReqGuildDonateLogList _msg)
        {
            ZALSALIO_014_032_RetGuildDonateLogList _ret = new ZALSALIO_014_032_RetGuildDonateLogList();
            _ret.setErrCode(_checkInGuild(_s.account, _msg.getGuildId()));
            if (ERR_NONE == _ret.getErrCode())
            {
                // the donations to this member's requests by those still in the guild (the
                // client finds the giver among the members)
                Guild _guild = _guildOf(_s.account);
                foreach (KeyValuePair<long, Common_GuildDonateInfo> _log in _guild.donateLogs)
                {
                    if (_log.Key == _s.account.uid && 0 != _guild.getPost(_log.Value.getGuildMemberInfo().getUid()))
                        _ret.getGuildDonateList().Add(_log.Value);
                }
            }
            _s.send(_ret);
        }

        private void _onSendGuildDonate(ClientSession _s, OBLANOR_014_033_ReqSendGuildDonate _msg)
        {
            Account _a = _s.account;
            Guild _guild = _guildOf(_a);
            ServerData.DonateRow _row = null;
            int _err = _checkInGuild(_a, _msg.getGuildId());
            if (ERR_NONE == _err && _a.nextDonateReqSec > World.nowSec())
                _err = ERR_GUILD_DONATE_REQ_CD;
            else if (ERR_NONE == _err && !_m_wWorld.data.guildDonateCards.TryGetValue(_msg.getCardId(), out _row))
                _err = ERR_GUILD_DONATE_CARD_INVALID;

            Guild.DonateReq _req = null;
            if (ERR_NONE == _err)
            {
                _req = new Guild.DonateReq();
                _req.id = _m_wWorld.nextSerial();
                _req.uid = _a.uid;
                _req.cardId = _msg.getCardId();
                _req.limit = _row.reqLimit;
                _req.timeTag = World.nowSec();
                _guild.donateReqs.Add(_req);
                _a.nextDonateReqSec = World.nowSec() + _m_wWorld.data.guildDonateReqCDSec;
            }
            ZALSALIO_014_033_RetSendGuildDonate _ret = new ZALSALIO_014_033_RetSendGuildDonate();
            _ret.setErrCode(_err);
            _ret.setNextDonateReqRemainSec(Math.Max(0, _a.nextDonateReqSec - World.nowSec()));
            _s.send(_ret);
            if (null == _req)
                return;
            ZALSALIO_014_035_RetGuildReqDonate _notify = new ZALSALIO_014_035_RetGuildReqDonate();
            _notify.setGuildReqDonate(_makeDonateReqInfo(_guild, _req));
            _sendToMembers(_guild, _notify, 0);
        }

        /// <summary>
        /// One card from the giver to the asker, for the card's donate points; the giver gets the
        /// card's rewards and every member the log of it.
        /// </summary>
        private void _onDoGuildDonate(ClientSession _s, OBLANOR_014_034_ReqDoGuildDonate _msg)
        {
            Account _a = _s.account;
            Guild _guild = _guildOf(_a);
            Guild.DonateReq _req = null;
            ZALSALIO_PlayerCardInfo _card = null;
            _refillDonatePoints(_a);
            int _err = _checkInGuild(_a, _msg.getGuildId());
            if (ERR_NONE == _err && (null == (_req = _guild.donateReqs.Find(_r => _r.id == _msg.getReqDonateId())) || _req.uid == _a.uid || _req.cardId != _msg.getCardId()))
                _err = ERR_GUILD_DONATE_REQ_NOT_EXISTS;
            else if (ERR_NONE == _err && (!_a.cards.TryGetValue(_req.cardId, out _card) || _card.getChipNum() < 1))
                _err = ERR_GUILD_DONATE_NO_CARD;
            else if (ERR_NONE == _err && !_m_wWorld.pay(_a, CURRENCY_GUILD_DONATE_POINT, _m_wWorld.data.guildDonateCards[_req.cardId].point))
                _err = ERR_GUILD_DONATE_NO_POINT;

            Common_GuildDonateInfo _log = null;
            if (ERR_NONE == _err)
            {
                _m_wWorld.changeChips(_a, _req.cardId, -1);
                Account _asker = _m_wWorld.findAccount(_req.uid);
                _m_wWorld.changeChips(_asker, _req.cardId, 1);
                foreach (ZALSALIO_UniformItem _item in _m_wWorld.data.guildDonateCards[_req.cardId].rewards)
                    _m_wWorld.grant(_a, _item.getUniformId(), _item.getCount(), null);
                int _given;
                _req.donors.TryGetValue(_a.uid, out _given);
                _req.donors[_a.uid] = _given + 1;

                _log = new Common_GuildDonateInfo();
                _log.setReqId(_req.id);
                _log.setGuildMemberInfo(_m_wWorld.makeGuildMemberInfo(_a, _guild.getPost(_a.uid)));
                _log.setCardId(_req.cardId);
                _log.setDonateCount(1);
                _log.setTimeTag(World.nowSec());
                _guild.donateLogs.Add(new KeyValuePair<long, Common_GuildDonateInfo>(_req.uid, _log));
                while (_guild.donateLogs.Count > DONATE_LOG_KEEP)
                    _guild.donateLogs.RemoveAt(0);
            }
            ZALSALIO_014_034_RetDoGuildDonate _ret = new ZALSALIO_014_034_RetDoGuildDonate();
            _ret.setErrCode(_err);
            _ret.setGuildId(_msg.getGuildId());
            _ret.setReqDonateId(_msg.getReqDonateId());
            _s.send(_ret);
            if (null == _log)
                return;
            ZALSALIO_014_036_RetGuildDonateLog _notify = new ZALSALIO_014_036_RetGuildDonateLog();
            _notify.setGuildDonate(_log);
            _sendToMembers(_guild, _notify, 0);
            if (_req.count >= _req.limit)
                _removeDonateReq(_guild, _req);
        }

        private void _onRefreshDonateTotalTimeTag(ClientSession _s, OBLANOR_014_037_ReqRefreshDonateTotalTimeTag _msg)
        {
            if (ERR_NONE == _checkInGuild(_s.account, _msg.getGuildId()))
                _s.account.lastDonateLogTimeTag = _msg.getTimeTag();
            _s.send(new ZALSALIO_014_037_RetRefreshDonateTotalTimeTag());
        }

        private void _onRefreshDonatePoint(ClientSession _s, OBLANOR_014_039_ReqRefreshDonatePoint _msg)
        {
            _refillDonatePoints(_s.account);
            ZALSALIO_014_039_RetRefreshDonatePoint _ret = new ZALSALIO_014_039_RetRefreshDonatePoint();
            _ret.setNextRefreshDonatePointRemainSec(GamePlayerOps.secondsToNextDay());
            _s.send(_ret);
        }

        /// <summary>
        /// The first time in a day: the account's donate points back to the day's.
        /// </summary>
        private void _refillDonatePoints(Account _a)
        {
            if (_a.donatePointDay == GamePlayerOps.today())
                return;
            _a.donatePointDay = GamePlayerOps.today();
            long _delta = _m_wWorld.data.guildDonateDailyPoints - _a.getCurrency(CURRENCY_GUILD_DONATE_POINT);
            if (0 != _delta)
                _m_wWorld.changeCurrency(_a, CURRENCY_GUILD_DONATE_POINT, _delta);
        }

        private void _removeDonateReq(Guild _guild, Guild.DonateReq _req)
        {
            _guild.donateReqs.Remove(_req);
            ZALSALIO_014_038_ReRemoveGuildDonateReq _notify = new ZALSALIO_014_038_ReRemoveGuildDonateReq();
            _notify.setGuildId(_guild.guildId);
            _notify.setReqId(_req.id);
            _sendToMembers(_guild, _notify, 0);
        }

        private Common_GuildReqDonateInfo _makeDonateReqInfo(Guild _guild, Guild.DonateReq _req)
        {
            Common_GuildReqDonateInfo _info = new Common_GuildReqDonateInfo();
            _info.setId(_req.id);
            _info.setReqGuildMemberInfo(_m_wWorld.makeGuildMemberInfo(_m_wWorld.findAccount(_req.uid), _guild.getPost(_req.uid)));
            _info.setCardId(_req.cardId);
            _info.setReqDonateCountLimit(_req.limit);
            _info.setDonateCount(_req.count);
            _info.setReqTimeTag(_req.timeTag);
            foreach (KeyValuePair<long, int> _donor in _req.donors)
            {
                Common_GuildReqDonateCountInfo _count = new Common_GuildReqDonateCountInfo();
                _count.setDonateUid(_donor.Key);
                _count.setDonateCount(_donor.Value);
                _info.addGuildReqDonateCountInfoList(_count);
            }
            return _info;
        }

        private int _checkMaster(Guild _guild, Account _a)
        {
            if (null == _guild)
                return ERR_GUILD_NOT_IN;
            if (POST_MASTER != _guild.getPost(_a.uid))
                return ERR_GUILD_NO_RIGHT;
            return ERR_NONE;
        }

        /// <summary>
        /// _a is the master of _guild and _other another of its members.
        /// </summary>
        private int _checkMasterOver(Guild _guild, Account _a, Account _other)
        {
            int _err = _checkMaster(_guild, _a);
            if (ERR_NONE == _err && (null == _other || 0 == _guild.getPost(_other.uid) || _other == _a))
                _err = ERR_GUILD_NOT_IN;
            return _err;
        }

        private Account _findMaster(Guild _guild)
        {
            foreach (KeyValuePair<long, int> _m in _guild.members)
            {
                if (POST_MASTER == _m.Value)
                    return _m_wWorld.findAccount(_m.Key);
            }
            return null;
        }

        private Guild _findByName(string _name)
        {
            foreach (Guild _guild in _m_wWorld.guilds.Values)
            {
                if (string.Equals(_guild.name, _name, StringComparison.OrdinalIgnoreCase))
                    return _guild;
            }
            return null;
        }

        private Common_GuildApplyInfo _makeApplyInfo(Guild.Apply _apply, Account _a)
        {
            Common_GuildApplyInfo _info = new Common_GuildApplyInfo();
            _info.setSId(_apply.sId);
            _info.setUid(_a.uid);
            _info.setPlayerLevel((int)_a.getParam(World.PARAM_LEVEL));
            _info.setPlayerName(_a.playerName);
            _info.setPlayerIcon(_a.getParam(World.PARAM_ICON));
            _info.setGrades(_a.getParam(World.PARAM_GRADES));
            _info.setStarhoner((int)_a.getParam(World.PARAM_STARHONER));
            _info.setLegendscore(_a.getParam(World.PARAM_LEGENDSCORE));
            _info.setPlayerIconBgk(_a.getParam(World.PARAM_ICON_BGK));
            return _info;
        }
    }
}
