// Stand-in for the game's game server: the ranked seasons (main order 3's season info and season
// reward). The seasons are servers.json's (each one's id and end). The season before the current
// one is balanced for an account that played ranked battles in it: its season info names that
// season, the grade the account's last ranked battle of it left and the account's rank among those
// who played it (as the season rank lists order them), and the account's grades start again at
// that grade's reset grade with no stars. The balanced season's reward (by that grade,
// seasonGrades, and by that rank, seasonRanks) is picked up once.
using System;
using System.Collections.Generic;
using Common;
using OBLANOR.p003_NormalOp;
using ZALSALIO.p003_NormalOp;

namespace WCG.Servers
{
    public class GameSeasonOps
    {
        /// <summary>
        /// A season reward: its reward id (the client's reward row) and what it gives; for a
        /// grade, the grade it resets to; for a rank band, its last rank.
        /// </summary>
        private class Reward
        {
            public int rewardId;
            public List<ZALSALIO_UniformItem> items;
            public long resetGrades;
            public int maxRanking;
        }

        /// <summary>
        /// An account's balanced season.
        /// </summary>
        private class Balance
        {
            public int season;
            public int rank;
            public long grades;
            public long resetGrades;
        }

        private World _m_wWorld;
        private Dictionary<long, Reward> _m_dGrades;
        private SortedDictionary<long, Reward> _m_dRanks;

        public GameSeasonOps(World _world, MessageTable<ClientSession> _table)
        {
            _m_wWorld = _world;
            _m_dGrades = _read(_world.settings.dataFile, "seasonGrades");
            _m_dRanks = new SortedDictionary<long, Reward>(_read(_world.settings.dataFile, "seasonRanks"));
            _table.on<OBLANOR_003_007_ReqSeasonInfo>(_onSeasonInfo);
            _table.on<OBLANOR_003_009_ReqPickUpSeasonBalanceReward>(_onPickUpSeasonReward);
        }

        private void _onSeasonInfo(ClientSession _s, OBLANOR_003_007_ReqSeasonInfo _msg)
        {
            long _now = World.nowSec();
            int _season = _m_wWorld.data.seasonAt(_now);
            long _end;
            ZALSALIO_003_007_RetSeasonInfo _ret = new ZALSALIO_003_007_RetSeasonInfo();
            _ret.setSeasonId(_season);
            _ret.setRemainSec(_m_wWorld.data.seasons.TryGetValue(_season, out _end) ? (int)Math.Max(0, _end - _now) : 0);
            Balance _b = _balance(_s.account);
            if (null != _b)
            {
                _ret.setLastSeason(_b.season);
                _ret.setLastRanking(_b.rank);
                _ret.setLastGrades(_b.grades);
                _ret.setResetGrades(_b.resetGrades);
                _ret.setIsSeasonBalance(true);
                _ret.setHasGotSeasonReward(_s.account.seasonRewardTaken >= _b.season);
            }
            _s.send(_ret);
        }

        /// <summary>
        /// Gives the balanced season's rewards, once; the client then hears that it has them.
        /// </summary>
        private void _onPickUpSeasonReward(ClientSession _s, OBLANOR_003_009_ReqPickUpSeasonBalanceReward _msg)
        {
            Account _a = _s.account;
            Balance _b = _balance(_a);
            if (null != _b && _a.seasonRewardTaken < _b.season)
            {
                _a.seasonRewardTaken = _b.season;
                ZALSALIO_003_009_RetPickUpSeasonBalanceReward _ret = new ZALSALIO_003_009_RetPickUpSeasonBalanceReward();
                Reward _grade;
                if (_m_dGrades.TryGetValue(_b.grades, out _grade))
                {
                    _ret.setGradesRewardId(_grade.rewardId);
                    _ret.setGradesRewards(_give(_a, _grade));
                }
                foreach (KeyValuePair<long, Reward> _band in _m_dRanks)
                {
                    if (_b.rank < _band.Key || _b.rank > _band.Value.maxRanking)
                        continue;
                    _ret.setRankRewardId(_band.Value.rewardId);
                    _ret.setRankRewards(_give(_a, _band.Value));
                }
                _s.send(_ret);
            }
            ZALSALIO_003_057_OnUpdateSeasonBalance _update = new ZALSALIO_003_057_OnUpdateSeasonBalance();
            _update.setHasGotSeasonReward(null != _b && _a.seasonRewardTaken >= _b.season);
            _s.send(_update);
        }

        /// <summary>
        /// The account's balanced season, the one before the current one, if it played in it
        /// (null if not); the first time, its grades are reset for the new season.
        /// </summary>
        private Balance _balance(Account _a)
        {
            int _current = _m_wWorld.data.seasonAt(World.nowSec());
            int _last = 0;
            foreach (int _season in _m_wWorld.data.seasons.Keys)
                if (_season < _current)
                    _last = _season;
            ZALSALIO_NormalBattleRecordPlayerInfo _p;
            if (!GamePlayerOps._seasonsPlayed(_m_wWorld, _a).TryGetValue(_last, out _p))
                return null;

            Balance _b = new Balance();
            _b.season = _last;
            _b.rank = GamePlayerOps._seasonRank(_m_wWorld, _a, _last, _p);
            _b.grades = _p.getGrade();
            Reward _grade;
            _b.resetGrades = _m_dGrades.TryGetValue(_b.grades, out _grade) ? _grade.resetGrades : _b.grades;
            if (_a.seasonReset < _last)
            {
                _a.seasonReset = _last;
                _m_wWorld.setParam(_a, World.PARAM_GRADES, _b.resetGrades);
                _m_wWorld.setParam(_a, World.PARAM_STARHONER, 0);
            }
            return _b;
        }

        /// <summary>
        /// Gives the reward's items (its settlement shows them); gives what was given.
        /// </summary>
        private List<ZALSALIO_UniformItem> _give(Account _a, Reward _reward)
        {
            List<ZALSALIO_UniformItem> _given = new List<ZALSALIO_UniformItem>();
            foreach (ZALSALIO_UniformItem _item in _reward.items)
                if (_m_wWorld.grant(_a, _item.getUniformId(), _item.getCount(), null))
                    _given.Add(_item);
            return _given;
        }

        /// <summary>
        /// Reads a table of season rewards of the servers' data file (key -> { rewardId, rewards,
        /// resetGrades or maxRanking }).
        /// </summary>
        private static Dictionary<long, Reward> _read(string _path, string _name)
        {
            Dictionary<long, Reward> _rewards = new Dictionary<long, Reward>();
            ServerData._readEntries(_path, _name, _p =>
            {
                Reward _reward = new Reward();
                _reward.rewardId = ServerData._optInt(_p.Value, "rewardId", 0);
                _reward.items = ServerData._readUniformItems(_p.Value.GetProperty("rewards"));
                _reward.resetGrades = ServerData._optInt(_p.Value, "resetGrades", 0);
                _reward.maxRanking = ServerData._optInt(_p.Value, "maxRanking", 0);
                _rewards[long.Parse(_p.Name)] = _reward;
            });
            return _rewards;
        }
    }
}
