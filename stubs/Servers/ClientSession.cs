// Stand-in for the game's servers: one client's connection to the game server (what
// WCGGSClientListener talks to) or the chat server (WCGChatClientListener) and the account it
// logged in as.
using PelneVia;

namespace WCG.Servers
{
    public class ClientSession : _IALProtocolDealer
    {
        public FrameConnection conn;
        public Account account;
        /// <summary>
        /// The session goes on from an earlier one (a game server login with the relogin key).
        /// </summary>
        public bool isRelogin;

        public ClientSession(FrameConnection _conn, Account _account)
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
