// Stand-in for the game's game server: its tables of matchmaking and battles, read from the
// servers' data file (servers.json, see ServerSettings): which dungeon each match type plays and
// how its camps and player groups are laid out, the robots that fill a room when a searcher is
// alone, the times of the check-ready, loading and start countdowns and of a surrender vote, and
// what a won or lost battle gives; the dungeons a custom room can play, with the same layout, and
// the custom rooms' audience seats, page size and countdowns.
using System.Collections.Generic;
using System.Text.Json;
using Common;

namespace WCG.Servers
{
    public class BattleData
    {
        public class Camp
        {
            public int campId;
            /// <summary>
            /// The camp's player groups (the dungeon camp's group_list, its share group left out).
            /// </summary>
            public List<int> groups = new List<int>();
        }

        public class Match
        {
            public long dungeonId;
            /// <summary>
            /// EWCGRoomType of the rooms (0 LADDER: ranked, 1 CUSTOM_GAME, 6 EQUITABLE: arena).
            /// </summary>
            public int roomType;
            public int battleStageLevel = 1;
            /// <summary>
            /// A custom room's EWCGCustomMatchType (1 ONE_TO_ONE...).
            /// </summary>
            public int matchType;
            public List<Camp> camps = new List<Camp>();

            /// <summary>
            /// The room's seats in the order of the map's player_group_list: camp by camp, group
            /// by group.
            /// </summary>
            public List<KeyValuePair<int, int>> seats()
            {
                List<KeyValuePair<int, int>> _seats = new List<KeyValuePair<int, int>>();
                foreach (Camp _camp in camps)
                    foreach (int _group in _camp.groups)
                        _seats.Add(new KeyValuePair<int, int>(_group, _camp.campId));
                return _seats;
            }
        }

        public class Robot
        {
            public string name;
            public long icon;
            public long iconBgk;
            public int aiLevel;
            public long grades;
            public int starhoner;
        }

        /// <summary>
        /// EWCGMatchingType -> the rooms of that match.
        /// </summary>
        public Dictionary<int, Match> matches = new Dictionary<int, Match>();
        public List<Robot> robots = new List<Robot>();
        public int matchRobotWaitSec = 5;
        public int checkReadySec = 15;
        /// <summary>
        /// A player who let the check-ready expire may search no match this long (seconds).
        /// </summary>
        public int forbidMatchSec = 60;
        public int battleLoadSec = 60;
        public int battleStartSec = 3;
        public int surrenderVoteSec = 30;
        /// <summary>
        /// A player whose client sent nothing in its running battle (a battle heart beat comes
        /// every 5 s) this long is put under AI control.
        /// </summary>
        public int aiHostingSec = 15;
        public List<ZALSALIO_UniformItem> winRewards = new List<ZALSALIO_UniformItem>();
        public List<ZALSALIO_UniformItem> loseRewards = new List<ZALSALIO_UniformItem>();
        /// <summary>
        /// Dungeon id -> the custom rooms that play it (matchType: EWCGCustomMatchType).
        /// </summary>
        public Dictionary<long, Match> customDungeons = new Dictionary<long, Match>();
        public int customAudienceSeats = 2;
        public int customRoomsPerPage = 6;
        public int customStartSec = 3;
        public int customExchangeSec = 10;
        /// <summary>
        /// The battle data's version (the client's general battle_data_version_num) a record is
        /// played on.
        /// </summary>
        public long battleDataVersion;
        /// <summary>
        /// Ranked grade id -> the stars that promote out of it (the client's grades table,
        /// upgrade_star_honer); a grade is entered from the one below it.
        /// </summary>
        public Dictionary<long, int> gradeStars = new Dictionary<long, int>();

