// Stand-in for the game's game server: the summon stones (main order 18). Each account has its
// slots (servers.json's summonSlotNum); a stone in a slot waits to unlock, unlocks (one slot at a
// time, for its summonTable unlockSec) or is paused with the time it has left, and then waits to be
// opened. Opening a stone (or one at once for gems, a price per minute left) gives its contents and
// its draws from its pool, and the client shows them as a box. Speed items taken from the bag
// shorten the time left.
using System;
using System.Collections.Generic;
using Common;
using OBLANOR.p018_SummonOp;
using ZALSALIO.p003_NormalOp;
using ZALSALIO.p018_SummonOp;

namespace WCG.Servers
{
    public class GameSummonOps
    {
        // EWCGErrorType
        private const int ERR_NONE = 0;
        private const int ERR_SUMMON_STATE = 2800;
        private const int ERR_SUMMON_INFO_NOT_EXIST = 2801;
        private const int ERR_SUMMON_CONFIG_NOT_EXIST = 2804;
        private const int ERR_SUMMON_OPEN_REQUIRED_TIME_ERROR = 2805;
        private const int ERR_SUMMON_OPEN_COST_DIAMOND_NOT_ENOUGH = 2806;
        private const int ERR_SUMMON_OPEN_COST_DIAMOND_ERROR = 2808;
        // EWCGCurrency
        private const int CURRENCY_GEM = 1;
        private const int GAIN_SOURCE_NONE = 0;

        private World _m_wWorld;
        private GameItemOps _m_ioItemOps;

        public GameSummonOps(World _world, MessageTable<ClientSession> _table, GameItemOps _itemOps)
        {
            _m_wWorld = _world;
            _m_ioItemOps = _itemOps;
            _table.on<OBLANOR_018_001_ReqSummonList>(_onSummonList);
            _table.on<OBLANOR_018_002_ReqUnlockSummon>(_onUnlockSummon);
            _table.on<OBLANOR_018_003_ReqAkeyOpenSummon>(_onAkeyOpenSummon);
            _table.on<OBLANOR_018_004_ReqOpenSummon>(_onOpenSummon);
            _table.on<OBLANOR_018_006_ReqSpeedUpSummon>(_onSpeedUpSummon);
            _table.on<OBLANOR_018_007_ReqChgUnlockSummon>(_onChgUnlockSummon);
            _table.on<OBLANOR_018_008_ReqRefreshSummon>(_onRefreshSummon);
        }

        /// <summary>
        /// Puts the stone in the slot, waiting to unlock for its whole time; 0 (or a stone the
        /// summon table does not know) leaves the slot empty.
        /// </summary>
        public static void putStone(ServerData _data, ZALSALIO_SummonInfo _slot, long _summonId)
        {
            ServerData.SummonRow _row;
            if (!_data.summonTable.TryGetValue(_summonId, out _row))
            {
                _summonId = 0;
                _row = new ServerData.SummonRow();
            }
            _slot.setSummonId(_summonId);
            _slot.setBeginUnlockTimeS(-1);
            _slot.setPauseLeftSec(_row.unlockSec);
        }

        /// <summary>
        /// Gives what opening the stone gives (its contents and its draws) and shows it to the
        /// client as a box; false for a stone the summon table does not know.
        /// </summary>
        public bool openBox(Account _a, long _summonId)
        {
            ServerData.SummonRow _row;
            if (!_m_wWorld.data.summonTable.TryGetValue(_summonId, out _row))
                return false;
            ZALSALIO_003_053_OnGainBoxItemList _gain = new ZALSALIO_003_053_OnGainBoxItemList();
            _gain.setBoxId(_summonId);
            _gain.setGetItemSource(GAIN_SOURCE_NONE);
            foreach (ZALSALIO_UniformItem _item in _row.contents)
                _m_wWorld.grant(_a, _item.getUniformId(), _item.getCount(), _gain.getItemList());
            for (int i = 0; i < _row.draws && _row.pool.Count > 0; i++)
            {
                ZALSALIO_UniformItem _item = _row.pool[_m_wWorld.random(_row.pool.Count)];
                _m_wWorld.grant(_a, _item.getUniformId(), _item.getCount(), _gain.getItemList());
            }
            _a.send(_gain);
            return true;
        }

