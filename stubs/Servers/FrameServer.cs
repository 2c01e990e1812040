// Stand-in for the game's servers: the TCP side shared by the login, game and chat servers. It
// listens on 127.0.0.1, serves each connection on a thread of its own (login frame, login result,
// then packages) and runs every login, package and disconnect under the world's lock, so the
// in-memory state is changed by one request at a time.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace WCG.Servers
{
    public abstract class FrameServer
    {
        protected World _m_wWorld;
        private string _m_sName;
        private TcpListener _m_tlListener;
        private bool _m_bIsStopped;

        protected FrameServer(World _world, string _name)
        {
            _m_wWorld = _world;
            _m_sName = _name;
            _m_tlListener = null;
            _m_bIsStopped = false;
        }

        public string name { get { return _m_sName; } }

        /// <summary>
        /// The port listened on (the one asked for, or the free one picked for 0).
        /// </summary>
        public int port { get { return ((IPEndPoint)_m_tlListener.LocalEndpoint).Port; } }

        public void start(int _port)
        {
            _m_tlListener = new TcpListener(IPAddress.Loopback, _port);
            _m_tlListener.Start();
            Thread _thread = new Thread(_acceptLoop);
            _thread.IsBackground = true;
            _thread.Name = _m_sName + " accept";
            _thread.Start();
            Console.WriteLine("[" + _m_sName + "] listening on 127.0.0.1:" + port);
        }

        public void stop()
        {
            _m_bIsStopped = true;
            if (null != _m_tlListener)
                _m_tlListener.Stop();
        }

        /// <summary>
        /// The session of an accepted login (and the customRetMsg to answer), or null to refuse it.
        /// </summary>
        protected abstract object _onLogin(FrameConnection _conn, FrameConnection.LoginRequest _req, out string _customRetMsg);
        /// <summary>
        /// Right after the login result went out: the messages the server sends first.
        /// </summary>
        protected abstract void _onLoggedIn(object _session);
        protected abstract void _onPackage(object _session, byte[] _package);
        protected abstract void _onClose(object _session);

        private void _acceptLoop()
        {
            while (!_m_bIsStopped)
            {
                TcpClient _client;
                try
                {
                    _client = _m_tlListener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                Thread _thread = new Thread(() => _serve(_client));
                _thread.IsBackground = true;
                _thread.Name = _m_sName + " connection";
                _thread.Start();
            }
        }

        private void _serve(TcpClient _client)
        {
            FrameConnection _conn = new FrameConnection(_client);
            try
            {
                _serveConnection(_conn);
            }
            catch (Exception _e)
            {
                Console.WriteLine("[" + _m_sName + "] connection failed: " + _e);
                _conn.close();
            }
        }

        private void _serveConnection(FrameConnection _conn)
        {
            FrameConnection.LoginRequest _req = _conn.readLogin();
            if (null == _req)
            {
                _conn.close();
                return;
            }

            object _session = null;
            try
            {
                lock (_m_wWorld.lockObj)
                {
                    string _customRetMsg;
                    _session = _onLogin(_conn, _req, out _customRetMsg);
                    if (null == _session)
                    {
                        Console.WriteLine("[" + _m_sName + "] login of " + _req.userName + " (type " + _req.clientType + ") refused");
                        _conn.writeLoginResult(false, string.Empty);
                        return;
                    }
                    Console.WriteLine("[" + _m_sName + "] login of " + _req.userName + " (type " + _req.clientType + ") accepted");
                    _conn.writeLoginResult(true, _customRetMsg);
                    _onLoggedIn(_session);
                }

                while (true)
                {
                    byte[] _package = _conn.readFrame();
                    if (null == _package)
                        break;
                    lock (_m_wWorld.lockObj)
                    {
                        _onPackage(_session, _package);
                    }
                }
            }
            finally
            {
                if (null != _session)
                {
                    lock (_m_wWorld.lockObj)
                    {
                        _onClose(_session);
                    }
                }
                _conn.close();
            }
        }
    }
}
