// Stand-in for the game's servers: one client's connection to the chat server (what
// WCGChatClientListener talks to) and the account it logged in as.
using PelneVia;

namespace WCG.Servers
{
    public class ChatSession : _IALProtocolDealer
    {
        public FrameConnection conn;
        public Account account;

        public ChatSession(FrameConnection _conn, Account _account)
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
