// Stand-in for the game's game server: the daily tasks and the achievements counted by play, and
// the task window's requests of main order 12 that GameProgressOps leaves. A row of servers.json's
// taskTable (or a step of its achieveTable) names in "counter" what play counts it: "battle" (a
// battle played to its end, PVE or PVP), "battle_win" (one won), "card_up" (a card upgraded). Each
// of the account's tasks and the current step of each achievement it holds with that condition
// advances by one, and the client is sent the new count (OnTaskCounterChged, OnAchieveCounterChged).
// The day's first won battle finishes the day's first win (the client is sent its new state). A
// new day deals the daily tasks afresh: the rows of dailyTasks, at no count, of which the client
// is told as new tasks (OnRefreshAddNewTasks); the day's switches start again. The activity boxes
// (taskActiveBoxes: the active score, currency 8, each needs and what it gives) are taken in
// order; a task not begun is switched, the taskSwitchFree first ones of a day, for a row of the
// taskTable the account does not hold (the first in the table), which the player then takes or
// declines; a new task is taken while the NEW_TASK_NUM player param allows it.
using System.Collections.Generic;
using System.Text.Json;
using Common;
using OBLANOR.p012_TaskOp;
using ZALSALIO.p012_TaskOp;
using ZALSALIO.p016_ActivityOp;

namespace WCG.Servers
{
    public class GameTaskOps
    {
        public const string COUNT_BATTLE = "battle";
        public const string COUNT_BATTLE_WIN = "battle_win";
        public const string COUNT_CARD_UP = "card_up";

        // EWCGErrorType
        private const int ERR_NONE = 0;
        private const int ERR_TASK_GAINPRIZE_TASK_NOTEXIST = 1600;
        private const int ERR_TASK_GAINPRIZE_INVALID_PHASE = 1601;
        private const int ERR_TASK_GAINPRIZE_NOTENOUGH_COMPLETECOUNT = 1603;
        // EWCGCurrency, EWCGPlayerParam
        private const int CURRENCY_ACTIVE_SCORE = 8;
        private const int PARAM_TASK_SWITCH_NUM = 400;
        private const int PARAM_NEW_TASK_NUM = 408;
        // OnGainItemList sources are the client's; the stand-in names none of its own
        private const int GAIN_SOURCE_NONE = 0;

        private World _m_wWorld;
        private List<KeyValuePair<long, List<ZALSALIO_UniformItem>>> _m_lActiveBoxes = new List<KeyValuePair<long, List<ZALSALIO_UniformItem>>>();
        private int _m_iSwitchFree;

        public GameTaskOps(World _world, MessageTable<ClientSession> _table)
        {
            _m_wWorld = _world;
            using (JsonDocument _doc = ServerData._parseFile(_world.settings.dataFile))
            {
                JsonElement _e;
                if (null != _doc && _doc.RootElement.TryGetProperty("taskActiveBoxes", out _e))
                    foreach (JsonElement _box in _e.EnumerateArray())
                        _m_lActiveBoxes.Add(new KeyValuePair<long, List<ZALSALIO_UniformItem>>(_box.GetProperty("score").GetInt64(), ServerData._readUniformItems(_box.GetProperty("rewards"))));
                if (null != _doc)
                    _m_iSwitchFree = ServerData._optInt(_doc.RootElement, "taskSwitchFree", 0);
            }
            _table.on<OBLANOR_012_004_ReqPickUpTaskActiveBoxPrize>(_onPickUpActiveBox);
            _table.on<OBLANOR_012_005_ReqSwitchTask>(_onSwitchTask);
            _table.on<OBLANOR_012_006_ReqConfrimSwitchTask>(_onConfirmSwitchTask);
            _table.on<OBLANOR_012_008_ReqAddNewTask>(_onAddNewTask);
        }

        /// <summary>
        /// One more of _condition for each of the account's tasks, achievements and activities it
        /// counts.
        /// </summary>
        public static void count(World _world, Account _a, string _condition)
        {
            GameActivityOps.count(_world, _a, _condition);
            ServerData.TaskRow _row;
            foreach (ZALSALIO_TaskInfo _task in _a.tasks)
            {
                if (!_world.data.taskTable.TryGetValue(_task.getTaskRefId(), out _row) || _row.counter != _condition || _task.getCurCounter() >= _row.targetNum)
                    continue;
                _task.setCurCounter(_task.getCurCounter() + 1);
                ZALSALIO_012_015_OnTaskCounterChged _chg = new ZALSALIO_012_015_OnTaskCounterChged();
                _chg.setInstanceId(_task.getInstanceId());
                _chg.setNewCounter(_task.getCurCounter());
                _a.send(_chg);
            }
            foreach (Common_AchieveInfo _achieve in _a.achieves)
            {
                SortedDictionary<int, ServerData.TaskRow> _steps;
                if (_achieve.getCurServerDoneState() || !_world.data.achieveTable.TryGetValue(_achieve.getAchieveId(), out _steps)
                    || !_steps.TryGetValue(_achieve.getCurStep(), out _row) || _row.counter != _condition)
                    continue;
                _achieve.setCurCounter(_achieve.getCurCounter() + 1);
                ZALSALIO_016_042_OnAchieveCounterChged _chg = new ZALSALIO_016_042_OnAchieveCounterChged();
                _chg.setAchieveId(_achieve.getAchieveId());
                _chg.setNewCounter(_achieve.getCurCounter());
                _a.send(_chg);
            }
        }

