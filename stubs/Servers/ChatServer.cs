// Stand-in for the game's chat server (what WCGChatClientListener talks to; GC2GS requests, GS2GC
// answers). Login: type 1 (EClientChatLoginType.NORMAL) with the chat uid and the check code the
// game server's RetChatConnectInfo handed out. A room message goes to everyone in the sender's
// room (the game server's RetChatInfo / RetChgSession put each account in one), the sender too;
// the game server's horns go through pushToRoom and pushToAll.
using System.Collections.Generic;
using Common;
using GC2GS.p001_BasicOp;
using GC2GS.p002_MsgOp;
using GS2GC.p001_BasicOp;
using GS2GC.p002_MsgOp;

namespace WCG.Servers
{
    public class ChatServer : FrameServer
    {
        // errCode of RetSendMsg
        private const int ERR_NONE = 0;
        private const int ERR_NOT_IN_ROOM = 1;
        private const int ERR_BANNED = 2;
        // EWCGChatMsgFlag
        public const int FLAG_NONE = 0;
        public const int FLAG_SMALL_HORN = 1;
        public const int FLAG_BIG_HORN = 2;
        // EWCGPlayerParam.BANNED_CHATEXPIREDTIEM: 0 free, 1 for ever, else the end (seconds)
        private const int PARAM_BANNED_CHAT = 6;

        private MessageTable<ClientSession> _m_mtTable;

        public ChatServer(World _world)
            : base(_world, "chat")
        {
            _m_mtTable = new MessageTable<ClientSession>("chat", "MCCGC2GS_");
            _m_mtTable.on<MCCGC2GS_001_001_ReqHeart>(_onHeart);
            _m_mtTable.on<MCCGC2GS_002_001_ReqSendMsg>(_onSendMsg);
        }

        /// <summary>
        /// Room ids are 1000 + the room's number (from 1).
        /// </summary>
        public static long roomId(int _roomIdx)
        {
            return 1000 + _roomIdx;
        }

        public static bool isChatBanned(Account _account)
        {
            long _until = _account.getParam(PARAM_BANNED_CHAT);
            return 1 == _until || _until > World.nowSec();
        }

        protected override object _onLogin(FrameConnection _conn, FrameConnection.LoginRequest _req, out string _customRetMsg)
        {
            _customRetMsg = string.Empty;
            long _uid;
            if (1 != _req.clientType || !long.TryParse(_req.userName, out _uid))
                return null;
            Account _account = _m_wWorld.findAccount(_uid);
            if (null == _account || string.IsNullOrEmpty(_account.chatCheckCode) || _account.chatCheckCode != _req.userPassword)
                return null;

            if (null != _account.chatSession)
            {
                ClientSession _old = _account.chatSession;
                _account.chatSession = null;
                _old.conn.close();
            }
            ClientSession _session = new ClientSession(_conn, _account);
            _account.chatSession = _session;
            return _session;
        }

        protected override void _onLoggedIn(object _session)
        {
        }

        protected override void _onPackage(object _session, byte[] _package)
        {
            ClientSession _s = (ClientSession)_session;
            if (_s.account.chatSession != _s)
                return;
            _m_mtTable.deal(_s, _package, "chat uid " + _s.account.uid);
        }

        protected override void _onClose(object _session)
        {
            ClientSession _s = (ClientSession)_session;
            if (_s.account.chatSession == _s)
                _s.account.chatSession = null;
        }

        /// <summary>
        /// Sends the message, stamped with the server's time and _flag, to every chat client in
        /// the room.
        /// </summary>
        public void pushToRoom(long _roomId, Common_Msg _msg, int _flag)
        {
            _msg.setTimeTag(World.nowSec());
            _msg.setFlag(_flag);
            MCCGS2GC_002_002_NoticePushMsg _push = new MCCGS2GC_002_002_NoticePushMsg();
            _push.setMsg(_msg);
            foreach (Account _a in _m_wWorld.accounts.Values)
            {
                if (null != _a.chatSession && _a.chatSessionId == _roomId)
                    _a.chatSession.send(_push);
            }
        }

        public void pushToAll(Common_Msg _msg, int _flag)
        {
            _msg.setTimeTag(World.nowSec());
            _msg.setFlag(_flag);
            MCCGS2GC_002_002_NoticePushMsg _push = new MCCGS2GC_002_002_NoticePushMsg();
            _push.setMsg(_msg);
            foreach (Account _a in _m_wWorld.accounts.Values)
            {
                if (null != _a.chatSession && _a.chatSessionId > 0)
                    _a.chatSession.send(_push);
            }
        }

        private void _onHeart(ClientSession _s, MCCGC2GS_001_001_ReqHeart _msg)
        {
            _s.send(new MCCGS2GC_001_001_RetHeart());
        }

        private void _onSendMsg(ClientSession _s, MCCGC2GS_002_001_ReqSendMsg _msg)
        {
            Common_Msg _chat = _msg.getMsg();
            int _err = ERR_NONE;
            if (_s.account.chatSessionId <= 0 || _chat.getSessionId() != _s.account.chatSessionId)
                _err = ERR_NOT_IN_ROOM;
            else if (isChatBanned(_s.account))
                _err = ERR_BANNED;

            MCCGS2GC_002_001_RetSendMsg _ret = new MCCGS2GC_002_001_RetSendMsg();
            _ret.setErrCode(_err);
            _s.send(_ret);
            if (ERR_NONE == _err)
            {
                // the sender is the account that logged in, whatever the message says
                _chat.getSender().setUid(_s.account.uid);
                _chat.getSender().setGameUid(_s.account.uid);
                pushToRoom(_s.account.chatSessionId, _chat, FLAG_NONE);
            }
        }
    }
}
