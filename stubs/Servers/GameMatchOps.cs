// Stand-in for the game's game server: matchmaking (main order 2) as far as the stand-in goes:
// starting a normal match search (the account needs a saved lineup and to be idle), cancelling
// it, and the account's state. Pairing searchers into a room and the battle server behind it are
// not stood in for: a search waits until it is cancelled.
using OBLANOR.p002_MatchOp;
using ZALSALIO.p002_MatchOp;

namespace WCG.Servers
{
    public class GameMatchOps
    {
        // EWCGErrorType
        private const int ERR_NONE = 0;
        private const int ERR_MATCH_STARTMATCH_NO_DEFAULT_LINEUP = 62;
        private const int ERR_MATCH_STARTMATCH_INVALID_STATE = 64;
        private const int ERR_MATCH_CANCEL_FAILED_NOT_IN_MATCH = 70;
        // EWCGUserState
        private const int STATE_IDLE = 0;
        private const int STATE_SEARCHING = 2;

        private World _m_wWorld;

        public GameMatchOps(World _world, MessageTable<ClientSession> _table)
        {
            _m_wWorld = _world;
            _table.on<OBLANOR_002_001_ReqStartNormalMatch>(_onStartNormalMatch);
            _table.on<OBLANOR_002_003_ReqCancelNormalMatch>(_onCancelNormalMatch);
            _table.on<OBLANOR_002_004_ReqBattleState>(_onBattleState);
            _table.on<OBLANOR_002_080_ReqSearchStateInfo>(_onSearchStateInfo);
        }

        private void _onStartNormalMatch(ClientSession _s, OBLANOR_002_001_ReqStartNormalMatch _msg)
        {
            Account _a = _s.account;
            int _err = ERR_NONE;
            if (STATE_IDLE != _a.actionState)
                _err = ERR_MATCH_STARTMATCH_INVALID_STATE;
            else if (_a.lineups.Count == 0)
                _err = ERR_MATCH_STARTMATCH_NO_DEFAULT_LINEUP;

            ZALSALIO_002_001_ReqStartNormalMatchResult _ret = new ZALSALIO_002_001_ReqStartNormalMatchResult();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE != _err)
                return;
            _a.searchMatchType = _msg.getMatchType();
            _setState(_s, STATE_SEARCHING);
        }

        private void _onCancelNormalMatch(ClientSession _s, OBLANOR_002_003_ReqCancelNormalMatch _msg)
        {
            int _err = STATE_SEARCHING == _s.account.actionState ? ERR_NONE : ERR_MATCH_CANCEL_FAILED_NOT_IN_MATCH;
            ZALSALIO_002_003_ReqCancelNormalMatchResult _ret = new ZALSALIO_002_003_ReqCancelNormalMatchResult();
            _ret.setErrorCode(_err);
            _s.send(_ret);
            if (ERR_NONE == _err)
                _setState(_s, STATE_IDLE);
        }

        private void _onBattleState(ClientSession _s, OBLANOR_002_004_ReqBattleState _msg)
        {
            ZALSALIO_002_004_RetActionState _ret = new ZALSALIO_002_004_RetActionState();
            _ret.setActionState(_s.account.actionState);
            _ret.setStateTime(_s.account.actionStateTime);
            _s.send(_ret);
        }

        private void _onSearchStateInfo(ClientSession _s, OBLANOR_002_080_ReqSearchStateInfo _msg)
        {
            ZALSALIO_002_080_RetSearchStateInfo _ret = new ZALSALIO_002_080_RetSearchStateInfo();
            bool _isSearching = STATE_SEARCHING == _s.account.actionState;
            _ret.setErrorCode(_isSearching ? ERR_NONE : ERR_MATCH_CANCEL_FAILED_NOT_IN_MATCH);
            _ret.setSearchType(_isSearching ? _s.account.searchMatchType : 0);
            _s.send(_ret);
        }

        private void _setState(ClientSession _s, int _state)
        {
            _s.account.actionState = _state;
            _s.account.actionStateTime = World.nowMs();
            ZALSALIO_002_004_RetActionState _notify = new ZALSALIO_002_004_RetActionState();
            _notify.setActionState(_state);
            _notify.setStateTime(_s.account.actionStateTime);
            _s.send(_notify);
        }
    }
}
