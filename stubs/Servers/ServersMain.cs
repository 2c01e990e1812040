// Stand-in for the game's servers: the program that starts them all on 127.0.0.1 (login, game,
// chat and HTTP; ports and files from the command line, see ServerSettings) and runs until it is
// stopped (Ctrl+C).
using System;
using System.Threading;

namespace WCG.Servers
{
    public class ServersMain
    {
        private World _m_wWorld;

        public ServersMain(ServerSettings _settings)
        {
            _m_wWorld = new World(_settings, ServerData.read(_settings.dataFile));
        }

        public World world { get { return _m_wWorld; } }

        /// <summary>
        /// Starts the four servers; each port comes from the settings (0 picks a free one).
        /// </summary>
        public void start()
        {
            _m_wWorld.httpServer = new ConfigHttpServer(_m_wWorld);
            _m_wWorld.loginServer = new LoginServer(_m_wWorld);
            _m_wWorld.gameServer = new GameServer(_m_wWorld);
            _m_wWorld.chatServer = new ChatServer(_m_wWorld);
            _m_wWorld.httpServer.start(_m_wWorld.settings.httpPort);
            _m_wWorld.loginServer.start(_m_wWorld.settings.loginPort);
            _m_wWorld.gameServer.start(_m_wWorld.settings.gamePort);
            _m_wWorld.chatServer.start(_m_wWorld.settings.chatPort);
        }

        public void stop()
        {
            _m_wWorld.chatServer.stop();
            _m_wWorld.gameServer.stop();
            _m_wWorld.loginServer.stop();
            _m_wWorld.httpServer.stop();
        }

        public static int Main(string[] _args)
        {
            ServerSettings _settings;
            try
            {
                _settings = ServerSettings.parse(_args);
            }
            catch (Exception _e)
            {
                Console.Error.WriteLine(_e.Message);
                Console.Error.WriteLine("usage: WCG.Servers [--login-port N] [--game-port N] [--chat-port N] [--http-port N] [--res DIR] [--data FILE]");
                return 2;
            }

            ServersMain _main = new ServersMain(_settings);
            _main.start();

            ManualResetEvent _stopped = new ManualResetEvent(false);
            Console.CancelKeyPress += (_sender, _e) => { _e.Cancel = true; _stopped.Set(); };
            _stopped.WaitOne();
            _main.stop();
            return 0;
        }
    }
}
