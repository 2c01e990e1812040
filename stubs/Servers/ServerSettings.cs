// Stand-in for the game's servers: where the stand-in listens (always 127.0.0.1) and which files it
// reads, from the command line:
//   --login-port N   login server (the client's LANRARIAPlatLoginInfo.port, or "serverPort" of the
//                    config the HTTP part serves), default 9100
//   --game-port N    game server (handed out by the login server's EnterGameRes), default 9101
//   --chat-port N    chat server (handed out by the game server's RetChatConnectInfo), default 9102
//   --http-port N    config, notice and resource service, default 9180
//   --res DIR        folder of the resource sets served under http://127.0.0.1:<http-port>/res/,
//                    default "res" beside the program
//   --data FILE      the servers' tables (ServerData), default "servers.json" beside the program
// A port of 0 picks a free one.
using System;
using System.IO;

namespace WCG.Servers
{
    public class ServerSettings
    {
        public const string host = "127.0.0.1";

        public int loginPort = 9100;
        public int gamePort = 9101;
        public int chatPort = 9102;
        public int httpPort = 9180;
        public string resFolder = Path.Combine(AppContext.BaseDirectory, "res");
        public string dataFile = Path.Combine(AppContext.BaseDirectory, "servers.json");

        public static ServerSettings parse(string[] _args)
        {
            ServerSettings _settings = new ServerSettings();
            for (int i = 0; i + 1 < _args.Length; i += 2)
            {
                string _value = _args[i + 1];
                switch (_args[i])
                {
                    case "--login-port": _settings.loginPort = int.Parse(_value); break;
                    case "--game-port": _settings.gamePort = int.Parse(_value); break;
                    case "--chat-port": _settings.chatPort = int.Parse(_value); break;
                    case "--http-port": _settings.httpPort = int.Parse(_value); break;
                    case "--res": _settings.resFolder = Path.GetFullPath(_value); break;
                    case "--data": _settings.dataFile = Path.GetFullPath(_value); break;
                    default: throw new ArgumentException("unknown option " + _args[i]);
                }
            }
            if (_args.Length % 2 != 0)
                throw new ArgumentException("option " + _args[_args.Length - 1] + " has no value");
            return _settings;
        }
    }
}
