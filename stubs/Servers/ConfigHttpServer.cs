// Stand-in for the game's HTTP services (the "PHP" config and notice service and the resource
// CDN), an HttpListener on http://127.0.0.1:<http-port>/:
//   /config                  the login config WCGPHPConfigMgr parses: this machine's login server,
//                            the resource and service URLs below, and the client update of
//                            servers.json ("clientUpdate": the newest client version, whether an
//                            older client must update or is asked to, and the update URL) and
//                            its login and pay platforms ("loginPlatforms", "payPlatforms")
//   /Source/index/type/103   the function switches (WCGPHPGameFunctionConfigMgr), from servers.json
//   /Source/index/type/402   the recharge goods (WCGPHPGoodsConfigMgr): [sdk goods, game goods],
//                            from servers.json
//   /Source/index/type/501   the notice shown before login (LANRARIAGameBeforeNoticeMgr, NoticeMgr)
//   /res/<set>/version.json  the version list ALResourceCore reads, of the files under
//                            <res folder>/<set> (assetPath, versionNum = last write time in
//                            seconds, fileSize); a version.json kept there is served as it is
//   /res/<set>/<assetPath>   those files (patch archives, as ALResourceCore downloads them)
// Anything else answers 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace WCG.Servers
{
    public class ConfigHttpServer
    {
        private const string VERSION_FILE = "version.json";
        // EWCGServerState.NEW
        private const int SERVER_STATE_NEW = 3;

        private World _m_wWorld;
        private HttpListener _m_hlListener;
        private int _m_iPort;

        public ConfigHttpServer(World _world)
        {
            _m_wWorld = _world;
        }

        public int port { get { return _m_iPort; } }

        public string baseUrl { get { return "http://" + ServerSettings.host + ":" + _m_iPort; } }

        public void start(int _port)
        {
            _m_iPort = 0 == _port ? _freePort() : _port;
            _m_hlListener = new HttpListener();
            _m_hlListener.Prefixes.Add(baseUrl + "/");
            _m_hlListener.Start();
            Thread _thread = new Thread(_serveLoop);
            _thread.IsBackground = true;
            _thread.Name = "http";
            _thread.Start();
            Console.WriteLine("[http] listening on " + baseUrl + "/");
        }

        public void stop()
        {
            if (null != _m_hlListener)
                _m_hlListener.Close();
        }

        /// <summary>
        /// The newest version of the resources served (0 when there are none).
        /// </summary>
        public long newestResVersion()
        {
            if (!Directory.Exists(_m_wWorld.settings.resFolder))
                return 0;
            long _newest = 0;
            foreach (string _file in Directory.GetFiles(_m_wWorld.settings.resFolder, "*", SearchOption.AllDirectories))
            {
                if (Path.GetFileName(_file) != VERSION_FILE)
                    _newest = Math.Max(_newest, new DateTimeOffset(File.GetLastWriteTimeUtc(_file)).ToUnixTimeSeconds());
            }
            return _newest;
        }

        private static int _freePort()
        {
            System.Net.Sockets.TcpListener _probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            _probe.Start();
            int _port = ((IPEndPoint)_probe.LocalEndpoint).Port;
            _probe.Stop();
            return _port;
        }

        private void _serveLoop()
        {
            while (true)
            {
                HttpListenerContext _context;
                try
                {
                    _context = _m_hlListener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => _serve(_context));
            }
        }

        private void _serve(HttpListenerContext _context)
        {
            HttpListenerResponse _response = _context.Response;
            try
            {
                string _path = _context.Request.Url.AbsolutePath;
                Console.WriteLine("[http] " + _context.Request.HttpMethod + " " + _context.Request.Url.PathAndQuery);
                if (_path == "/config")
                    _writeText(_response, 200, _makeLoginConfig());
                else if (_path == "/Source/index/type/103")
                    _writeText(_response, 200, _m_wWorld.data.functionSwitchesJson);
                else if (_path == "/Source/index/type/402")
                    _writeText(_response, 200, _m_wWorld.data.rechargeGoodsJson);
                else if (_path == "/Source/index/type/501")
                    _writeText(_response, 200, _m_wWorld.data.beforeNoticesJson);
                else if (_path.StartsWith("/res/"))
                    _serveResource(_response, Uri.UnescapeDataString(_path.Substring("/res/".Length)));
                else
                    _writeText(_response, 404, "not served by the stand-in: " + _path);
            }
            catch (Exception _e)
            {
                Console.WriteLine("[http] " + _context.Request.Url + " failed: " + _e.Message);
                try { _writeText(_response, 500, _e.Message); } catch (Exception) { }
            }
        }

        private string _makeLoginConfig()
        {
            Dictionary<string, object> _config = new Dictionary<string, object>();
            _config["status"] = true;
            _config["newestVersion"] = _m_wWorld.data.newestClientVersion;
            _config["forceUpdate"] = _m_wWorld.data.forceUpdate;
            _config["updateUrl"] = _m_wWorld.data.updateUrl;
            _config["ifshowUpdate"] = _m_wWorld.data.promptUpdate;
            _config["platform"] = 1;
            _config["platUrlPath"] = "plat";
            _config["gameUrlPath"] = "game";
            _config["ip4"] = ServerSettings.host;
            _config["ip6"] = ServerSettings.host;
            _config["serverPort"] = null == _m_wWorld.loginServer ? 0 : _m_wWorld.loginServer.port;
            _config["purchaseUrl"] = baseUrl;
            _config["loginUrl"] = baseUrl;
            _config["cdnUrl"] = baseUrl + "/res";
            _config["rawUrl"] = baseUrl + "/res";
            _config["custUrl"] = string.Empty;
            _config["custEmail"] = string.Empty;
            _config["gameid"] = "1";
            _config["carrier"] = "0";
            _config["channel"] = "0";
            _config["aosP"] = _m_wWorld.data.loginPlatforms;
            _config["aosZ"] = _m_wWorld.data.payPlatforms;
            _config["serverId"] = "1";
            _config["ifpushnew"] = false;
            _config["ifpushbyversion"] = false;
            _config["server_status"] = SERVER_STATE_NEW;
            return JsonSerializer.Serialize(_config);
        }

        private void _serveResource(HttpListenerResponse _response, string _relPath)
        {
            string _root = Path.GetFullPath(_m_wWorld.settings.resFolder);
            string _full = Path.GetFullPath(Path.Combine(_root, _relPath));
            if (!_full.StartsWith(_root, StringComparison.Ordinal))
            {
                _writeText(_response, 404, "outside the resource folder");
                return;
            }

            if (File.Exists(_full))
            {
                byte[] _bytes = File.ReadAllBytes(_full);
                _response.StatusCode = 200;
                _response.ContentType = "application/octet-stream";
                _response.ContentLength64 = _bytes.Length;
                _response.OutputStream.Write(_bytes, 0, _bytes.Length);
                _response.OutputStream.Close();
                return;
            }
            if (Path.GetFileName(_full) == VERSION_FILE)
            {
                _writeText(_response, 200, _makeVersionList(Path.GetDirectoryName(_full)));
                return;
            }
            _writeText(_response, 404, "no resource " + _relPath);
        }

        /// <summary>
        /// {"versionNum": n, "assetList": [{"assetPath", "versionNum", "fileSize"}...]} of the files
        /// under _setFolder (none when it does not exist).
        /// </summary>
        private string _makeVersionList(string _setFolder)
        {
            List<Dictionary<string, object>> _assets = new List<Dictionary<string, object>>();
            long _newest = 0;
            if (Directory.Exists(_setFolder))
            {
                foreach (string _file in Directory.GetFiles(_setFolder, "*", SearchOption.AllDirectories))
                {
                    if (Path.GetFileName(_file) == VERSION_FILE)
                        continue;
                    long _version = new DateTimeOffset(File.GetLastWriteTimeUtc(_file)).ToUnixTimeSeconds();
                    Dictionary<string, object> _asset = new Dictionary<string, object>();
                    _asset["assetPath"] = Path.GetRelativePath(_setFolder, _file).Replace('\\', '/');
                    _asset["versionNum"] = _version;
                    _asset["fileSize"] = new FileInfo(_file).Length;
                    _assets.Add(_asset);
                    _newest = Math.Max(_newest, _version);
                }
            }
            Dictionary<string, object> _list = new Dictionary<string, object>();
            _list["versionNum"] = _newest;
            _list["assetList"] = _assets;
            return JsonSerializer.Serialize(_list);
        }

        private static void _writeText(HttpListenerResponse _response, int _status, string _text)
        {
            byte[] _bytes = Encoding.UTF8.GetBytes(_text);
            _response.StatusCode = _status;
            _response.ContentType = "text/plain; charset=utf-8";
            _response.ContentLength64 = _bytes.Length;
            _response.OutputStream.Write(_bytes, 0, _bytes.Length);
            _response.OutputStream.Close();
        }
    }
}
