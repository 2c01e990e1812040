// Stand-in for the game's game server: friends (main order 7). Applications go to the other
// account (told at once when online), accepting makes both friends, friends chat through the
// server, and friends are told when one comes online or leaves; the recent games list the players
// met in the account's battles (its BattleRecords). The friends' Facebook links
// (main order 23): no account here signs in through Facebook.
using System.Collections.Generic;
using Common;
using OBLANOR.p007_FriendOp;
using OBLANOR.p023_SocialOp;
using ZALSALIO.p003_NormalOp;
using ZALSALIO.p007_FriendOp;
using ZALSALIO.p023_SocialOp;

namespace WCG.Servers
{
    public class GameFriendOps
    {
        // EWCGErrorType
        private const int ERR_NONE = 0;
        private const int ERR_FRIEND_RECOMMEND_NOT_EXISTS = 900;
        private const int ERR_FRIEND_APP_NOT_EXISTS_REJECTING = 910;
        private const int ERR_FRIEND_APP_NOT_EXISTS_ACCEPTING = 920;
        private const int ERR_FRIEND_REACH_MAX_NUM_ACCEPTING = 921;
        private const int ERR_FRIEND_ALREAY_EXISTS_ACCEPTING = 922;
        private const int ERR_FRIEND_REACH_MAX_NUM_APPLYING = 930;
        private const int ERR_FRIEND_CANNOT_APPLY_TO_SELF_APPLYING = 931;
        private const int ERR_FRIEND_APP_ALREAY_EXISTS_APPLYING = 932;
        private const int ERR_FRIEND_ALREAY_EXISTS_APPLYING = 933;
        private const int ERR_FRIEND_NOT_EXISTS_DELING = 940;
        private const int ERR_FRIEND_PLAYER_ALRADY_FRIEND_SEARCHING = 950;
        private const int ERR_FRIEND_INPUT_EMPTY_SEARCHING = 951;
        private const int ERR_FRIEND_INPUT_TOO_LONG_SEARCHING = 952;
        private const int ERR_FRIEND_PLAYER_NOT_ONLINE_SEARCHING = 953;
        private const int ERR_FRIEND_CANNOT_SEARCH_SELF_SEARCHING = 954;

        // EWCGFriendChatSender
        private const int CHAT_BY_PLAYER = 1;
        private const int CHAT_BY_FRIEND = 2;

        private const int RECOMMEND_NUM = 10;
        private const int NAME_MAX_LENGTH = 16;

        private World _m_wWorld;

        public GameFriendOps(World _world, MessageTable<ClientSession> _table)
        {
            _m_wWorld = _world;
            _table.on<OBLANOR_007_001_ReqFriendList>(_onFriendList);
            _table.on<OBLANOR_007_002_ReqFriendAppList>(_onFriendAppList);
            _table.on<OBLANOR_007_003_ReqAcceptFriendApp>(_onAcceptFriendApp);
            _table.on<OBLANOR_007_004_ReqReCommendList>(_onRecommendList);
            _table.on<OBLANOR_007_005_ReqApplyForAdd>(_onApplyForAdd);
            _table.on<OBLANOR_007_006_ReqRejectFriendApp>(_onRejectFriendApp);
            _table.on<OBLANOR_007_007_ReqDeleteRecommend>(_onDeleteRecommend);
            _table.on<OBLANOR_007_008_ReqDeleteFriend>(_onDeleteFriend);
            _table.on<OBLANOR_007_009_ReqSearchAndApplyForFriend>(_onSearchAndApply);
            _table.on<OBLANOR_007_010_ReqLoadFriendChatList>(_onLoadFriendChatList);
            _table.on<OBLANOR_007_011_ReqSendFriendChat>(_onSendFriendChat);
            _table.on<OBLANOR_007_012_ReqSetCurrentChatFriend>(_onSetCurrentChatFriend);
            _table.on<OBLANOR_007_013_ReqIsApplying>(_onIsApplying);
            _table.on<OBLANOR_007_014_ReqRecentGameList>(_onRecentGameList);
            _table.on<OBLANOR_023_001_ReqFBInfoByUidList>(_onFBInfoByUidList);
            _table.on<OBLANOR_023_002_ReqFBInfoByFbIdList>(_onFBInfoByFbIdList);
        }

        /// <summary>
        /// Tells the account's online friends that it came online or left.
        /// </summary>
        public void notifyOnlineState(Account _account)
        {
            foreach (long _fuid in _account.friends.Keys)
            {
                Account _friend = _m_wWorld.findAccount(_fuid);
                if (null == _friend || !_friend.isOnline)
                    continue;
                ZALSALIO_007_036_OnFriendOnlineStateChanged _notify = new ZALSALIO_007_036_OnFriendOnlineStateChanged();
                _notify.setFuid(_account.uid);
                _notify.setIsOnline(_account.isOnline);
                _friend.send(_notify);
            }
        }

