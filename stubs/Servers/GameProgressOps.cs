// Stand-in for the game's game server: the player's progress (main orders 12, 15, 16, 17, 20, 24):
// tasks and achievements, the equitable arena, the casual match records, the growth
// road and the PVE levels.
// A new account has the daily tasks of servers.json's newAccount tasks, at the counts given
// there (play counts them, see GameTaskOps); a task done (its count reaching its
// taskTable targetNum) gives its rewards once and is removed; the task list and a refresh of the
// tasks deal a new day's tasks (GameTaskOps) and tell the time to the next day's. A new account's
// achievements are
// at the counts of newAccount achieves; an achievement's step whose count is reached (its
// achieveTable targetNum) gives its rewards once, and the achievement goes on to its next step
// (after the last, it stays on it, done). The activities are GameActivityOps'; the arenas listed are those
// the account opened (see GameArenaOps); every
// account is on the growth road's stage growthRefId, whose reward (growthRewards) it takes once;
// PVE levels (servers.json's pveLevels) are
// entered once the level before is passed, committed (best stars kept, the first pass given the
// level's rewards, the battle's result sent as the settlement's) and left, and a chapter's star
// rewards (pveChapters) taken once its levels' stars reach them (the account keeps a bit per
// reward taken).
using System.Collections.Generic;
using Common;
using OBLANOR.p012_TaskOp;
using OBLANOR.p015_EquitableArenaOp;
using OBLANOR.p016_ActivityOp;
using OBLANOR.p017_CasualOp;
using OBLANOR.p020_GrowthOp;
using OBLANOR.p024_PveOp;
using ZALSALIO.p012_TaskOp;
using ZALSALIO.p015_EquitableArenaOp;
using ZALSALIO.p016_ActivityOp;
using ZALSALIO.p010_BattleOp;
using ZALSALIO.p020_GrowthOp;
using ZALSALIO.p024_PveOp;

namespace WCG.Servers
{
    public class GameProgressOps
    {
        private const int ERR_NONE = 0;
        private const int ERR_UNKNOWN = 4;
        private const int ERR_PVELEVEL_ID_NOTEXIST = 1200;
        private const int ERR_PVELEVEL_PRELEVEL_NOPASS = 1201;
        private const int ERR_PVELEVEL_NO_NOWLEVEL = 1202;
        private const int ERR_TASK_GAINPRIZE_TASK_NOTEXIST = 1600;
        private const int ERR_TASK_GAINPRIZE_INVALID_PHASE = 1601;
        private const int ERR_TASK_GAINPRIZE_NOTENOUGH_COMPLETECOUNT = 1603;
        // OnGainItemList sources are the client's; the stand-in names none of its own
        private const int GAIN_SOURCE_NONE = 0;
        // EWCGUserState
        private const int STATE_IDLE = 0;
        private const int STATE_PVE = 7;
        // EWCGRoomType
        private const int ROOM_PVPLEVEL = 2;

        private World _m_wWorld;

        public GameProgressOps(World _world, MessageTable<ClientSession> _table)
        {
            _m_wWorld = _world;
            _table.on<OBLANOR_012_001_ReqTaskList>(_onTaskList);
            _table.on<OBLANOR_012_002_ReqPickUpTaskPrize>(_onPickUpTaskPrize);
            _table.on<OBLANOR_012_003_ReqTaskActiveBoxInfo>(_onTaskActiveBoxInfo);
            _table.on<OBLANOR_012_007_ReqRefreshTask>(_onRefreshTask);
            _table.on<OBLANOR_015_001_ReqQueryEquitableArenaInfo>(_onQueryEquitableArenaInfo);
            _table.on<OBLANOR_016_011_ReqAchieveData>(_onAchieveData);
            _table.on<OBLANOR_016_013_ReqAchieveDone>(_onAchieveDone);
            _table.on<OBLANOR_017_007_ReqCasualStatList>(_onCasualStatList);
            _table.on<OBLANOR_020_001_ReqGrowthInfo>(_onGrowthInfo);
            _table.on<OBLANOR_020_002_ReqTakeReward>(_onTakeGrowthReward);
            _table.on<OBLANOR_024_001_ReqLevelList>(_onLevelList);
            _table.on<OBLANOR_024_002_ReqChapterRewardTakenList>(_onChapterRewardTakenList);
            _table.on<OBLANOR_024_003_ReqCommitLevel>(_onCommitLevel);
            _table.on<OBLANOR_024_004_ReqTakeChapterReward>(_onTakeChapterReward);
            _table.on<OBLANOR_024_005_ReqEnterPVELevel>(_onEnterPVELevel);
            _table.on<OBLANOR_024_006_ReqLeavePVELevel>(_onLeavePVELevel);
        }

