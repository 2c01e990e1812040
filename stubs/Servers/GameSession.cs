// Stand-in for the game's servers: one client's connection to the game server (what
// WCGGSClientListener talks to) and the account it logged in as.
using PelneVia;

namespace WCG.Servers
{
    public class GameSession : _IALProtocolDealer
    {
        public FrameConnection conn;
        public Account account;

        public GameSession(FrameConnection _conn, Account _account)
        {
            conn = _conn;
            account = _account;
        }

        public void send(_IALProtocolStructure _msg)
        {
            conn.send(_msg);
        }
    }
}