        private void _onFriendList(ClientSession _s, OBLANOR_007_001_ReqFriendList _msg)
        {
            ZALSALIO_007_001_RetFriendList _ret = new ZALSALIO_007_001_RetFriendList();
            foreach (KeyValuePair<long, int> _f in _s.account.friends)
            {
                Account _friend = _m_wWorld.findAccount(_f.Key);
                if (null == _friend)
                    continue;
                ZALSALIO_007_001_Inner_FriendListItem _item = new ZALSALIO_007_001_Inner_FriendListItem();
                _item.setInfo(_m_wWorld.makeFriendBaseInfo(_friend, _f.Value));
                _item.setIsOnline(_friend.isOnline);
                _item.setLastLogoutTime(_friend.lastLogoutTimeSec);
                _item.setState(_friend.actionState);
                int _unread;
                _item.setUnreadchatNum(_s.account.unreadChats.TryGetValue(_f.Key, out _unread) ? _unread : 0);
                _ret.getFriendList().Add(_item);
            }
            _s.send(_ret);
        }

        private void _onFriendAppList(ClientSession _s, OBLANOR_007_002_ReqFriendAppList _msg)
        {
            ZALSALIO_007_002_RetFriendAppList _ret = new ZALSALIO_007_002_RetFriendAppList();
            foreach (long _uid in _s.account.friendApps)
            {
                Account _applicant = _m_wWorld.findAccount(_uid);
                if (null == _applicant)
                    continue;
                ZALSALIO_007_002_Inner_FriendAppItem _item = new ZALSALIO_007_002_Inner_FriendAppItem();
                _item.setInfo(_m_wWorld.makeFriendBaseInfo(_applicant, 0));
                _ret.getFriendApps().Add(_item);
            }
            _s.send(_ret);
        }

        /// <summary>
        /// Online players first, then others: not the account itself, not its friends, not those
        /// it applied to or dropped from the list.
        /// </summary>
        private void _onRecommendList(ClientSession _s, OBLANOR_007_004_ReqReCommendList _msg)
        {
            ZALSALIO_007_004_RetReCommandList _ret = new ZALSALIO_007_004_RetReCommandList();
            foreach (bool _online in new bool[] { true, false })
            {
                foreach (Account _other in _m_wWorld.accounts.Values)
                {
                    if (_ret.getRecommendList().Count >= RECOMMEND_NUM)
                        break;
                    if (_other.isOnline != _online || !_isRecommendable(_s.account, _other))
                        continue;
                    ZALSALIO_007_004_Inner_RetReCommandItem _item = new ZALSALIO_007_004_Inner_RetReCommandItem();
                    _item.setInfo(_m_wWorld.makeFriendBaseInfo(_other, 0));
                    _ret.getRecommendList().Add(_item);
                }
            }
            _s.send(_ret);
        }

        private bool _isRecommendable(Account _self, Account _other)
        {
            return _other != _self && !_self.friends.ContainsKey(_other.uid) && !_self.droppedRecommends.Contains(_other.uid)
                && !_other.friendApps.Contains(_self.uid);
        }

        private void _onApplyForAdd(ClientSession _s, OBLANOR_007_005_ReqApplyForAdd _msg)
        {
            Account _target = _m_wWorld.findAccount(_msg.getUid());
            ZALSALIO_007_005_RetApplyForAdd _ret = new ZALSALIO_007_005_RetApplyForAdd();
            _ret.setTargetUid(_msg.getUid());
            _ret.setErrCode(null == _target ? ERR_FRIEND_RECOMMEND_NOT_EXISTS : _apply(_s.account, _target));
            _s.send(_ret);
        }

        private int _apply(Account _self, Account _target)
        {
            if (_target == _self)
                return ERR_FRIEND_CANNOT_APPLY_TO_SELF_APPLYING;
            if (_self.friends.ContainsKey(_target.uid))
                return ERR_FRIEND_ALREAY_EXISTS_APPLYING;
            if (_self.friends.Count >= _m_wWorld.data.friendMaxNum)
                return ERR_FRIEND_REACH_MAX_NUM_APPLYING;
            if (_target.friendApps.Contains(_self.uid))
                return ERR_FRIEND_APP_ALREAY_EXISTS_APPLYING;

            _target.friendApps.Add(_self.uid);
            ZALSALIO_007_031_OnAddNewApp _notify = new ZALSALIO_007_031_OnAddNewApp();
            _notify.setInfo(_m_wWorld.makeFriendBaseInfo(_self, 0));
            _target.send(_notify);

            ZALSALIO_007_035_OnRemoveOneRecommend _drop = new ZALSALIO_007_035_OnRemoveOneRecommend();
            _drop.setUid(_target.uid);
            _self.send(_drop);
            return ERR_NONE;
        }