        private void _onTaskList(ClientSession _s, OBLANOR_012_001_ReqTaskList _msg)
        {
            GameTaskOps.renewDailyTasks(_m_wWorld, _s.account, false);
            ZALSALIO_012_001_RetTaskList _ret = new ZALSALIO_012_001_RetTaskList();
            _ret.setReaminSec(GamePlayerOps.secondsToNextDay());
            _ret.getTaskInfos().AddRange(_s.account.tasks);
            _s.send(_ret);
        }

        /// <summary>
        /// The daily tasks and the achievements of a new account (an achievement on its first
        /// step).
        /// </summary>
        public static void seedProgress(World _world, Account _a)
        {
            _a.taskDay = GamePlayerOps.today();
            foreach (KeyValuePair<long, long> _task in _world.data.tasks)
            {
                ZALSALIO_TaskInfo _info = new ZALSALIO_TaskInfo();
                _info.setInstanceId(_world.nextSerial());
                _info.setTaskRefId(_task.Key);
                _info.setCurCounter(_task.Value);
                _a.tasks.Add(_info);
            }
            foreach (KeyValuePair<long, long> _achieve in _world.data.achieves)
            {
                SortedDictionary<int, ServerData.TaskRow> _steps;
                if (!_world.data.achieveTable.TryGetValue(_achieve.Key, out _steps) || 0 == _steps.Count)
                    continue;
                Common_AchieveInfo _info = new Common_AchieveInfo();
                _info.setAchieveId(_achieve.Key);
                foreach (int _step in _steps.Keys)
                {
                    _info.setCurStep(_step);
                    break;
                }
                _info.setCurCounter(_achieve.Value);
                _a.achieves.Add(_info);
            }
        }

        private void _onPickUpTaskPrize(ClientSession _s, OBLANOR_012_002_ReqPickUpTaskPrize _msg)
        {
            Account _a = _s.account;
            ZALSALIO_TaskInfo _task = _a.tasks.Find(_t => _t.getInstanceId() == _msg.getInstanceId());
            ServerData.TaskRow _row = null;
            int _err = ERR_NONE;
            if (null == _task)
                _err = ERR_TASK_GAINPRIZE_TASK_NOTEXIST;
            else if (!_m_wWorld.data.taskTable.TryGetValue(_task.getTaskRefId(), out _row))
                _err = ERR_TASK_GAINPRIZE_INVALID_PHASE;
            else if (_task.getCurCounter() < _row.targetNum)
                _err = ERR_TASK_GAINPRIZE_NOTENOUGH_COMPLETECOUNT;

            if (ERR_NONE == _err)
            {
                _a.tasks.Remove(_task);
                _m_wWorld.grantAll(_a, _row.rewards, GAIN_SOURCE_NONE);
                ZALSALIO_012_014_OnTaskRemoved _removed = new ZALSALIO_012_014_OnTaskRemoved();
                _removed.setInstanceId(_task.getInstanceId());
                _s.send(_removed);
            }
            ZALSALIO_012_002_RetPickUpTaskPrize _ret = new ZALSALIO_012_002_RetPickUpTaskPrize();
            _ret.setErrCode(_err);
            _ret.setTaskInstanceId(_msg.getInstanceId());
            _s.send(_ret);
        }

        private void _onTaskActiveBoxInfo(ClientSession _s, OBLANOR_012_003_ReqTaskActiveBoxInfo _msg)
        {
            ZALSALIO_012_003_RetTaskActiveBoxInfo _ret = new ZALSALIO_012_003_RetTaskActiveBoxInfo();
            // the week ends on Monday 00:00 UTC (1970-01-01 was a Thursday)
            long _now = World.nowSec();
            long _week = 7L * 86400;
            _ret.setReaminWeekSec(_week - (_now + 3L * 86400) % _week);
            _ret.setFetchedNum(_s.account.taskActiveBoxFetched);
            _s.send(_ret);
        }

