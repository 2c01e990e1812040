// Stand-in for the game's game server: its tables of matchmaking and battles, read from the
// servers' data file (servers.json, see ServerSettings): which dungeon each match type plays and
// how its camps and player groups are laid out, the robots that fill a room when a searcher is
// alone, the times of the check-ready, loading and start countdowns and of a surrender vote, and
// what a won or lost battle gives.
using System.Collections.Generic;
using System.IO;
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
            /// EWCGRoomType of the rooms (0 LADDER: ranked, 6 EQUITABLE: arena).
            /// </summary>
            public int roomType;
            public int battleStageLevel = 1;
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
        public int battleLoadSec = 60;
        public int battleStartSec = 3;
        public int surrenderVoteSec = 30;
        public List<ZALSALIO_UniformItem> winRewards = new List<ZALSALIO_UniformItem>();
        public List<ZALSALIO_UniformItem> loseRewards = new List<ZALSALIO_UniformItem>();

        /// <summary>
        /// Reads the battle part of the servers' data file; a missing file or part gives no
        /// matches (every search then waits until it is cancelled).
        /// </summary>
        public static BattleData read(string _path)
        {
            BattleData _data = new BattleData();
            if (string.IsNullOrEmpty(_path) || !File.Exists(_path))
                return _data;

            JsonDocumentOptions _options = new JsonDocumentOptions();
            _options.CommentHandling = JsonCommentHandling.Skip;
            _options.AllowTrailingCommas = true;
            using (JsonDocument _doc = JsonDocument.Parse(File.ReadAllText(_path), _options))
            {
                JsonElement _root = _doc.RootElement;
                JsonElement _e;
                if (_root.TryGetProperty("matches", out _e))
                {
                    foreach (JsonProperty _p in _e.EnumerateObject())
                    {
                        Match _match = new Match();
                        _match.dungeonId = _p.Value.GetProperty("dungeonId").GetInt64();
                        _match.roomType = ServerData._optInt(_p.Value, "roomType", 0);
                        _match.battleStageLevel = ServerData._optInt(_p.Value, "battleStageLevel", 1);
                        foreach (JsonElement _c in _p.Value.GetProperty("camps").EnumerateArray())
                        {
                            Camp _camp = new Camp();
                            _camp.campId = _c.GetProperty("campId").GetInt32();
                            foreach (JsonElement _g in _c.GetProperty("groups").EnumerateArray())
                                _camp.groups.Add(_g.GetInt32());
                            _match.camps.Add(_camp);
                        }
                        _data.matches[int.Parse(_p.Name)] = _match;
                    }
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
                _data.battleLoadSec = ServerData._optInt(_root, "battleLoadSec", _data.battleLoadSec);
                _data.battleStartSec = ServerData._optInt(_root, "battleStartSec", _data.battleStartSec);
                _data.surrenderVoteSec = ServerData._optInt(_root, "surrenderVoteSec", _data.surrenderVoteSec);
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
    }
}