        private void _onAcceptFriendApp(ClientSession _s, OBLANOR_007_003_ReqAcceptFriendApp _msg)
        {
            Account _self = _s.account;
            Account _applicant = _m_wWorld.findAccount(_msg.getUid());
            int _err = ERR_NONE;
            if (null == _applicant || !_self.friendApps.Contains(_msg.getUid()))
                _err = ERR_FRIEND_APP_NOT_EXISTS_ACCEPTING;
            else if (_self.friends.ContainsKey(_applicant.uid))
                _err = ERR_FRIEND_ALREAY_EXISTS_ACCEPTING;
            else if (_self.friends.Count >= _m_wWorld.data.friendMaxNum || _applicant.friends.Count >= _m_wWorld.data.friendMaxNum)
                _err = ERR_FRIEND_REACH_MAX_NUM_ACCEPTING;

            if (null != _applicant && _self.friendApps.Remove(_applicant.uid))
            {
                ZALSALIO_007_034_OnRemoveOneApp _removeApp = new ZALSALIO_007_034_OnRemoveOneApp();
                _removeApp.setUid(_applicant.uid);
                _self.send(_removeApp);
            }
            if (ERR_NONE == _err)
            {
                int _now = World.nowSec();
                _self.friends[_applicant.uid] = _now;
                _applicant.friends[_self.uid] = _now;
                _self.friendApps.Remove(_applicant.uid);
                _applicant.friendApps.Remove(_self.uid);
                _self.send(_makeNewFriend(_applicant, _now));
                _applicant.send(_makeNewFriend(_self, _now));
            }

            ZALSALIO_007_003_RetAcceptFriendApp _ret = new ZALSALIO_007_003_RetAcceptFriendApp();
            _ret.setErrCode(_err);
            _ret.setPlayerName(null == _applicant ? string.Empty : _applicant.playerName);
            _s.send(_ret);
        }

        private ZALSALIO_007_030_OnAddNewFriend _makeNewFriend(Account _friend, int _addTime)
        {
            ZALSALIO_007_030_OnAddNewFriend _notify = new ZALSALIO_007_030_OnAddNewFriend();
            _notify.setInfo(_m_wWorld.makeFriendBaseInfo(_friend, _addTime));
            _notify.setIsOnline(_friend.isOnline);
            _notify.setLastLogoutTime(_friend.lastLogoutTimeSec);
            _notify.setState(_friend.actionState);
            return _notify;
        }

        private void _onRejectFriendApp(ClientSession _s, OBLANOR_007_006_ReqRejectFriendApp _msg)
        {
            ZALSALIO_007_006_RetRejectFriendApp _ret = new ZALSALIO_007_006_RetRejectFriendApp();
            if (_s.account.friendApps.Remove(_msg.getUid()))
            {
                ZALSALIO_007_034_OnRemoveOneApp _removeApp = new ZALSALIO_007_034_OnRemoveOneApp();
                _removeApp.setUid(_msg.getUid());
                _s.send(_removeApp);
                _ret.setErrCode(ERR_NONE);
            }
            else
            {
                _ret.setErrCode(ERR_FRIEND_APP_NOT_EXISTS_REJECTING);
            }
            _s.send(_ret);
        }

        private void _onDeleteRecommend(ClientSession _s, OBLANOR_007_007_ReqDeleteRecommend _msg)
        {
            ZALSALIO_007_007_RetDeleteRecommend _ret = new ZALSALIO_007_007_RetDeleteRecommend();
            if (null == _m_wWorld.findAccount(_msg.getUid()))
            {
                _ret.setErrCode(ERR_FRIEND_RECOMMEND_NOT_EXISTS);
            }
            else
            {
                if (!_s.account.droppedRecommends.Contains(_msg.getUid()))
                    _s.account.droppedRecommends.Add(_msg.getUid());
                ZALSALIO_007_035_OnRemoveOneRecommend _drop = new ZALSALIO_007_035_OnRemoveOneRecommend();
                _drop.setUid(_msg.getUid());
                _s.send(_drop);
                _ret.setErrCode(ERR_NONE);
            }
            _s.send(_ret);
        }