        #region slot state
        private ZALSALIO_SummonInfo _findSlot(Account _a, int _pos)
        {
            return _a.summons.Find(_s => _s.getPos() == _pos);
        }

        private bool _isEmpty(ZALSALIO_SummonInfo _slot)
        {
            return null == _slot || !_m_wWorld.data.summonTable.ContainsKey(_slot.getSummonId());
        }

        /// <summary>
        /// Seconds the stone still has to unlock: while it does, from when it began; otherwise what
        /// it has left.
        /// </summary>
        private long _remainSec(ZALSALIO_SummonInfo _slot)
        {
            if (_slot.getBeginUnlockTimeS() < 0)
                return _slot.getPauseLeftSec();
            return Math.Max(0L, (long)_slot.getBeginUnlockTimeS() + _slot.getPauseLeftSec() - World.nowSec());
        }

        private bool _isUnlocking(ZALSALIO_SummonInfo _slot)
        {
            return !_isEmpty(_slot) && _slot.getBeginUnlockTimeS() >= 0 && _remainSec(_slot) > 0;
        }

        private bool _isWaitOpen(ZALSALIO_SummonInfo _slot)
        {
            return !_isEmpty(_slot) && _remainSec(_slot) <= 0;
        }

        private int _unlockingPos(Account _a)
        {
            ZALSALIO_SummonInfo _slot = _a.summons.Find(_isUnlocking);
            return null == _slot ? -1 : _slot.getPos();
        }

        private void _sendSlot(Account _a, ZALSALIO_SummonInfo _slot)
        {
            ZALSALIO_018_005_RetSummonInfo _info = new ZALSALIO_018_005_RetSummonInfo();
            _info.setSummonInfo(_slot);
            _a.send(_info);
        }

        /// <summary>
        /// Starts the slot's unlocking; the slot unlocking now (which must be _pausePos, or none
        /// for -1) is paused with the time it has left.
        /// </summary>
        private int _startUnlock(Account _a, int _unlockPos, int _pausePos)
        {
            ZALSALIO_SummonInfo _slot = _findSlot(_a, _unlockPos);
            if (_isEmpty(_slot))
                return ERR_SUMMON_INFO_NOT_EXIST;
            if (_slot.getBeginUnlockTimeS() >= 0 || _slot.getPauseLeftSec() <= 0 || _unlockingPos(_a) != _pausePos)
                return ERR_SUMMON_STATE;
            if (_pausePos >= 0)
            {
                ZALSALIO_SummonInfo _paused = _findSlot(_a, _pausePos);
                _paused.setPauseLeftSec((int)_remainSec(_paused));
                _paused.setBeginUnlockTimeS(-1);
                _sendSlot(_a, _paused);
            }
            _slot.setBeginUnlockTimeS(World.nowSec());
            _sendSlot(_a, _slot);
            return ERR_NONE;
        }

        /// <summary>
        /// Empties the slot and gives the stone's box.
        /// </summary>
        private int _open(Account _a, ZALSALIO_SummonInfo _slot)
        {
            long _summonId = _slot.getSummonId();
            if (!_m_wWorld.data.summonTable.ContainsKey(_summonId))
                return ERR_SUMMON_CONFIG_NOT_EXIST;
            putStone(_m_wWorld.data, _slot, 0);
            _sendSlot(_a, _slot);
            openBox(_a, _summonId);
            return ERR_NONE;
        }
        #endregion

        private void _onSummonList(ClientSession _s, OBLANOR_018_001_ReqSummonList _msg)
        {
            ZALSALIO_018_001_RetSummonList _ret = new ZALSALIO_018_001_RetSummonList();
            _ret.setSummonInfoList(new List<ZALSALIO_SummonInfo>(_s.account.summons));
            _s.send(_ret);
        }

        private void _onUnlockSummon(ClientSession _s, OBLANOR_018_002_ReqUnlockSummon _msg)
        {
            ZALSALIO_018_002_RetUnlockSummon _ret = new ZALSALIO_018_002_RetUnlockSummon();
            _ret.setErrCode(_startUnlock(_s.account, _msg.getPos(), -1));
            _s.send(_ret);
        }

