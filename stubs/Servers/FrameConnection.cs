// Stand-in for the game's servers: one accepted TCP connection of the login, game or chat server,
// framed as GarvaFen._AALBasicClient frames it (a 4-byte big-endian length, then that many bytes):
// first the client's login frame and the server's login result, then one full package
// (main order, sub order, body) per frame each way.
using System;
using System.IO;
using System.Net.Sockets;
using PelneVia;

namespace WCG.Servers
{
    public class FrameConnection
    {
        /// <summary>
        /// The client's login frame: int clientType, string userName, string userPassword,
        /// string customMsg.
        /// </summary>
        public class LoginRequest
        {
            public int clientType;
            public string userName;
            public string userPassword;
            public string customMsg;
        }

        private TcpClient _m_tcClient;
        private NetworkStream _m_nsStream;
        private object _m_oWriteLock;
        private bool _m_bIsClosed;

        public FrameConnection(TcpClient _client)
        {
            _m_tcClient = _client;
            _m_tcClient.NoDelay = true;
            // a client that stops reading is dropped rather than holding up the servers
            _m_tcClient.SendTimeout = 10000;
            _m_nsStream = _client.GetStream();
            _m_oWriteLock = new object();
            _m_bIsClosed = false;
        }

        /// <summary>
        /// The login frame, or null when the stream ends or the frame can't be read.
        /// </summary>
        public LoginRequest readLogin()
        {
            byte[] _frame = readFrame();
            if (null == _frame)
                return null;

            ALProtocolBuf _buf = new ALProtocolBuf(_frame);
            LoginRequest _req = new LoginRequest();
            _req.clientType = _buf.getInt();
            _req.userName = _buf.getString();
            _req.userPassword = _buf.getString();
            _req.customMsg = _buf.getString();
            return _req;
        }

        /// <summary>
        /// The login result frame: byte 1 (accepted) or 0 (refused), string customRetMsg.
        /// </summary>
        public bool writeLoginResult(bool _accepted, string _customRetMsg)
        {
            ALProtocolBuf _buf = ALProtocolBuf.allocate(1 + ALProtocolCommon.GetStringBufSize(_customRetMsg));
            _buf.put(_accepted ? (byte)1 : (byte)0);
            _buf.putString(_customRetMsg);
            return writeFrame(_buf.getBuf());
        }

        public bool send(_IALProtocolStructure _msg)
        {
            return writeFrame(_msg.makeFullPackage());
        }

        /// <summary>
        /// One frame's bytes; null when the stream ends (or breaks) between frames.
        /// </summary>
        public byte[] readFrame()
        {
            try
            {
                byte[] _head = new byte[4];
                if (!_readFully(_head))
                    return null;

                int _len = new ALProtocolBuf(_head).getInt();
                if (_len < 0)
                    return null;

                byte[] _body = new byte[_len];
                if (_len > 0 && !_readFully(_body))
                    return null;
                return _body;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes one frame; false once the connection is closed or broken.
        /// </summary>
        public bool writeFrame(byte[] _package)
        {
            byte[] _frame = new byte[4 + _package.Length];
            ALProtocolBuf _buf = new ALProtocolBuf(_frame);
            _buf.putInt(_package.Length);
            Buffer.BlockCopy(_package, 0, _frame, 4, _package.Length);
            lock (_m_oWriteLock)
            {
                if (_m_bIsClosed)
                    return false;
                try
                {
                    _m_nsStream.Write(_frame, 0, _frame.Length);
                    _m_nsStream.Flush();
                    return true;
                }
                catch (Exception)
                {
                    _closeLocked();
                    return false;
                }
            }
        }

        public void close()
        {
            lock (_m_oWriteLock)
            {
                _closeLocked();
            }
        }

        private void _closeLocked()
        {
            if (_m_bIsClosed)
                return;
            _m_bIsClosed = true;
            _m_tcClient.Close();
        }

        private bool _readFully(byte[] _buf)
        {
            int _read = 0;
            while (_read < _buf.Length)
            {
                int _count = _m_nsStream.Read(_buf, _read, _buf.Length - _read);
                if (_count <= 0)
                    return false;
                _read += _count;
            }
            return true;
        }
    }
}
