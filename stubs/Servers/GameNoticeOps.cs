// Stand-in for the game's game server: the system notices (ZALSALIO_001_010_RetSystemNotice, the
// marquee and tips). Every systemNoticeSec seconds each notice of servers.json's systemNotices
// goes to every player logged in.
using System.Threading;

namespace WCG.Servers
{
    public class GameNoticeOps
    {
        private const int CLOCK_MS = 1000;

        private World _m_wWorld;
        private Timer _m_tClock;
        private int _m_iLastSentSec;

        public GameNoticeOps(World _world)
        {
            _m_wWorld = _world;
            _m_iLastSentSec = World.nowSec();
            _m_tClock = new Timer(_onClock, null, CLOCK_MS, CLOCK_MS);
        }

        private void _onClock(object _state)
        {
            lock (_m_wWorld.lockObj)
            {
                if (World.nowSec() - _m_iLastSentSec < _m_wWorld.data.systemNoticeSec)
                    return;
                _m_iLastSentSec = World.nowSec();
                foreach (Account _a in _m_wWorld.accounts.Values)
                {
                    if (!_a.isOnline)
                        continue;
                    foreach (ZALSALIO.p001_BasicOp.ZALSALIO_001_010_RetSystemNotice _notice in _m_wWorld.data.systemNotices)
                        _a.send(_notice);
                }
            }
        }
    }
}