        private void _onRefreshTask(ClientSession _s, OBLANOR_012_007_ReqRefreshTask _msg)
        {
            GameTaskOps.renewDailyTasks(_m_wWorld, _s.account, true);
            ZALSALIO_012_007_RetRefreshTask _ret = new ZALSALIO_012_007_RetRefreshTask();
            _ret.setErrCode(ERR_NONE);
            _ret.setReaminSec(GamePlayerOps.secondsToNextDay());
            _s.send(_ret);
        }

        private void _onQueryEquitableArenaInfo(ClientSession _s, OBLANOR_015_001_ReqQueryEquitableArenaInfo _msg)
        {
            ZALSALIO_015_001_RetQueryEquitableArenaInfo _ret = new ZALSALIO_015_001_RetQueryEquitableArenaInfo();
            _ret.setEquitableArenaList(new List<Common_EquitableArenaInfo>(_s.account.arenas));
            _s.send(_ret);
        }

        private void _onAchieveData(ClientSession _s, OBLANOR_016_011_ReqAchieveData _msg)
        {
            ZALSALIO_016_011_RetAchieveData _ret = new ZALSALIO_016_011_RetAchieveData();
            _ret.setAchieveInfoList(new List<Common_AchieveInfo>(_s.account.achieves));
            _s.send(_ret);
        }

        /// <summary>
        /// The reward of the achievement's current step, once its count reaches the step's; the
        /// achievement goes on to its next step, or stays on its last one, done.
        /// </summary>
        private void _onAchieveDone(ClientSession _s, OBLANOR_016_013_ReqAchieveDone _msg)
        {
            Common_AchieveInfo _info = _s.account.achieves.Find(_a => _a.getAchieveId() == _msg.getAchieveId());
            SortedDictionary<int, ServerData.TaskRow> _steps;
            ServerData.TaskRow _row = null;
            ZALSALIO_016_013_RetAchieveDone _ret = new ZALSALIO_016_013_RetAchieveDone();
            if (null == _info || _info.getCurServerDoneState() || _info.getCurStep() != _msg.getStep()
                || !_m_wWorld.data.achieveTable.TryGetValue(_info.getAchieveId(), out _steps)
                || !_steps.TryGetValue(_info.getCurStep(), out _row) || _info.getCurCounter() < _row.targetNum)
            {
                _ret.setErrCode(ERR_UNKNOWN);
            }
            else
            {
                _m_wWorld.grantAll(_s.account, _row.rewards, GAIN_SOURCE_NONE);
                _info.setCurServerDoneState(true);
                foreach (int _next in _steps.Keys)
                {
                    if (_next > _info.getCurStep())
                    {
                        _info.setCurStep(_next);
                        _info.setCurServerDoneState(false);
                        break;
                    }
                }
                ZALSALIO_016_041_OnAchieveDoneInfo _done = new ZALSALIO_016_041_OnAchieveDoneInfo();
                _done.setNewAchieveInfo(_info);
                _s.send(_done);
                _ret.setErrCode(ERR_NONE);
            }
            _s.send(_ret);
        }

        /// <summary>
        /// The account's records of the casual matches it played (GameCasualOps counts them).
        /// </summary>
        private void _onCasualStatList(ClientSession _s, OBLANOR_017_007_ReqCasualStatList _msg)
        {
            ZALSALIO_017_007_RetCasualStatList _ret = new ZALSALIO_017_007_RetCasualStatList();
            _ret.setStatList(new List<ZALSALIO_CasualStatInfo>(_s.account.casualStats.Values));
            _s.send(_ret);
        }

        private void _onGrowthInfo(ClientSession _s, OBLANOR_020_001_ReqGrowthInfo _msg)
        {
            ZALSALIO_020_001_RetGrowthInfo _ret = new ZALSALIO_020_001_RetGrowthInfo();
            _ret.setGrowThRefId(_m_wWorld.data.growthRefId);
            _ret.setHasTookReward(_s.account.growthRewardsTaken.Contains(_m_wWorld.data.growthRefId));
            _ret.setSubTasks(new List<ZALSALIO_GrowthTaskInfo>());
            _s.send(_ret);
        }

