// Stand-in for the game's login server (what WCGLSClientListener talks to; WCGGC2LS requests,
// WCGLS2GC answers). Login types: 1 (and 5, in maintenance) name and password: a name seen for
// the first time makes a new account with that password, a known name must give its password;
// a platform sign-in (the platform's player info, "loginType=...", as the custom message) logs in
// under the platform account's id with the new token that sign-in gave, which the account (one a
// platform sign-in made) keeps;
// 2 (and 6) name and the login token the last login handed out. An accepted login answers a new
// login token. Then ReqBasicInfo answers the account's uid, and EnterGame hands out this
// machine's game server and a check code for logging in there. An account of
// "activationCodeAccounts" is asked for an activation code (OnNotifyNeedCheckSN) once logged in,
// and, as no code activates it, its requests go unanswered.
using System;
using WCGGC2LS.p001_BasicOp;
using WCGLS2GC.p001_BasicOp;

namespace WCG.Servers
{
    public class LoginServer : FrameServer
    {
        private MessageTable<ClientSession> _m_mtTable;

        public LoginServer(World _world)
            : base(_world, "login")
        {
            _m_mtTable = new MessageTable<ClientSession>("login", "WCGGC2LS_");
            _m_mtTable.on<WCGGC2LS_001_001_ReqBasicInfo>(_onReqBasicInfo);
            _m_mtTable.on<WCGGC2LS_001_002_EnterGame>(_onEnterGame);
            _m_mtTable.on<WCGGC2LS_001_003_CancelQueue>(_onCancelQueue);
            _m_mtTable.on<WCGGC2LS_001_005_ReqQueueHeadIdx>(_onReqQueueHeadIdx);
        }

        protected override object _onLogin(FrameConnection _conn, FrameConnection.LoginRequest _req, out string _customRetMsg)
        {
            _customRetMsg = string.Empty;
            if (string.IsNullOrEmpty(_req.userName))
                return null;

            Account _account;
            _m_wWorld.accountsByName.TryGetValue(_req.userName, out _account);
            switch (_req.clientType)
            {
                case 1:
                case 5:
                    if (null == _account)
                    {
                        _account = _m_wWorld.createAccount(_req.userName, _req.userPassword);
                        _account.isPlatformAccount = _req.customMsg.StartsWith("loginType=");
                    }
                    else if (_account.isPlatformAccount && _req.customMsg.StartsWith("loginType="))
                        _account.password = _req.userPassword;
                    else if (_account.password != _req.userPassword)
                        return null;
                    break;
                case 2:
                case 6:
                    if (null == _account || string.IsNullOrEmpty(_account.loginToken) || _account.loginToken != _req.userPassword)
                        return null;
                    break;
                default:
                    return null;
            }

            _account.loginToken = _m_wWorld.newCode();
            _customRetMsg = _account.loginToken;

            return new ClientSession(_conn, _account);
        }

        protected override void _onLoggedIn(object _session)
        {
            ClientSession _s = (ClientSession)_session;
            if (_needsActivationCode(_s))
                _s.conn.send(new WCGLS2GC_001_050_OnNotifyNeedCheckSN());
        }

        private bool _needsActivationCode(ClientSession _s)
        {
            return _m_wWorld.data.activationCodeAccounts.Contains(_s.account.userName);
        }

        protected override void _onPackage(object _session, byte[] _package)
        {
            ClientSession _s = (ClientSession)_session;
            if (_needsActivationCode(_s))
                return;
            _m_mtTable.deal(_s, _package, _s.account.userName);
        }

        protected override void _onClose(object _session)
        {
        }

        private void _onReqBasicInfo(ClientSession _s, WCGGC2LS_001_001_ReqBasicInfo _msg)
        {
            WCGLS2GC_001_001_RetBasicInfo _ret = new WCGLS2GC_001_001_RetBasicInfo();
            _ret.setUid(_s.account.uid);
            _ret.setCountryIdx(0);
            _s.conn.send(_ret);
        }

        private void _onEnterGame(ClientSession _s, WCGGC2LS_001_002_EnterGame _msg)
        {
            _s.account.gateCheckCode = _m_wWorld.newCode();
            WCGLS2GC_001_002_EnterGameRes _ret = new WCGLS2GC_001_002_EnterGameRes();
            _ret.setRes(null != _m_wWorld.gameServer);
            _ret.setGateServerIp(ServerSettings.host);
            _ret.setGateServerPort(null == _m_wWorld.gameServer ? 0 : _m_wWorld.gameServer.port);
            _ret.setCheckCode(_s.account.gateCheckCode);
            _s.conn.send(_ret);
        }

        /// <summary>
        /// Nobody waits in a queue here: there is nothing to cancel.
        /// </summary>
        private void _onCancelQueue(ClientSession _s, WCGGC2LS_001_003_CancelQueue _msg)
        {
            WCGLS2GC_001_003_CancelQueueRes _ret = new WCGLS2GC_001_003_CancelQueueRes();
            _ret.setRes(false);
            _s.conn.send(_ret);
        }

        private void _onReqQueueHeadIdx(ClientSession _s, WCGGC2LS_001_005_ReqQueueHeadIdx _msg)
        {
            _s.conn.send(new WCGLS2GC_001_005_RetQueueHeadIdx());
        }
    }
}