        private void _onDeleteFriend(ClientSession _s, OBLANOR_007_008_ReqDeleteFriend _msg)
        {
            ZALSALIO_007_008_RetDeleteFriend _ret = new ZALSALIO_007_008_RetDeleteFriend();
            Account _friend = _m_wWorld.findAccount(_msg.getUid());
            if (null == _friend || !_s.account.friends.Remove(_friend.uid))
            {
                _ret.setErrCode(ERR_FRIEND_NOT_EXISTS_DELING);
            }
            else
            {
                _friend.friends.Remove(_s.account.uid);
                ZALSALIO_007_033_OnRemoveOneFriend _removeMine = new ZALSALIO_007_033_OnRemoveOneFriend();
                _removeMine.setUid(_friend.uid);
                _s.send(_removeMine);
                ZALSALIO_007_033_OnRemoveOneFriend _removeTheirs = new ZALSALIO_007_033_OnRemoveOneFriend();
                _removeTheirs.setUid(_s.account.uid);
                _friend.send(_removeTheirs);
                _ret.setErrCode(ERR_NONE);
            }
            _s.send(_ret);
        }

        private void _onSearchAndApply(ClientSession _s, OBLANOR_007_009_ReqSearchAndApplyForFriend _msg)
        {
            string _name = null == _msg.getSearchTxt() ? string.Empty : _msg.getSearchTxt().Trim();
            Account _target = null;
            int _err;
            if (_name.Length == 0)
                _err = ERR_FRIEND_INPUT_EMPTY_SEARCHING;
            else if (_name.Length > NAME_MAX_LENGTH)
                _err = ERR_FRIEND_INPUT_TOO_LONG_SEARCHING;
            else if (null == (_target = _m_wWorld.findByPlayerName(_name)))
                _err = ERR_FRIEND_PLAYER_NOT_ONLINE_SEARCHING;
            else if (_target == _s.account)
                _err = ERR_FRIEND_CANNOT_SEARCH_SELF_SEARCHING;
            else if (_s.account.friends.ContainsKey(_target.uid))
                _err = ERR_FRIEND_PLAYER_ALRADY_FRIEND_SEARCHING;
            else
                _err = _apply(_s.account, _target);

            ZALSALIO_007_009_RetSearchAndApplyForFriend _ret = new ZALSALIO_007_009_RetSearchAndApplyForFriend();
            _ret.setErrCode(_err);
            _ret.setPlayerName(null == _target ? _name : _target.playerName);
            _s.send(_ret);
        }

        private void _onLoadFriendChatList(ClientSession _s, OBLANOR_007_010_ReqLoadFriendChatList _msg)
        {
            ZALSALIO_007_010_RetLoadFriendChatList _ret = new ZALSALIO_007_010_RetLoadFriendChatList();
            _ret.setFuid(_msg.getFuid());
            foreach (Common_FriendChatInfo _chat in _s.account.friendChats)
            {
                if (_chat.getFuid() == _msg.getFuid())
                    _ret.getChatList().Add(_chat);
            }
            _s.account.unreadChats.Remove(_msg.getFuid());
            _s.send(_ret);
        }

        /// <summary>
        /// Each side keeps its own copy of the line: the sender's marked as sent by the player,
        /// the friend's as sent by the friend; both are told at once.
        /// </summary>
        private void _onSendFriendChat(ClientSession _s, OBLANOR_007_011_ReqSendFriendChat _msg)
        {
            Account _friend = _m_wWorld.findAccount(_msg.getFuid());
            ZALSALIO_007_011_RetSendFriendChat _ret = new ZALSALIO_007_011_RetSendFriendChat();
            if (null == _friend || !_s.account.friends.ContainsKey(_friend.uid))
            {
                _ret.setErrCode(ERR_FRIEND_NOT_EXISTS_DELING);
                _s.send(_ret);
                return;
            }

            int _now = World.nowSec();
            Common_FriendChatInfo _mine = _makeChat(_friend.uid, CHAT_BY_PLAYER, _msg.getMsgType(), _msg.getContent(), _now);
            Common_FriendChatInfo _theirs = _makeChat(_s.account.uid, CHAT_BY_FRIEND, _msg.getMsgType(), _msg.getContent(), _now);
            _s.account.friendChats.Add(_mine);
            _friend.friendChats.Add(_theirs);
            if (_friend.currentChatFriend != _s.account.uid)
            {
                int _unread;
                _friend.unreadChats.TryGetValue(_s.account.uid, out _unread);
                _friend.unreadChats[_s.account.uid] = _unread + 1;
            }

            _ret.setErrCode(ERR_NONE);
            _s.send(_ret);
            ZALSALIO_007_040_OnFriendChatNotify _notifyMine = new ZALSALIO_007_040_OnFriendChatNotify();
            _notifyMine.setChatInfo(_mine);
            _s.send(_notifyMine);
            ZALSALIO_007_040_OnFriendChatNotify _notifyTheirs = new ZALSALIO_007_040_OnFriendChatNotify();
            _notifyTheirs.setChatInfo(_theirs);
            _friend.send(_notifyTheirs);
        }