        /// <summary>
        /// A battle the account played to its end: counted, and a win counted as one; the day's
        /// first win finishes the day's first win.
        /// </summary>
        public static void battleEnded(World _world, Account _a, bool _isWin)
        {
            count(_world, _a, COUNT_BATTLE);
            if (!_isWin)
                return;
            count(_world, _a, COUNT_BATTLE_WIN);
            if (_a.firstWinDay == GamePlayerOps.today())
                return;
            _a.firstWinDay = GamePlayerOps.today();
            _a.send(GamePlayerOps.makeFirstWinInfo(_a));
        }

        /// <summary>
        /// On a new day, the account's daily tasks make way for the day's (the client told of
        /// each with _notify, else it asks for the list after), and its switches start again; the
        /// client is told which tasks are new (its new-task notice).
        /// </summary>
        public static void renewDailyTasks(World _world, Account _a, bool _notify)
        {
            if (_a.taskDay == GamePlayerOps.today())
                return;
            _a.taskDay = GamePlayerOps.today();
            foreach (ZALSALIO_TaskInfo _old in _notify ? _a.tasks : new List<ZALSALIO_TaskInfo>())
            {
                ZALSALIO_012_014_OnTaskRemoved _removed = new ZALSALIO_012_014_OnTaskRemoved();
                _removed.setInstanceId(_old.getInstanceId());
                _a.send(_removed);
            }
            _a.tasks.Clear();
            _a.taskReplaces.Clear();
            ZALSALIO_012_012_OnRefreshAddNewTasks _newTasks = new ZALSALIO_012_012_OnRefreshAddNewTasks();
            foreach (long _refId in _world.data.dailyTasks)
            {
                _addTask(_world, _a, _refId, _notify);
                _newTasks.addTaskRefs(_refId);
            }
            _world.setParam(_a, PARAM_TASK_SWITCH_NUM, 0);
            _a.send(_newTasks);
        }

        private static ZALSALIO_TaskInfo _addTask(World _world, Account _a, long _refId, bool _notify)
        {
            ZALSALIO_TaskInfo _task = new ZALSALIO_TaskInfo();
            _task.setInstanceId(_world.nextSerial());
            _task.setTaskRefId(_refId);
            _a.tasks.Add(_task);
            ZALSALIO_012_013_OnTaskAdded _added = new ZALSALIO_012_013_OnTaskAdded();
            _added.setTaskInfo(_task);
            if (_notify)
                _a.send(_added);
            return _task;
        }

        /// <summary>
        /// The first row of the taskTable that the account holds no task of; 0 for none.
        /// </summary>
        private long _freeTaskRef(Account _a)
        {
            foreach (long _refId in _m_wWorld.data.taskTable.Keys)
            {
                if (!_a.tasks.Exists(_t => _t.getTaskRefId() == _refId) && !_a.taskReplaces.ContainsValue(_refId))
                    return _refId;
            }
            return 0;
        }

        private void _onPickUpActiveBox(ClientSession _s, OBLANOR_012_004_ReqPickUpTaskActiveBoxPrize _msg)
        {
            Account _a = _s.account;
            int _index = _a.taskActiveBoxFetched;
            ZALSALIO_012_004_RetPickUpTaskActiveBoxPrize _ret = new ZALSALIO_012_004_RetPickUpTaskActiveBoxPrize();
            if (_index >= _m_lActiveBoxes.Count || _a.getCurrency(CURRENCY_ACTIVE_SCORE) < _m_lActiveBoxes[_index].Key)
            {
                _ret.setErrCode(ERR_TASK_GAINPRIZE_NOTENOUGH_COMPLETECOUNT);
                _s.send(_ret);
                return;
            }
            _a.taskActiveBoxFetched++;
            _m_wWorld.grantAll(_a, _m_lActiveBoxes[_index].Value, GAIN_SOURCE_NONE);
            ZALSALIO_012_010_OnTaskActiveFetchNumUpdated _update = new ZALSALIO_012_010_OnTaskActiveFetchNumUpdated();
            _update.setNewNum(_a.taskActiveBoxFetched);
            _s.send(_update);
            _ret.setErrCode(ERR_NONE);
            _ret.setBoxId(_index + 1);
            _s.send(_ret);
        }