        private void _onChgUnlockSummon(ClientSession _s, OBLANOR_018_007_ReqChgUnlockSummon _msg)
        {
            ZALSALIO_018_007_RetChgUnlockSummon _ret = new ZALSALIO_018_007_RetChgUnlockSummon();
            _ret.setErrCode(_startUnlock(_s.account, _msg.getUnlockPos(), _msg.getPausePos()));
            _s.send(_ret);
        }

        private void _onOpenSummon(ClientSession _s, OBLANOR_018_004_ReqOpenSummon _msg)
        {
            ZALSALIO_SummonInfo _slot = _findSlot(_s.account, _msg.getPos());
            ZALSALIO_018_004_RetOpenSummon _ret = new ZALSALIO_018_004_RetOpenSummon();
            if (_isEmpty(_slot))
                _ret.setErrCode(ERR_SUMMON_INFO_NOT_EXIST);
            else if (!_isWaitOpen(_slot))
                _ret.setErrCode(ERR_SUMMON_OPEN_REQUIRED_TIME_ERROR);
            else
                _ret.setErrCode(_open(_s.account, _slot));
            _s.send(_ret);
        }

        /// <summary>
        /// Opens the stone at once for the gems its time left costs (whole minutes, rounded up,
        /// times the minute price, rounded up); the client's cost must be that one.
        /// </summary>
        private void _onAkeyOpenSummon(ClientSession _s, OBLANOR_018_003_ReqAkeyOpenSummon _msg)
        {
            ZALSALIO_SummonInfo _slot = _findSlot(_s.account, _msg.getPos());
            ZALSALIO_018_003_RetAkeyOpenSummon _ret = new ZALSALIO_018_003_RetAkeyOpenSummon();
            if (_isEmpty(_slot))
            {
                _ret.setErrCode(ERR_SUMMON_INFO_NOT_EXIST);
            }
            else
            {
                long _cost = (long)Math.Ceiling(Math.Ceiling(_remainSec(_slot) / 60.0) * _m_wWorld.data.summonMinutePrice);
                if (_cost != _msg.getCostDiamondCount())
                    _ret.setErrCode(ERR_SUMMON_OPEN_COST_DIAMOND_ERROR);
                else if (!_m_wWorld.pay(_s.account, CURRENCY_GEM, _cost))
                    _ret.setErrCode(ERR_SUMMON_OPEN_COST_DIAMOND_NOT_ENOUGH);
                else
                    _ret.setErrCode(_open(_s.account, _slot));
            }
            _s.send(_ret);
        }

        /// <summary>
        /// Takes the speed items from the bag; each takes its seconds off the time left.
        /// </summary>
        private void _onSpeedUpSummon(ClientSession _s, OBLANOR_018_006_ReqSpeedUpSummon _msg)
        {
            ZALSALIO_SummonInfo _slot = _findSlot(_s.account, _msg.getPos());
            ZALSALIO_018_006_RetSpeedUpSummon _ret = new ZALSALIO_018_006_RetSpeedUpSummon();
            _ret.setSpeedUpItemId(_msg.getSpeedUpItemId());
            long _sec;
            if (_isEmpty(_slot))
            {
                _ret.setErrCode(ERR_SUMMON_INFO_NOT_EXIST);
            }
            else if (_isWaitOpen(_slot) || !_m_wWorld.data.summonSpeedItems.TryGetValue(_msg.getSpeedUpItemId(), out _sec)
                || !_m_ioItemOps.takeItem(_s.account, _msg.getSpeedUpItemId(), _msg.getSpeedUpItemCount()))
            {
                _ret.setErrCode(ERR_SUMMON_STATE);
            }
            else
            {
                _sec *= _msg.getSpeedUpItemCount();
                if (_slot.getBeginUnlockTimeS() >= 0)
                    _slot.setBeginUnlockTimeS((int)(_slot.getBeginUnlockTimeS() - _sec));
                else
                    _slot.setPauseLeftSec((int)Math.Max(0L, _slot.getPauseLeftSec() - _sec));
                _sendSlot(_s.account, _slot);
                _ret.setErrCode(ERR_NONE);
            }
            _s.send(_ret);
        }

        private void _onRefreshSummon(ClientSession _s, OBLANOR_018_008_ReqRefreshSummon _msg)
        {
            foreach (ZALSALIO_SummonInfo _slot in _s.account.summons)
                _sendSlot(_s.account, _slot);
        }
    }
}
