// Stand-in for the game's game server: the equitable arenas (main order 15; the account's list is
// answered by GameProgressOps). An arena (servers.json's equitableArenas: its key is the client's
// EWCGEquitableArenaType, as its equitable_arena row) is opened for its challenge cost (uniform
// item id -> count), or for one of the account's free challenges; a new run starts with no wins
// and no losses. An open run that is not over (maxWin wins or maxLose losses) joins the search of
// the arena's match type (GameMatchOps) with the account's lineup; each battle of that match counts
// a win or a loss into the player's open run. A run that is over gives its
// balance box (the box of its number of wins, balanceBoxes) once, and the arena is closed.
using System.Collections.Generic;
using System.Text.Json;
using Common;
using OBLANOR.p015_EquitableArenaOp;
using ZALSALIO.p015_EquitableArenaOp;

namespace WCG.Servers
{
    public class GameArenaOps
    {
        private class Arena
        {
            public int matchType;
            public List<ZALSALIO_UniformItem> cost;
            public int maxWin;
            public int maxLose;
            public List<List<ZALSALIO_UniformItem>> balanceBoxes = new List<List<ZALSALIO_UniformItem>>();
        }

        // EWCGErrorType
        private const int ERR_NONE = 0;
        private const int ERR_MATCH_SYS_ERR = 1;
        private const int ERR_MATCH_STARTMATCH_NO_DEFAULT_LINEUP = 62;
        private const int ERR_MATCH_STARTMATCH_INVALID_STATE = 64;
        private const int ERR_SHOP_GOODS_PRICE_NOT_ENOUGH = 702;
        // EWCGUserState
        private const int STATE_IDLE = 0;
        // OnGainItemList sources are the client's; the stand-in names none of its own
        private const int GAIN_SOURCE_NONE = 0;

        private World _m_wWorld;
        private GameMatchOps _m_moMatchOps;
        private Dictionary<int, Arena> _m_dArenas;

        public GameArenaOps(World _world, GameMatchOps _matchOps, MessageTable<ClientSession> _table)
        {
            _m_wWorld = _world;
            _m_moMatchOps = _matchOps;
            _m_dArenas = _read(_world.settings.dataFile);
            foreach (KeyValuePair<int, Arena> _arena in _m_dArenas)
            {
                BattleData.Match _match;
                if (_matchOps.data.matches.TryGetValue(_arena.Value.matchType, out _match))
                    _matchOps.settleSteps[_match] = _onSettle;
            }
            _table.on<OBLANOR_015_003_ReqPickUpEquitableArenaBalanceBox>(_onPickUpBalanceBox);
            _table.on<OBLANOR_015_004_ReqOpenNewEquitableArena>(_onOpenNewArena);
            _table.on<OBLANOR_015_005_ReqJoinEquitableArenaMatch>(_onJoinArenaMatch);
            _table.on<OBLANOR_015_010_ReqQueryEquitableArenaInfoOfType>(_onQueryArenaOfType);
        }

        private void _onOpenNewArena(ClientSession _s, OBLANOR_015_004_ReqOpenNewEquitableArena _msg)
        {
            Account _a = _s.account;
            Arena _arena;
            Common_EquitableArenaInfo _info = _infoOf(_a, _msg.getArenaType());
            int _err = ERR_NONE;
            if (!_m_dArenas.TryGetValue(_msg.getArenaType(), out _arena) || _info.getIsChallenge())
                _err = ERR_MATCH_SYS_ERR;
            else if (_info.getFreeTimes() > 0)
                _info.setFreeTimes(_info.getFreeTimes() - 1);
            else if (!_pay(_a, _arena.cost))
                _err = ERR_SHOP_GOODS_PRICE_NOT_ENOUGH;

            if (ERR_NONE == _err)
            {
                _info.setIsChallenge(true);
                _info.setVictory(0);
                _info.setFailed(0);
                _info.setHasGotBalanceBox(false);
                _notify(_a, _info);
            }
            ZALSALIO_015_004_RetOpenEquitableArena _ret = new ZALSALIO_015_004_RetOpenEquitableArena();
            _ret.setErrCode(_err);
            _ret.setArenaType(_msg.getArenaType());
            _s.send(_ret);
        }

        private void _onJoinArenaMatch(ClientSession _s, OBLANOR_015_005_ReqJoinEquitableArenaMatch _msg)
        {
            Account _a = _s.account;
            Arena _arena;
            Common_EquitableArenaInfo _info = _infoOf(_a, _msg.getArenaType());
            int _err = ERR_NONE;
            if (!_m_dArenas.TryGetValue(_msg.getArenaType(), out _arena) || !_info.getIsChallenge() || _isOver(_arena, _info))
                _err = ERR_MATCH_SYS_ERR;
            else if (STATE_IDLE != _a.actionState)
                _err = ERR_MATCH_STARTMATCH_INVALID_STATE;
            else if (null == GameMatchOps.lineupOf(_a))
                _err = ERR_MATCH_STARTMATCH_NO_DEFAULT_LINEUP;

            ZALSALIO_015_005_RetJoinEquitableArenaMatch _ret = new ZALSALIO_015_005_RetJoinEquitableArenaMatch();
            _ret.setErrCode(_err);
            _s.send(_ret);
            if (ERR_NONE == _err)
                _m_moMatchOps.search(_a, _arena.matchType);
        }

