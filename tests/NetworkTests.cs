/*
 * Tests the protocol dispatch and _AALBasicClient against a loopback TcpListener that plays the
 * server by hand. The server side writes and reads frames with _writeFrame and _readFrame, and
 * answers the client's login frame through _acceptLogin. Client records every callback as a
 * string. The test thread pumps ALMonoTaskMgr through _dealUntil, so callbacks only appear once it
 * deals them. The tests then compare the recorded callback order with what the server did.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Common;
using GarvaFen;
using GC2GS.p002_MsgOp;
using GS2GC.p002_MsgOp;
using PelneVia;
using Xunit;

/// <summary>
/// The protocol dispatch (dispatcher, main order dealer, sub order dealer) and _AALBasicClient over
/// loopback against a server that speaks the framing and login exchange written at the top of
/// _AALBasicClient. Client callbacks run when ALMonoTaskMgr deals its tasks, as the main loop does.
/// </summary>
[Collection("EngineLoop")]
public class NetworkTests
{
    /// <summary>
    /// An empty dealer whose only use is as an identity, checked to reach the sub order dealer
    /// unchanged.
    /// </summary>
    class Source : _IALProtocolDealer { }

    /// <summary>
    /// Keeps the dealer and the parsed message it was handed, so the test can read back what
    /// dispatch delivered.
    /// </summary>
    class PushMsgDealer : _AALBasicProtocolSubOrderDealer<MCCGS2GC_002_002_NoticePushMsg>
    {
        public _IALProtocolDealer from;
        public MCCGS2GC_002_002_NoticePushMsg msg;

        protected override void _dealProtocol(_IALProtocolDealer _dealer, MCCGS2GC_002_002_NoticePushMsg _msg)
        {
            from = _dealer;
            msg = _msg;
        }
    }

    /// <summary>
    /// Fills every field with a distinct value, so each field the dispatch test checks shows it was
    /// carried through the package.
    /// </summary>
    static Common_Msg _chatMsg(string _content)
    {
        Common_User sender = new Common_User();
        sender.setUid(77);
        sender.setGameUid(7007);
        sender.addExtraInfo(3);
        Common_Msg msg = new Common_Msg();
        msg.setSessionId(12);
        msg.setSender(sender);
        msg.setContent(_content);
        msg.setTimeTag(1700000000);
        msg.setMsgType(2);
        return msg;
    }

    [Fact]
    public void FullPackageReadsBackThroughDispatchIntoItsDealer()
    {
        PushMsgDealer dealer = new PushMsgDealer();
        // The second value is the highest sub order the main dealer takes (the push is 2, 2).
        ALBasicProtocolMainOrderDealer mainDealer = new ALBasicProtocolMainOrderDealer(2, 2);
        mainDealer.regDealer(dealer);
        ALBasicProtocolDispather dispather = new ALBasicProtocolDispather();
        dispather.RegProtocol(mainDealer);
        MCCGS2GC_002_002_NoticePushMsg sent = new MCCGS2GC_002_002_NoticePushMsg();
        sent.setMsg(_chatMsg("集合 at the gate"));
        Source source = new Source();

        // makeFullPackage gives the package bytes that the dispatcher routes to the registered
        // main and sub order dealers; true means a dealer took it.
        Assert.True(dispather.DealProtocol(source, sent.makeFullPackage()));

        Assert.Same(source, dealer.from);
        Common_Msg got = dealer.msg.getMsg();
        Assert.Equal(12, got.getSessionId());
        Assert.Equal(7007, got.getSender().getGameUid());
        Assert.Equal(new List<byte> { 3 }, got.getSender().getExtraInfo());
        Assert.Equal("集合 at the gate", got.getContent());
        Assert.Equal(1700000000, got.getTimeTag());
        Assert.Equal(2, got.getMsgType());
        // An order with no dealer is left to the next dispatcher (the game server's unsafe
        // dispatcher goes first).
        Assert.False(dispather.DealProtocol(source, new byte[] { 2, 3 }));
        // Main order 9 has no main order dealer registered.
        Assert.False(dispather.DealProtocol(source, new byte[] { 9, 2 }));
    }

    /// <summary>
    /// Records callbacks in arrival order. The events getter copies the list under the lock, so the
    /// test reads a whole snapshot while callbacks may still add to it.
    /// </summary>
    class Client : _AALBasicClient
    {
        readonly object _lock = new object();
        readonly List<string> _events = new List<string>();
        public readonly List<byte[]> received = new List<byte[]>();

        /// <summary>
        /// These values are what _acceptLogin expects in the login frame: the int 5, then the three
        /// strings in this order.
        /// </summary>
        public Client(int _port) : base("127.0.0.1", _port, 5, "tester", "secret", "{\"language\":1}") { }

        void _add(string _event) { lock (_lock) _events.Add(_event); }

        public string[] events { get { lock (_lock) return _events.ToArray(); } }

        public override void receiveMes(byte[] _mes) { lock (_lock) received.Add(_mes); _add("receiveMes"); }
        public override void ConnectFail() { _add("ConnectFail"); }
        public override void InitFail() { _add("InitFail"); }
        public override void LoginFail() { _add("LoginFail"); }
        public override void LoginSuc(string _customRetMsg) { _add("LoginSuc " + _customRetMsg); }
        public override void Disconnect(DisconnectReason _reason) { _add("Disconnect " + _reason); }
        /// <summary>
        /// Returning true lets the connection go on to the login, so InitFail is never expected
        /// here.
        /// </summary>
        protected override bool _onInitConnection() { return true; }
    }

    /// <summary>
    /// Frames a body as a 4-byte length from putInt followed by the body; a 2-byte body {2, 4} is
    /// written as 6 bytes.
    /// </summary>
    static void _writeFrame(Stream _stream, byte[] _bytes)
    {
        ALProtocolBuf buf = ALProtocolBuf.allocate(4 + _bytes.Length);
        buf.putInt(_bytes.Length);
        Array.Copy(_bytes, 0, buf.getBuf(), 4, _bytes.Length);
        _stream.Write(buf.getBuf(), 0, buf.getBuf().Length);
    }

    /// <summary>
    /// ReadExactly throws if the stream ends before the length or the whole body has arrived.
    /// </summary>
    static byte[] _readFrame(Stream _stream)
    {
        byte[] head = new byte[4];
        _stream.ReadExactly(head, 0, 4);
        byte[] body = new byte[new ALProtocolBuf(head).getInt()];
        _stream.ReadExactly(body, 0, body.Length);
        return body;
    }

    /// <summary>
    /// A result byte followed by the client's custom string. Here 1 leads to LoginSuc with that
    /// string and 0 to LoginFail.
    /// </summary>
    static byte[] _loginResult(byte _result, string _customRetMsg)
    {
        ALProtocolBuf buf = ALProtocolBuf.allocate(1 + ALProtocolCommon.GetStringBufSize(_customRetMsg));
        buf.put(_result);
        buf.putString(_customRetMsg);
        return buf.getBuf();
    }

    /// <summary>
    /// Deals the task manager's tasks, as the main loop does each frame, until _done holds.
    /// </summary>
    static void _dealUntil(Func<bool> _done)
    {
        // A 10-second limit, so a callback that never comes fails the test instead of hanging it.
        DateTime end = DateTime.UtcNow.AddSeconds(10);
        while (!_done())
        {
            Assert.True(DateTime.UtcNow < end, "timed out");
            ALMonoTaskMgr.instance.dealTasks();
            Thread.Sleep(5);
        }
    }

    /// <summary>
    /// Logs a client in to a loopback server and returns the server's end of the connection.
    /// </summary>
    static Stream _acceptLogin(TcpListener _server, Client _client, byte _result)
    {
        // AcceptTcpClient blocks until the client connects, so login must start the connection
        // before the accept.
        _client.login();
        Stream stream = _server.AcceptTcpClient().GetStream();
        ALProtocolBuf login = new ALProtocolBuf(_readFrame(stream));
        Assert.Equal(5, login.getInt());
        Assert.Equal("tester", login.getString());
        Assert.Equal("secret", login.getString());
        Assert.Equal("{\"language\":1}", login.getString());
        // "token-1" is the string that LoginSuc reports.
        _writeFrame(stream, _loginResult(_result, "token-1"));
        return stream;
    }

    [Fact]
    public void LoggedInClientExchangesWholeFramedMessages()
    {
        // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        try
        {
            Client client = new Client(((IPEndPoint)server.LocalEndpoint).Port);
            Stream stream = _acceptLogin(server, client, 1);
            _dealUntil(() => client.events.Length > 0);
            Assert.Equal(new[] { "LoginSuc token-1" }, client.events);

            MCCGC2GS_002_001_ReqSendMsg req = new MCCGC2GS_002_001_ReqSendMsg();
            // A body of 70000 characters makes the frame larger than 65535 bytes. The server must
            // still read it as one frame equal to the full package.
            req.setMsg(_chatMsg(new string('x', 70000)));
            client.sendMes(req);
            Assert.Equal(req.makeFullPackage(), _readFrame(stream));

            MCCGS2GC_002_002_NoticePushMsg push = new MCCGS2GC_002_002_NoticePushMsg();
            push.setMsg(_chatMsg("welcome"));
            _writeFrame(stream, push.makeFullPackage());
            // Two frames written back to back must arrive as two separate receiveMes calls, not
            // one merged call.
            _writeFrame(stream, push.makeFullPackage());
            _dealUntil(() => client.received.Count == 2);
            Assert.Equal(push.makeFullPackage(), client.received[0]);

            // The server closing the connection ends it with a Disconnect.
            stream.Close();
            // Four events: LoginSuc, two receiveMes, then the Disconnect.
            _dealUntil(() => client.events.Length == 4);
            Assert.Equal("Disconnect DATA_EMPTY", client.events[3]);
            Assert.True(client.isExit);
        }
        finally
        {
            server.Stop();
        }
    }

    [Fact]
    public void FailedConnectOrLoginEndsWithItsOwnCallbackAndLogoutWithNone()
    {
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        int port = ((IPEndPoint)server.LocalEndpoint).Port;
        try
        {
            Client refused = new Client(port);
            // Result 0 must give LoginFail alone, with no Disconnect after it.
            Stream refusedStream = _acceptLogin(server, refused, 0);
            _dealUntil(() => refused.events.Length > 0);
            Assert.Equal(new[] { "LoginFail" }, refused.events);
            refusedStream.Close();

            // A client logged out (as the listeners do before replacing it) hears nothing more.
            Client loggedOut = new Client(port);
            Stream stream = _acceptLogin(server, loggedOut, 1);
            _dealUntil(() => loggedOut.events.Length > 0);
            // This frame is already on its way when logout is called, yet it must produce no
            // receiveMes.
            _writeFrame(stream, new byte[] { 2, 4 });
            loggedOut.logout();
            stream.Close();
            // A further client's login callback is dealt after loggedOut's tasks have had time to
            // run, so a late event for loggedOut would show in the check below.
            Client later = new Client(port);
            _acceptLogin(server, later, 0);
            _dealUntil(() => later.events.Length > 0);
            Assert.Equal(new[] { "LoginSuc token-1" }, loggedOut.events);
        }
        finally
        {
            server.Stop();
        }

        // After server.Stop nothing listens on the port, so the connect is refused and only
        // ConnectFail is reported.
        Client noServer = new Client(port);
        noServer.login();
        _dealUntil(() => noServer.events.Length > 0);
        Assert.Equal(new[] { "ConnectFail" }, noServer.events);
    }
}
