using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using PelneVia;

namespace GarvaFen
{
    /// <summary>
    /// TCP client of one server connection (login, game and chat server listeners derive from it).
    ///
    /// Framing: every frame on the stream, each way, is a 4-byte big-endian length N followed by N
    /// bytes.
    ///
    /// Login exchange, once the TCP connection stands and _onInitConnection has answered true:
    ///  1. the client sends one login frame whose bytes are, in ALProtocolBuf layout:
    ///     int clientType, string userName, string userPassword, string customMsg;
    ///  2. the server answers with one login result frame: byte result (1 = accepted, anything else
    ///     = refused), string customRetMsg (what LoginSuc receives, e.g. a login token).
    ///     Refused: the server may close; the client closes and calls LoginFail.
    ///  3. after an accepted login every frame, each way, holds one full package: main order byte,
    ///     sub order byte, body (as _IALProtocolStructure.makeFullPackage makes it). Each frame the
    ///     client receives is handed whole to receiveMes. Messages given to sendMes before the login
    ///     is accepted wait and go out right after it.
    ///
    /// The connection, the login and the reading run on a thread of their own, the writing on a
    /// second one. Every callback (ConnectFail, InitFail, LoginFail, LoginSuc, receiveMes,
    /// Disconnect) runs later on the main thread, as a task of ALMonoTaskMgr, in the order the
    /// events happened; each connection ends with at most one of ConnectFail, InitFail, LoginFail
    /// or Disconnect. After logout() no callback runs and nothing more is sent. _onInitConnection
    /// runs on the connection thread.
    /// </summary>
    public abstract class _AALBasicClient : _IALProtocolDealer
    {
        private static int _g_iDefaultBufferSize = 65536;

        private string _m_sConnectIP;
        private int _m_iConnectPort;
        private int _m_iClientType;
        private string _m_sUserName;
        private string _m_sUserPassword;
        private string _m_sCustomMsg;

        private object _m_oLock;
        private ClientStat _m_csStat;
        private TcpClient _m_tcClient;
        private Queue<byte[]> _m_qSendQueue;
        /// <summary>
        /// Set once the connection has ended (failure or logout); nothing more is read or sent.
        /// </summary>
        private bool _m_bIsClosed;
        /// <summary>
        /// Set by logout; callbacks already queued for the main thread are then dropped.
        /// </summary>
        private bool _m_bIsLogout;

        protected _AALBasicClient(string _connectIp, int _port, int _clientType, string _userName, string _userPassword, string _customMsg)
        {
            _m_sConnectIP = _connectIp;
            _m_iConnectPort = _port;
            _m_iClientType = _clientType;
            _m_sUserName = _userName;
            _m_sUserPassword = _userPassword;
            _m_sCustomMsg = _customMsg;

            _m_oLock = new object();
            _m_csStat = ClientStat.NONE;
            _m_tcClient = null;
            _m_qSendQueue = new Queue<byte[]>();
            _m_bIsClosed = false;
            _m_bIsLogout = false;
        }

        public string getConnectIP() { return _m_sConnectIP; }
        public int getConnectPort() { return _m_iConnectPort; }
        public int getClientType() { return _m_iClientType; }
        public string getUserName() { return _m_sUserName; }
        public string getUserPassword() { return _m_sUserPassword; }
        public string getCustomMsg() { return _m_sCustomMsg; }

        /// <summary>
        /// True once the connection has ended (failed, broken or logged out).
        /// </summary>
        public bool isExit
        {
            get
            {
                lock (_m_oLock)
                {
                    return _m_bIsClosed;
                }
            }
        }

        /// <summary>
        /// Connects and logs in with the default socket receive buffer size.
        /// </summary>
        public void login()
        {
            login(_g_iDefaultBufferSize);
        }

        /// <summary>
        /// Connects and logs in; _bufferSize is the socket receive buffer size. A client connects
        /// once: later calls do nothing.
        /// </summary>
        public void login(int _bufferSize)
        {
            lock (_m_oLock)
            {
                if (_m_csStat != ClientStat.NONE || _m_bIsClosed)
                    return;

                _m_csStat = ClientStat.INIT;
            }

            Thread _thread = new Thread(() => _runConnection(_bufferSize));
            _thread.IsBackground = true;
            _thread.Name = "_AALBasicClient " + _m_sConnectIP + ":" + _m_iConnectPort;
            _thread.Start();
        }

