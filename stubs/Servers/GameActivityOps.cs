// Stand-in for the game's game server: the activities (main order 16, 1 and 3). Every account
// takes part in each activity of servers.json's activities, from its first step. A step's count
// (targetNum) is the activity's count, which play advances as it does the tasks' (the step's
// "counter", see GameTaskOps); a step with no count is a gift, on offer at once. The current step,
// once reached, is taken (its price paid, its reward given) as many times as it allows; then the
// activity goes on to its next step, or, after its last, is done.
using System.Collections.Generic;
using Common;
using OBLANOR.p016_ActivityOp;
using ZALSALIO.p016_ActivityOp;

namespace WCG.Servers
{
    public class GameActivityOps
    {
        private const int ERR_NONE = 0;
        private const int ERR_UNKNOWN = 4;
        // OnGainItemList sources are the client's; the stand-in names none of its own
        private const int GAIN_SOURCE_NONE = 0;

        private World _m_wWorld;

        public GameActivityOps(World _world, MessageTable<ClientSession> _table)
        {
            _m_wWorld = _world;
            _table.on<OBLANOR_016_001_ReqActivityData>(_onActivityData);
            _table.on<OBLANOR_016_003_ReqActivityDone>(_onActivityDone);
        }

        /// <summary>
        /// The account's activities, those of the table it had none of yet begun at their first
        /// step; each with its current step's state (reached or not) as the server sees it.
        /// </summary>
        public static List<Common_ActivityInfo> activitiesOf(World _world, Account _a)
        {
            foreach (KeyValuePair<long, SortedDictionary<int, ServerData.ActivityStep>> _row in _world.data.activities)
            {
                if (_a.activities.Exists(_i => _i.getActivity() == _row.Key))
                    continue;
                Common_ActivityInfo _info = new Common_ActivityInfo();
                _info.setActivity(_row.Key);
                foreach (int _step in _row.Value.Keys)
                {
                    _info.setCurStep(_step);
                    break;
                }
                _a.activities.Add(_info);
            }
            foreach (Common_ActivityInfo _info in _a.activities)
            {
                ServerData.ActivityStep _step = _stepOf(_world, _info);
                _info.setCurServerDoneState(null != _step && _info.getCurCounter() >= _step.targetNum);
            }
            return _a.activities;
        }

        private static ServerData.ActivityStep _stepOf(World _world, Common_ActivityInfo _info)
        {
            SortedDictionary<int, ServerData.ActivityStep> _steps;
            ServerData.ActivityStep _step = null;
            if (_world.data.activities.TryGetValue(_info.getActivity(), out _steps))
                _steps.TryGetValue(_info.getCurStep(), out _step);
            return _step;
        }

        /// <summary>
        /// One more of _condition for each activity whose current step it counts.
        /// </summary>
        public static void count(World _world, Account _a, string _condition)
        {
            foreach (Common_ActivityInfo _info in activitiesOf(_world, _a))
            {
                ServerData.ActivityStep _step = _stepOf(_world, _info);
                if (null == _step || _step.counter != _condition || _info.getCurCounter() >= _step.targetNum)
                    continue;
                _info.setCurCounter(_info.getCurCounter() + 1);
                ZALSALIO_016_032_OnActivityCounterChged _chg = new ZALSALIO_016_032_OnActivityCounterChged();
                _chg.setActivityId(_info.getActivity());
                _chg.setNewCounter(_info.getCurCounter());
                _a.send(_chg);
            }
        }

        private void _onActivityData(ClientSession _s, OBLANOR_016_001_ReqActivityData _msg)
        {
            ZALSALIO_016_001_RetActivityData _ret = new ZALSALIO_016_001_RetActivityData();
            _ret.setActivityInfoList(new List<Common_ActivityInfo>(activitiesOf(_m_wWorld, _s.account)));
            _s.send(_ret);
        }

        /// <summary>
        /// The current step, reached and not taken as often as it allows, is taken: its price is
        /// paid (currencies), its reward given; any other is refused.
        /// </summary>
        private void _onActivityDone(ClientSession _s, OBLANOR_016_003_ReqActivityDone _msg)
        {
            Account _a = _s.account;
            Common_ActivityInfo _info = activitiesOf(_m_wWorld, _a).Find(_i => _i.getActivity() == _msg.getActivityId());
            ServerData.ActivityStep _step = null == _info ? null : _stepOf(_m_wWorld, _info);
            ZALSALIO_016_003_RetActivityDone _ret = new ZALSALIO_016_003_RetActivityDone();
            if (null == _step || _info.getCurStep() != _msg.getStep() || !_info.getCurServerDoneState()
                || _info.getCurStepDoneTime() >= _step.times || !_payAll(_a, _step.cost))
            {
                _ret.setErrCode(ERR_UNKNOWN);
                _s.send(_ret);
                return;
            }
            _m_wWorld.grantAll(_a, _step.rewards, GAIN_SOURCE_NONE);
            _info.setCurStepDoneTime(_info.getCurStepDoneTime() + 1);
            if (_info.getCurStepDoneTime() >= _step.times)
            {
                foreach (int _next in _m_wWorld.data.activities[_info.getActivity()].Keys)
                {
                    if (_next > _info.getCurStep())
                    {
                        _info.setCurStep(_next);
                        _info.setCurStepDoneTime(0);
                        break;
                    }
                }
            }
            activitiesOf(_m_wWorld, _a);
            ZALSALIO_016_031_OnActivityDoneInfo _done = new ZALSALIO_016_031_OnActivityDoneInfo();
            _done.setNewActivityInfo(_info);
            _s.send(_done);
            _ret.setErrCode(ERR_NONE);
            _s.send(_ret);
        }

        /// <summary>
        /// Takes a price of currencies when the account holds all of it; false, nothing taken,
        /// otherwise.
        /// </summary>
        private bool _payAll(Account _a, List<ZALSALIO_UniformItem> _price)
        {
            ServerData.Uniform _uniform;
            if (!_price.TrueForAll(_p => _m_wWorld.data.uniforms.TryGetValue(_p.getUniformId(), out _uniform) && World.ITEM_CURRENCY == _uniform.type
                    && _a.getCurrency((int)_uniform.subId) >= _p.getCount()))
                return false;
            foreach (ZALSALIO_UniformItem _p in _price)
                _m_wWorld.pay(_a, (int)_m_wWorld.data.uniforms[_p.getUniformId()].subId, _p.getCount());
            return true;
        }
    }
}