        private Common_FriendChatInfo _makeChat(long _fuid, int _type, int _msgType, string _content, int _time)
        {
            Common_FriendChatInfo _chat = new Common_FriendChatInfo();
            _chat.setId(_m_wWorld.nextSerial());
            _chat.setFuid(_fuid);
            _chat.setType(_type);
            _chat.setMsgType(_msgType);
            _chat.setContent(_content);
            _chat.setChatTime(_time);
            return _chat;
        }

        private void _onSetCurrentChatFriend(ClientSession _s, OBLANOR_007_012_ReqSetCurrentChatFriend _msg)
        {
            _s.account.currentChatFriend = _msg.getFuid();
            _s.account.unreadChats.Remove(_msg.getFuid());
            ZALSALIO_007_012_RetSetCurrentChatFriend _ret = new ZALSALIO_007_012_RetSetCurrentChatFriend();
            _ret.setFuid(_msg.getFuid());
            _ret.setErrCode(ERR_NONE);
            _s.send(_ret);
        }

        private void _onIsApplying(ClientSession _s, OBLANOR_007_013_ReqIsApplying _msg)
        {
            Account _target = _m_wWorld.findAccount(_msg.getFuid());
            ZALSALIO_007_013_RetIsApplying _ret = new ZALSALIO_007_013_RetIsApplying();
            _ret.setFuid(_msg.getFuid());
            _ret.setIsApplying(null != _target && _target.friendApps.Contains(_s.account.uid));
            _s.send(_ret);
        }

        /// <summary>
        /// The players met in the account's battles (its records), the latest first, each once.
        /// </summary>
        private void _onRecentGameList(ClientSession _s, OBLANOR_007_014_ReqRecentGameList _msg)
        {
            ZALSALIO_007_014_RetRecentGameList _ret = new ZALSALIO_007_014_RetRecentGameList();
            List<long> _met = new List<long>();
            for (int i = _s.account.battleRecords.Count - 1; i >= 0; i--)
            {
                BattleRecord _record = _s.account.battleRecords[i];
                foreach (ZALSALIO_NormalBattleRecordCamp _camp in _record.camps)
                {
                    foreach (ZALSALIO_NormalBattleRecordPlayerInfo _player in _camp.getPlayers())
                    {
                        Account _other = _m_wWorld.findAccount(_player.getUid());
                        if (null == _other || _other == _s.account || _met.Contains(_other.uid))
                            continue;
                        _met.Add(_other.uid);
                        ZALSALIO_007_014_Inner_RecentGameListItem _item = new ZALSALIO_007_014_Inner_RecentGameListItem();
                        _item.setInfo(_m_wWorld.makeFriendBaseInfo(_other, (int)_record.endTimeSec));
                        _item.setIsOnline(_other.isOnline);
                        _item.setLastLogoutTime(_other.lastLogoutTimeSec);
                        _item.setState(_other.actionState);
                        _ret.addFriendList(_item);
                    }
                }
            }
            _s.send(_ret);
        }

        /// <summary>
        /// Each known account of the list, with no Facebook id (0): none is linked to Facebook.
        /// </summary>
        private void _onFBInfoByUidList(ClientSession _s, OBLANOR_023_001_ReqFBInfoByUidList _msg)
        {
            ZALSALIO_023_001_RetFBInfoByUidList _ret = new ZALSALIO_023_001_RetFBInfoByUidList();
            foreach (long _uid in _msg.getUids())
            {
                if (null == _m_wWorld.findAccount(_uid))
                    continue;
                ZALSALIO_FBInfo _info = new ZALSALIO_FBInfo();
                _info.setUid(_uid);
                _info.setFbId(0);
                _ret.getFbInfos().Add(_info);
            }
            _s.send(_ret);
        }

        /// <summary>
        /// No account is linked to a Facebook id: none is found.
        /// </summary>
        private void _onFBInfoByFbIdList(ClientSession _s, OBLANOR_023_002_ReqFBInfoByFbIdList _msg)
        {
            _s.send(new ZALSALIO_023_002_RetFBInfoByFbIdList());
        }
    }
}