        /// <summary>
        /// Closes the connection from this side. No callback follows, not even one already queued.
        /// </summary>
        public void logout()
        {
            lock (_m_oLock)
            {
                _m_bIsLogout = true;
            }
            _closeConnection();
        }

        /// <summary>
        /// Queues the full package of _mes to be written as one frame. Dropped once the connection
        /// has ended.
        /// </summary>
        public void sendMes(_IALProtocolStructure _mes)
        {
            byte[] _package = _mes.makeFullPackage();
            lock (_m_oLock)
            {
                if (_m_bIsClosed)
                    return;

                _m_qSendQueue.Enqueue(_package);
                Monitor.PulseAll(_m_oLock);
            }
        }

        /// <summary>
        /// One full package (main order, sub order, body) from the server.
        /// </summary>
        public abstract void receiveMes(byte[] _mes);
        /// <summary>
        /// The TCP connection could not be made.
        /// </summary>
        public abstract void ConnectFail();
        /// <summary>
        /// _onInitConnection refused, or the connection broke before the login result came.
        /// </summary>
        public abstract void InitFail();
        /// <summary>
        /// The server refused the login.
        /// </summary>
        public abstract void LoginFail();
        /// <summary>
        /// The server accepted the login and answered _customRetMsg.
        /// </summary>
        public abstract void LoginSuc(string _customRetMsg);
        /// <summary>
        /// The connection ended after the login.
        /// </summary>
        public abstract void Disconnect(DisconnectReason _reason);
        /// <summary>
        /// Called once connected, before the login frame; false ends with InitFail.
        /// </summary>
        protected abstract bool _onInitConnection();

        private void _runConnection(int _bufferSize)
        {
            TcpClient _client = new TcpClient();
            try
            {
                _client.ReceiveBufferSize = _bufferSize;
                _client.NoDelay = true;
                _client.Connect(_m_sConnectIP, _m_iConnectPort);
            }
            catch (Exception _e)
            {
                UnityEngine.Debug.LogWarning("Connect " + _m_sConnectIP + ":" + _m_iConnectPort + " failed: " + _e.Message);
                _client.Close();
                if (_closeConnection())
                    _postCallback(ConnectFail);
                return;
            }

            NetworkStream _stream;
            lock (_m_oLock)
            {
                if (_m_bIsClosed)
                {
                    _client.Close();
                    return;
                }
                _m_tcClient = _client;
                _stream = _client.GetStream();
                _m_csStat = ClientStat.CONNECTED;
            }

            if (!_onInitConnection())
            {
                if (_closeConnection())
                    _postCallback(InitFail);
                return;
            }

            byte[] _result = null;
            try
            {
                _writeFrame(_stream, _makeLoginPackage());
                _result = _readFrame(_stream);
            }
            catch (Exception _e)
            {
                UnityEngine.Debug.LogWarning("Login to " + _m_sConnectIP + ":" + _m_iConnectPort + " broke: " + _e.Message);
            }

            if (null == _result)
            {
                if (_closeConnection())
                    _postCallback(InitFail);
                return;
            }

            byte _resultCode;
            string _customRetMsg;
            try
            {
                ALProtocolBuf _resultBuf = new ALProtocolBuf(_result);
                _resultCode = _resultBuf.get();
                _customRetMsg = _resultBuf.getString();
            }
            catch (Exception _e)
            {
                UnityEngine.Debug.LogWarning("Bad login result from " + _m_sConnectIP + ":" + _m_iConnectPort + ": " + _e.Message);
                if (_closeConnection())
                    _postCallback(InitFail);
                return;
            }

            if (_resultCode != 1)
            {
                if (_closeConnection())
                    _postCallback(LoginFail);
                return;
            }

            lock (_m_oLock)
            {
                if (_m_bIsClosed)
                    return;

                _m_csStat = ClientStat.LOGIN;
                Thread _sendThread = new Thread(() => _runSending(_stream));
                _sendThread.IsBackground = true;
                _sendThread.Name = "_AALBasicClient send " + _m_sConnectIP + ":" + _m_iConnectPort;
                _sendThread.Start();
            }
            _postCallback(() => LoginSuc(_customRetMsg));

            DisconnectReason _reason;
            while (true)
            {
                byte[] _mes;
                try
                {
                    _mes = _readFrame(_stream);
                }
                catch (Exception)
                {
                    _reason = DisconnectReason.READING_ERROR;
                    break;
                }

                if (null == _mes)
                {
                    _reason = DisconnectReason.DATA_EMPTY;
                    break;
                }

                _postCallback(() => receiveMes(_mes));
            }

            if (_closeConnection())
                _postCallback(() => Disconnect(_reason));
        }