        /// <summary>
        /// The reward of the account's growth stage, once; a stage with no reward row is refused.
        /// </summary>
        private void _onTakeGrowthReward(ClientSession _s, OBLANOR_020_002_ReqTakeReward _msg)
        {
            long _stage = _m_wWorld.data.growthRefId;
            List<ZALSALIO_UniformItem> _rewards;
            ZALSALIO_020_002_RetTakeReward _ret = new ZALSALIO_020_002_RetTakeReward();
            if (_s.account.growthRewardsTaken.Contains(_stage) || !_m_wWorld.data.growthRewards.TryGetValue(_stage, out _rewards))
            {
                _ret.setErrorCode(ERR_UNKNOWN);
            }
            else
            {
                _s.account.growthRewardsTaken.Add(_stage);
                _m_wWorld.grantAll(_s.account, _rewards, GAIN_SOURCE_NONE);
                _ret.setErrorCode(ERR_NONE);
            }
            _s.send(_ret);
        }

        #region PVE
        private void _onLevelList(ClientSession _s, OBLANOR_024_001_ReqLevelList _msg)
        {
            ZALSALIO_024_001_RetLevelList _ret = new ZALSALIO_024_001_RetLevelList();
            foreach (KeyValuePair<long, int> _level in _s.account.pveLevelStars)
                _ret.getLevelList().Add(_makeLevelInfo(_level.Key, _level.Value));
            _s.send(_ret);
        }

        private void _onChapterRewardTakenList(ClientSession _s, OBLANOR_024_002_ReqChapterRewardTakenList _msg)
        {
            ZALSALIO_024_002_RetChapterRewardTakenList _ret = new ZALSALIO_024_002_RetChapterRewardTakenList();
            foreach (KeyValuePair<long, int> _chapter in _s.account.pveChapterRewards)
                _ret.getChapterList().Add(_makeChapterInfo(_chapter.Key, _chapter.Value));
            _s.send(_ret);
        }

        private void _onEnterPVELevel(ClientSession _s, OBLANOR_024_005_ReqEnterPVELevel _msg)
        {
            ZALSALIO_024_005_RetEnterPVELevel _ret = new ZALSALIO_024_005_RetEnterPVELevel();
            _ret.setLevelId(_msg.getLevelId());
            ServerData.PveLevelRow _row;
            if (!_m_wWorld.data.pveLevels.TryGetValue(_msg.getLevelId(), out _row))
                _ret.setErr(ERR_PVELEVEL_ID_NOTEXIST);
            else if (0 != _row.preLevel && !_s.account.pveLevelStars.ContainsKey(_row.preLevel))
                _ret.setErr(ERR_PVELEVEL_PRELEVEL_NOPASS);
            else
            {
                _s.account.curPveLevel = _msg.getLevelId();
                _setState(_s.account, STATE_PVE);
                _ret.setErr(ERR_NONE);
            }
            _s.send(_ret);
        }

        /// <summary>
        /// The result of the level being played: a pass keeps the best stars, and the first pass
        /// gives the level's rewards; the battle's result (what it gave) goes to the settlement.
        /// </summary>
        private void _onCommitLevel(ClientSession _s, OBLANOR_024_003_ReqCommitLevel _msg)
        {
            Account _a = _s.account;
            ZALSALIO_024_003_RetCommitLevel _ret = new ZALSALIO_024_003_RetCommitLevel();
            if (_a.curPveLevel != _msg.getLevelId())
            {
                _ret.setErr(ERR_PVELEVEL_NO_NOWLEVEL);
                _s.send(_ret);
                return;
            }
            ZALSALIO_010_036_OnBattleResult _result = new ZALSALIO_010_036_OnBattleResult();
            _result.setRoomType(ROOM_PVPLEVEL);
            _result.setGrades(_a.getParam(World.PARAM_GRADES));
            _result.setStarhoner((int)_a.getParam(World.PARAM_STARHONER));
            _result.setLegendscore(_a.getParam(World.PARAM_LEGENDSCORE));
            if (_msg.getIsPassed())
            {
                int _stars;
                if (!_a.pveLevelStars.TryGetValue(_msg.getLevelId(), out _stars))
                {
                    // the settlement shows each reward as given (count) of what was earned (srcCount)
                    foreach (ZALSALIO_UniformItem _item in _m_wWorld.data.pveLevels[_msg.getLevelId()].rewards)
                    {
                        if (!_m_wWorld.grant(_a, _item.getUniformId(), _item.getCount(), null))
                            continue;
                        ZALSALIO_UniformItemChg _chg = new ZALSALIO_UniformItemChg();
                        _chg.setUniformId(_item.getUniformId());
                        _chg.setCount(_item.getCount());
                        _chg.setSrcCount(_item.getCount());
                        _result.getItemList().Add(_chg);
                    }
                }
                if (!_a.pveLevelStars.ContainsKey(_msg.getLevelId()) || _msg.getStarNum() > _stars)
                {
                    _a.pveLevelStars[_msg.getLevelId()] = _msg.getStarNum();
                    ZALSALIO_024_050_OnLevelInfoUpdated _update = new ZALSALIO_024_050_OnLevelInfoUpdated();
                    _update.setLevelInfo(_makeLevelInfo(_msg.getLevelId(), _msg.getStarNum()));
                    _s.send(_update);
                }
            }
            GameTaskOps.battleEnded(_m_wWorld, _a, _msg.getIsPassed());
            _s.send(_result);
            _ret.setErr(ERR_NONE);
            _s.send(_ret);
        }