        private void _onPickUpBalanceBox(ClientSession _s, OBLANOR_015_003_ReqPickUpEquitableArenaBalanceBox _msg)
        {
            Account _a = _s.account;
            Arena _arena;
            Common_EquitableArenaInfo _info = _infoOf(_a, _msg.getArenaType());
            bool _isValid = _m_dArenas.TryGetValue(_msg.getArenaType(), out _arena) && _info.getIsChallenge()
                && _isOver(_arena, _info) && !_info.getHasGotBalanceBox();
            if (_isValid)
            {
                if (_info.getVictory() < _arena.balanceBoxes.Count)
                    _m_wWorld.grantAll(_a, _arena.balanceBoxes[_info.getVictory()], GAIN_SOURCE_NONE);
                _info.setHasGotBalanceBox(true);
                _info.setIsChallenge(false);
                _notify(_a, _info);
            }
            ZALSALIO_015_003_RetPickUpEquitableArenaBalanceBox _ret = new ZALSALIO_015_003_RetPickUpEquitableArenaBalanceBox();
            _ret.setErrCode(_isValid ? ERR_NONE : ERR_MATCH_SYS_ERR);
            _s.send(_ret);
        }

        private void _onQueryArenaOfType(ClientSession _s, OBLANOR_015_010_ReqQueryEquitableArenaInfoOfType _msg)
        {
            ZALSALIO_015_010_RetQueryEquitableArenaInfoOfType _ret = new ZALSALIO_015_010_RetQueryEquitableArenaInfoOfType();
            _ret.setEquitableArena(_infoOf(_s.account, _msg.getArenaType()));
            _s.send(_ret);
        }

        /// <summary>
        /// A battle of an arena's match ended: it counts into the player's open run of the arena
        /// whose match it searched.
        /// </summary>
        private void _onSettle(BattleRoom.Seat _seat, bool _isWin)
        {
            foreach (Common_EquitableArenaInfo _info in _seat.account.arenas)
            {
                Arena _arena;
                if (!_m_dArenas.TryGetValue(_info.getArenatype(), out _arena) || _arena.matchType != _seat.account.searchMatchType
                    || !_info.getIsChallenge() || _isOver(_arena, _info))
                    continue;
                if (_isWin)
                    _info.setVictory(_info.getVictory() + 1);
                else
                    _info.setFailed(_info.getFailed() + 1);
                _notify(_seat.account, _info);
                return;
            }
        }

        private static bool _isOver(Arena _arena, Common_EquitableArenaInfo _info)
        {
            return _info.getVictory() >= _arena.maxWin || _info.getFailed() >= _arena.maxLose;
        }

        /// <summary>
        /// The account's arena of that type; one it never opened is added, closed, with no free
        /// challenge (-1: none to wait for).
        /// </summary>
        private static Common_EquitableArenaInfo _infoOf(Account _a, int _arenaType)
        {
            Common_EquitableArenaInfo _info = _a.arenas.Find(_i => _i.getArenatype() == _arenaType);
            if (null != _info)
                return _info;
            _info = new Common_EquitableArenaInfo();
            _info.setArenatype(_arenaType);
            _info.setRemainSec(-1);
            _a.arenas.Add(_info);
            return _info;
        }

        private static void _notify(Account _a, Common_EquitableArenaInfo _info)
        {
            ZALSALIO_015_050_OnUpdateEquitableArenaInfo _update = new ZALSALIO_015_050_OnUpdateEquitableArenaInfo();
            _update.setEquitableArenaInfo(_info);
            _a.send(_update);
        }

        /// <summary>
        /// Takes a price of currencies when the account holds all of it; false (nothing taken)
        /// otherwise.
        /// </summary>
        private bool _pay(Account _a, List<ZALSALIO_UniformItem> _price)
        {
            foreach (ZALSALIO_UniformItem _item in _price)
            {
                ServerData.Uniform _uniform;
                if (!_m_wWorld.data.uniforms.TryGetValue(_item.getUniformId(), out _uniform) || World.ITEM_CURRENCY != _uniform.type
                    || _a.getCurrency((int)_uniform.subId) < _item.getCount())
                    return false;
            }
            foreach (ZALSALIO_UniformItem _item in _price)
                _m_wWorld.pay(_a, (int)_m_wWorld.data.uniforms[_item.getUniformId()].subId, _item.getCount());
            return true;
        }

        /// <summary>
        /// Reads the arenas of the servers' data file.
        /// </summary>
        private static Dictionary<int, Arena> _read(string _path)
        {
            Dictionary<int, Arena> _arenas = new Dictionary<int, Arena>();
            ServerData._readEntries(_path, "equitableArenas", _p =>
            {
                Arena _arena = new Arena();
                _arena.matchType = ServerData._optInt(_p.Value, "matchType", 0);
                _arena.cost = ServerData._readUniformItems(_p.Value.GetProperty("cost"));
                _arena.maxWin = ServerData._optInt(_p.Value, "maxWin", 0);
                _arena.maxLose = ServerData._optInt(_p.Value, "maxLose", 0);
                JsonElement _boxes;
                if (_p.Value.TryGetProperty("balanceBoxes", out _boxes))
                    foreach (JsonElement _box in _boxes.EnumerateArray())
                        _arena.balanceBoxes.Add(ServerData._readUniformItems(_box));
                _arenas[int.Parse(_p.Name)] = _arena;
            });
            return _arenas;
        }
    }
}