        private void _runSending(NetworkStream _stream)
        {
            while (true)
            {
                byte[] _package;
                lock (_m_oLock)
                {
                    while (_m_qSendQueue.Count == 0 && !_m_bIsClosed)
                    {
                        Monitor.Wait(_m_oLock);
                    }
                    if (_m_bIsClosed)
                        return;

                    _package = _m_qSendQueue.Dequeue();
                }

                try
                {
                    _writeFrame(_stream, _package);
                }
                catch (Exception)
                {
                    if (_closeConnection())
                        _postCallback(() => Disconnect(DisconnectReason.DISCONNECTED));
                    return;
                }
            }
        }

        private byte[] _makeLoginPackage()
        {
            ALProtocolBuf _buf = ALProtocolBuf.allocate(4 + ALProtocolCommon.GetStringBufSize(_m_sUserName)
                + ALProtocolCommon.GetStringBufSize(_m_sUserPassword) + ALProtocolCommon.GetStringBufSize(_m_sCustomMsg));
            _buf.putInt(_m_iClientType);
            _buf.putString(_m_sUserName);
            _buf.putString(_m_sUserPassword);
            _buf.putString(_m_sCustomMsg);
            return _buf.getBuf();
        }

        /// <summary>
        /// Ends the connection once; true for the call that ended it.
        /// </summary>
        private bool _closeConnection()
        {
            TcpClient _client;
            lock (_m_oLock)
            {
                if (_m_bIsClosed)
                    return false;

                _m_bIsClosed = true;
                _m_csStat = ClientStat.DISCONNECTED;
                _m_qSendQueue.Clear();
                Monitor.PulseAll(_m_oLock);
                _client = _m_tcClient;
                _m_tcClient = null;
            }

            if (null != _client)
                _client.Close();
            return true;
        }

        private void _postCallback(Action _callback)
        {
            ALMonoTaskMgr.instance.addMonoTask(new ALBasicClientOBjDelegateMonoTask<Action>(_dealCallback, _callback));
        }

        private void _dealCallback(Action _callback)
        {
            lock (_m_oLock)
            {
                if (_m_bIsLogout)
                    return;
            }
            _callback();
        }

        private static void _writeFrame(Stream _stream, byte[] _package)
        {
            byte[] _frame = new byte[4 + _package.Length];
            ALProtocolBuf _buf = new ALProtocolBuf(_frame);
            _buf.putInt(_package.Length);
            Buffer.BlockCopy(_package, 0, _frame, 4, _package.Length);
            _stream.Write(_frame, 0, _frame.Length);
            _stream.Flush();
        }

        /// <summary>
        /// One frame's bytes; null when the stream ends before the frame starts. A stream ending
        /// inside a frame, or a negative length, throws.
        /// </summary>
        private static byte[] _readFrame(Stream _stream)
        {
            byte[] _head = new byte[4];
            if (!_readFully(_stream, _head, true))
                return null;

            int _offset = 0;
            int _len = ALProtocolCommon.getInt(_head, ref _offset);
            if (_len < 0)
                throw new IOException("negative frame length " + _len);

            byte[] _body = new byte[_len];
            _readFully(_stream, _body, false);
            return _body;
        }

        private static bool _readFully(Stream _stream, byte[] _buf, bool _allowEndAtStart)
        {
            int _read = 0;
            while (_read < _buf.Length)
            {
                int _count = _stream.Read(_buf, _read, _buf.Length - _read);
                if (_count <= 0)
                {
                    if (_read == 0 && _allowEndAtStart)
                        return false;

                    throw new EndOfStreamException("stream ended inside a frame");
                }
                _read += _count;
            }
            return true;
        }
    }
}