        /// <summary>
        /// Reads the battle part of the servers' data file; a missing file or part gives no
        /// matches (every search then waits until it is cancelled).
        /// </summary>
        public static BattleData read(string _path)
        {
            BattleData _data = new BattleData();
            JsonDocument _doc = ServerData._parseFile(_path);
            if (null == _doc)
                return _data;

            using (_doc)
            {
                JsonElement _root = _doc.RootElement;
                JsonElement _e;
                if (_root.TryGetProperty("matches", out _e))
                {
                    foreach (JsonProperty _p in _e.EnumerateObject())
                        _data.matches[int.Parse(_p.Name)] = _readMatch(_p.Value, _p.Value.GetProperty("dungeonId").GetInt64());
                }
                if (_root.TryGetProperty("customDungeons", out _e))
                {
                    foreach (JsonProperty _p in _e.EnumerateObject())
                        _data.customDungeons[long.Parse(_p.Name)] = _readMatch(_p.Value, long.Parse(_p.Name));
                }
                if (_root.TryGetProperty("robots", out _e))
                {
                    foreach (JsonElement _r in _e.EnumerateArray())
                    {
                        Robot _robot = new Robot();
                        _robot.name = _r.GetProperty("name").GetString();
                        _robot.icon = ServerData._optInt(_r, "icon", 0);
                        _robot.iconBgk = ServerData._optInt(_r, "iconBgk", 0);
                        _robot.aiLevel = ServerData._optInt(_r, "aiLevel", 0);
                        _robot.grades = ServerData._optInt(_r, "grades", 0);
                        _robot.starhoner = ServerData._optInt(_r, "starhoner", 0);
                        _data.robots.Add(_robot);
                    }
                }
                _data.matchRobotWaitSec = ServerData._optInt(_root, "matchRobotWaitSec", _data.matchRobotWaitSec);
                _data.checkReadySec = ServerData._optInt(_root, "checkReadySec", _data.checkReadySec);
                _data.forbidMatchSec = ServerData._optInt(_root, "forbidMatchSec", _data.forbidMatchSec);
                _data.battleLoadSec = ServerData._optInt(_root, "battleLoadSec", _data.battleLoadSec);
                _data.battleStartSec = ServerData._optInt(_root, "battleStartSec", _data.battleStartSec);
                _data.surrenderVoteSec = ServerData._optInt(_root, "surrenderVoteSec", _data.surrenderVoteSec);
                _data.customAudienceSeats = ServerData._optInt(_root, "customAudienceSeats", _data.customAudienceSeats);
                _data.customRoomsPerPage = ServerData._optInt(_root, "customRoomsPerPage", _data.customRoomsPerPage);
                _data.customStartSec = ServerData._optInt(_root, "customStartSec", _data.customStartSec);
                _data.customExchangeSec = ServerData._optInt(_root, "customExchangeSec", _data.customExchangeSec);
                _data.battleDataVersion = ServerData._optInt(_root, "battleDataVersion", 0);
                _data.aiHostingSec = ServerData._optInt(_root, "aiHostingSec", _data.aiHostingSec);
                if (_root.TryGetProperty("gradeStars", out _e))
                {
                    foreach (JsonProperty _p in _e.EnumerateObject())
                        _data.gradeStars[long.Parse(_p.Name)] = _p.Value.GetInt32();
                }
                if (_root.TryGetProperty("battleRewards", out _e))
                {
                    JsonElement _list;
                    if (_e.TryGetProperty("win", out _list))
                        _data.winRewards = ServerData._readUniformItems(_list);
                    if (_e.TryGetProperty("lose", out _list))
                        _data.loseRewards = ServerData._readUniformItems(_list);
                }
            }
            return _data;
        }

        /// <summary>
        /// A ranked battle's stars: a win adds one, a loss takes one. Reaching the grade's stars
        /// promotes to the next grade, from no stars; falling below none demotes to the grade
        /// below, one star short of its promotion. The lowest and the highest grade stay.
        /// </summary>
        public void moveStars(ref long _grade, ref int _stars, bool _isWin)
        {
            int _need;
            _stars += _isWin ? 1 : -1;
            if (_isWin && gradeStars.TryGetValue(_grade, out _need) && _stars >= _need && gradeStars.ContainsKey(_grade + 1))
            {
                _grade++;
                _stars -= _need;
            }
            else if (_stars < 0 && gradeStars.TryGetValue(_grade - 1, out _need))
            {
                _grade--;
                _stars = _need - 1;
            }
            _stars = System.Math.Max(0, _stars);
        }

        private static Match _readMatch(JsonElement _m, long _dungeonId)
        {
            Match _match = new Match();
            _match.dungeonId = _dungeonId;
            _match.roomType = ServerData._optInt(_m, "roomType", 0);
            _match.battleStageLevel = ServerData._optInt(_m, "battleStageLevel", 1);
            _match.matchType = ServerData._optInt(_m, "matchType", 0);
            foreach (JsonElement _c in _m.GetProperty("camps").EnumerateArray())
            {
                Camp _camp = new Camp();
                _camp.campId = _c.GetProperty("campId").GetInt32();
                foreach (JsonElement _g in _c.GetProperty("groups").EnumerateArray())
                    _camp.groups.Add(_g.GetInt32());
                _match.camps.Add(_camp);
            }
            return _match;
        }
    }
}
