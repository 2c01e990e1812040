// Stand-in for the game's servers: the dealer of one request type T on the server side, built on
// the game's own PelneVia sub order dealer: the body is read into a new T and handed, with the
// session it came from, to the handler the server registered for it.
using System;
using PelneVia;

namespace WCG.Servers
{
    public class MessageDealer<TSession, T> : _AALBasicProtocolSubOrderDealer<T>
        where TSession : _IALProtocolDealer
        where T : _IALProtocolStructure, new()
    {
        private Action<TSession, T> _m_dHandler;

        public MessageDealer(Action<TSession, T> _handler)
            : base()
        {
            _m_dHandler = _handler;
        }

        protected override void _dealProtocol(_IALProtocolDealer _dealer, T _msg)
        {
            _m_dHandler((TSession)_dealer, _msg);
        }
    }
}