        private void _onLeavePVELevel(ClientSession _s, OBLANOR_024_006_ReqLeavePVELevel _msg)
        {
            ZALSALIO_024_006_RetLeavePVELevel _ret = new ZALSALIO_024_006_RetLeavePVELevel();
            _ret.setErr(0 == _s.account.curPveLevel ? ERR_PVELEVEL_NO_NOWLEVEL : ERR_NONE);
            _s.account.curPveLevel = 0;
            _setState(_s.account, STATE_IDLE);
            _s.send(_ret);
        }

        /// <summary>
        /// A chapter's star reward _msg.index is taken once, when the stars of the chapter's levels
        /// reach it; the account keeps bit index of the chapter's taken rewards, as the client
        /// reads them.
        /// </summary>
        private void _onTakeChapterReward(ClientSession _s, OBLANOR_024_004_ReqTakeChapterReward _msg)
        {
            Account _a = _s.account;
            int _taken;
            _a.pveChapterRewards.TryGetValue(_msg.getChapterId(), out _taken);
            int _stars = 0;
            ServerData.PveChapterRow _row;
            if (_m_wWorld.data.pveChapters.TryGetValue(_msg.getChapterId(), out _row))
                foreach (long _level in _row.levels)
                    _stars += _a.pveLevelStars.ContainsKey(_level) ? _a.pveLevelStars[_level] : 0;
            ZALSALIO_024_004_RetTakeChapterReward _ret = new ZALSALIO_024_004_RetTakeChapterReward();
            if (null == _row || _msg.getIndex() < 0 || _msg.getIndex() >= _row.starRewards.Count
                || 0 != (_taken & (1 << _msg.getIndex())) || _stars < _row.starRewards[_msg.getIndex()].Key)
            {
                _ret.setErr(ERR_UNKNOWN);
            }
            else
            {
                _taken |= 1 << _msg.getIndex();
                _a.pveChapterRewards[_msg.getChapterId()] = _taken;
                _m_wWorld.grantAll(_a, _row.starRewards[_msg.getIndex()].Value, GAIN_SOURCE_NONE);
                ZALSALIO_024_051_OnChapterRewardInfoUpdated _update = new ZALSALIO_024_051_OnChapterRewardInfoUpdated();
                _update.setRewardInfo(_makeChapterInfo(_msg.getChapterId(), _taken));
                _s.send(_update);
                _ret.setErr(ERR_NONE);
            }
            _s.send(_ret);
        }

        private ZALSALIO_PveLevelInfo _makeLevelInfo(long _levelId, int _stars)
        {
            ZALSALIO_PveLevelInfo _info = new ZALSALIO_PveLevelInfo();
            _info.setLevelId(_levelId);
            _info.setStarNum(_stars);
            return _info;
        }

        private ZALSALIO_PveChapterRewardInfo _makeChapterInfo(long _chapterId, int _taken)
        {
            ZALSALIO_PveChapterRewardInfo _info = new ZALSALIO_PveChapterRewardInfo();
            _info.setChapterId(_chapterId);
            _info.setTakenRewardIndex(_taken);
            return _info;
        }
        #endregion

        private void _setState(Account _a, int _state)
        {
            _a.actionState = _state;
            _a.actionStateTime = World.nowMs();
        }
    }
}