        /// <summary>
        /// A task not begun is offered another (the player takes or declines it); a switch of the
        /// day's free ones.
        /// </summary>
        private void _onSwitchTask(ClientSession _s, OBLANOR_012_005_ReqSwitchTask _msg)
        {
            Account _a = _s.account;
            ZALSALIO_TaskInfo _task = _a.tasks.Find(_t => _t.getInstanceId() == _msg.getInstanceId());
            long _toRef = _freeTaskRef(_a);
            int _err = ERR_NONE;
            if (null == _task)
                _err = ERR_TASK_GAINPRIZE_TASK_NOTEXIST;
            else if (0 != _task.getCurCounter() || 0 == _toRef || _a.getParam(PARAM_TASK_SWITCH_NUM) >= _m_iSwitchFree)
                _err = ERR_TASK_GAINPRIZE_INVALID_PHASE;
            if (ERR_NONE == _err)
            {
                _m_wWorld.setParam(_a, PARAM_TASK_SWITCH_NUM, _a.getParam(PARAM_TASK_SWITCH_NUM) + 1);
                _a.taskReplaces[_task.getInstanceId()] = _toRef;
                ZALSALIO_012_016_OnTaskReplaceRefChged _offer = new ZALSALIO_012_016_OnTaskReplaceRefChged();
                _offer.setInstanceId(_task.getInstanceId());
                _offer.setToReplaceRefId(_toRef);
                _s.send(_offer);
            }
            ZALSALIO_012_005_RetSwitchTask _ret = new ZALSALIO_012_005_RetSwitchTask();
            _ret.setErrCode(_err);
            _s.send(_ret);
        }

        /// <summary>
        /// The task offered is taken in place of the one switched, or declined.
        /// </summary>
        private void _onConfirmSwitchTask(ClientSession _s, OBLANOR_012_006_ReqConfrimSwitchTask _msg)
        {
            Account _a = _s.account;
            long _toRef;
            ZALSALIO_TaskInfo _task = _a.tasks.Find(_t => _t.getInstanceId() == _msg.getInstanceId());
            ZALSALIO_012_006_RetConfirmSwitchTask _ret = new ZALSALIO_012_006_RetConfirmSwitchTask();
            _ret.setFromTaskInstaceId(_msg.getInstanceId());
            if (null == _task || !_a.taskReplaces.TryGetValue(_task.getInstanceId(), out _toRef))
            {
                _ret.setErrCode(ERR_TASK_GAINPRIZE_TASK_NOTEXIST);
                _s.send(_ret);
                return;
            }
            _a.taskReplaces.Remove(_task.getInstanceId());
            ZALSALIO_012_016_OnTaskReplaceRefChged _offer = new ZALSALIO_012_016_OnTaskReplaceRefChged();
            _offer.setInstanceId(_task.getInstanceId());
            _s.send(_offer);
            if (_msg.getIsAccept())
            {
                _a.tasks.Remove(_task);
                ZALSALIO_012_014_OnTaskRemoved _removed = new ZALSALIO_012_014_OnTaskRemoved();
                _removed.setInstanceId(_task.getInstanceId());
                _s.send(_removed);
                _ret.setToTaskInstaceId(_addTask(_m_wWorld, _a, _toRef, true).getInstanceId());
            }
            _ret.setErrCode(ERR_NONE);
            _s.send(_ret);
        }

        private void _onAddNewTask(ClientSession _s, OBLANOR_012_008_ReqAddNewTask _msg)
        {
            Account _a = _s.account;
            long _refId = _freeTaskRef(_a);
            ZALSALIO_012_008_RetAddNewTask _ret = new ZALSALIO_012_008_RetAddNewTask();
            if (_a.getParam(PARAM_NEW_TASK_NUM) <= 0 || 0 == _refId)
            {
                _ret.setErrCode(ERR_TASK_GAINPRIZE_INVALID_PHASE);
            }
            else
            {
                _m_wWorld.setParam(_a, PARAM_NEW_TASK_NUM, _a.getParam(PARAM_NEW_TASK_NUM) - 1);
                _addTask(_m_wWorld, _a, _refId, true);
                _ret.setErrCode(ERR_NONE);
            }
            _s.send(_ret);
        }
    }
}
