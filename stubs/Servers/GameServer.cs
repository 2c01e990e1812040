// Stand-in for the game's game server (what WCGGSClientListener talks to; OBLANOR requests,
// ZALSALIO answers). Login: type 0 (EClientGSLoginType.NORMAL) with the uid and the check code the
// login server's EnterGame handed out, type 1 (WITH_RELOGIN_KEY) with the uid and the relogin key
// this server handed out last. It then sends RetBasicInfo and a new relogin key, counts the
// client's messages that the client keeps for resending (all but HeartPack, ReconnectInfo and
// ReceivedMsg) and acknowledges each with ReceivedMsg; a relogin keeps the count, which
// RetReconnectInfo reports first (only after a relogin: a new session's messages all come on its
// own connection, so there is nothing to send again), before RetBasicInfo, on which the client
// sends its requests anew: reported after them, the client would send them twice. The requests
// themselves are answered by the Game*Ops classes.
// Messages sent while a client was away are not sent again after its relogin.
using System;
using Common;
using ZALSALIO.p001_BasicOp;
using ZALSALIO.p001_NormalOp;
using OBLANOR.p001_BasicOp;

namespace WCG.Servers
{
    public class GameServer : FrameServer
    {
        private MessageTable<ClientSession> _m_mtTable;
        private GameFriendOps _m_foFriendOps;
        private GameGuildOps _m_goGuildOps;
        /// <summary>The matchmaking and its battles' rooms and tables.</summary>
        public readonly GameMatchOps matchOps;
        // kept, as its clock is
        private GameNoticeOps _m_noNoticeOps;

        public GameServer(World _world)
            : base(_world, "game")
        {
            _m_mtTable = new MessageTable<ClientSession>("game", "OBLANOR_");
            _m_mtTable.on<OBLANOR_001_002_HeartPack>(_onHeartPack);
            _m_mtTable.on<OBLANOR_001_020_ReconnectInfo>(_onReconnectInfo);
            _m_mtTable.on<OBLANOR_001_021_ReceivedMsg>(_onReceivedMsg);
            new GamePlayerOps(_world, _m_mtTable);
            new GameMailOps(_world, _m_mtTable);
            GameItemOps _itemOps = new GameItemOps(_world, _m_mtTable);
            new GameCardOps(_world, _m_mtTable);
            _m_foFriendOps = new GameFriendOps(_world, _m_mtTable);
            _m_goGuildOps = new GameGuildOps(_world, _m_mtTable);
            new GameProgressOps(_world, _m_mtTable);
            new GameTaskOps(_world, _m_mtTable);
            new GameActivityOps(_world, _m_mtTable);
            GameMatchOps _matchOps = new GameMatchOps(_world, _m_mtTable);
            matchOps = _matchOps;
            new GameBattleOps(_matchOps, _m_mtTable);
            GameCustomRoomOps _customOps = new GameCustomRoomOps(_world, _matchOps, _m_mtTable);
            new GameCasualOps(_world, _matchOps, _m_mtTable);
            new GameArenaOps(_world, _matchOps, _m_mtTable);
            new GameTeamOps(_world, _matchOps, _m_mtTable);
            new GameSeasonOps(_world, _m_mtTable);
            new GameChatOps(_world, _itemOps, _matchOps, _customOps, _m_mtTable);
            new GameProfileOps(_world, _m_mtTable);
            _m_noNoticeOps = new GameNoticeOps(_world);
        }

        protected override object _onLogin(FrameConnection _conn, FrameConnection.LoginRequest _req, out string _customRetMsg)
        {
            _customRetMsg = string.Empty;
            long _uid;
            if (!long.TryParse(_req.userName, out _uid))
                return null;
            Account _account = _m_wWorld.findAccount(_uid);
            if (null == _account || string.IsNullOrEmpty(_req.userPassword))
                return null;

            if (0 == _req.clientType)
            {
                if (_req.userPassword != _account.gateCheckCode)
                    return null;
                // a new game session: the client starts its counts again
                _account.receivedMsgCount = 0;
            }
            else if (1 == _req.clientType)
            {
                if (_req.userPassword != _account.reloginKey)
                    return null;
            }
            else
            {
                return null;
            }

            if (null != _account.session)
            {
                ClientSession _old = _account.session;
                _account.session = null;
                _old.conn.close();
            }
            ClientSession _session = new ClientSession(_conn, _account);
            _session.isRelogin = 1 == _req.clientType;
            return _session;
        }

        protected override void _onLoggedIn(object _session)
        {
            ClientSession _s = (ClientSession)_session;
            Account _account = _s.account;
            bool _wasOnline = _account.isOnline;
            _account.session = _s;

            if (_s.isRelogin)
            {
                ZALSALIO_001_020_RetReconnectInfo _reconnect = new ZALSALIO_001_020_RetReconnectInfo();
                _reconnect.setReceivedMesCount(_account.receivedMsgCount);
                _s.send(_reconnect);
            }
            ZALSALIO_001_001_RetBasicInfo _basic = new ZALSALIO_001_001_RetBasicInfo();
            _basic.setCname(_account.playerName);
            _basic.setVersion(null == _m_wWorld.httpServer ? "0" : _m_wWorld.httpServer.newestResVersion().ToString());
            _basic.setTimeTag(World.nowMs());
            _basic.setTimezone((int)TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalHours);
            _s.send(_basic);

            _account.reloginKey = _m_wWorld.newCode();
            ZALSALIO_001_003_RetReloginKey _key = new ZALSALIO_001_003_RetReloginKey();
            _key.setReloginKey(_account.reloginKey);
            _s.send(_key);

            if (!_wasOnline)
                _onOnlineChanged(_account);
        }

        protected override void _onPackage(object _session, byte[] _package)
        {
            ClientSession _s = (ClientSession)_session;
            if (_s.account.session != _s)
                return;

            bool _isKept = !(_package.Length >= 2 && 1 == _package[0] && (2 == _package[1] || 20 == _package[1] || 21 == _package[1]));
            if (_isKept)
                _s.account.receivedMsgCount++;

            _m_mtTable.deal(_s, _package, "uid " + _s.account.uid);

            if (_isKept)
            {
                ZALSALIO_001_021_ReceivedMsg _ack = new ZALSALIO_001_021_ReceivedMsg();
                _ack.setReceivedMesCount(_s.account.receivedMsgCount);
                _s.send(_ack);
            }
        }

        protected override void _onClose(object _session)
        {
            ClientSession _s = (ClientSession)_session;
            if (_s.account.session != _s)
                return;
            _s.account.session = null;
            _s.account.lastLogoutTimeSec = World.nowSec();
            _onOnlineChanged(_s.account);
        }

        private void _onOnlineChanged(Account _account)
        {
            _m_foFriendOps.notifyOnlineState(_account);
            _m_goGuildOps.notifyOnlineState(_account);
        }

        private void _onHeartPack(ClientSession _s, OBLANOR_001_002_HeartPack _msg)
        {
            ZALSALIO_001_002_HeartPack _ret = new ZALSALIO_001_002_HeartPack();
            _ret.setClientTimeTag(_msg.getClientTimeTag());
            _ret.setServerTimeTag(World.nowMs());
            _s.send(_ret);
        }

        /// <summary>
        /// The client tells how many messages it received; the server told it how many of the
        /// client's it holds at the relogin (_onLoggedIn), and sends none of its own again.
        /// </summary>
        private void _onReconnectInfo(ClientSession _s, OBLANOR_001_020_ReconnectInfo _msg)
        {
        }

        private void _onReceivedMsg(ClientSession _s, OBLANOR_001_021_ReceivedMsg _msg)
        {
        }
    }
}
