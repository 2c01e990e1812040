// Stand-in for the game's game server: the record of one battle (BattleRoom), kept on the accounts
// of its players and of those who watched it once it is over. It holds who played in which camp
// and how it ended (the record list's ZALSALIO_NormalBattleRecordInfo), and the battle's messages
// as the client's replay reads them (RetNormalBattleRecordDetail's sRecord, WCGBattleRecorder):
// the room (its body), then the battle's init and start and each operation stamped with its tick,
// as full packages; counted (int), each with its length (short) before it; LZMA-zipped as the LZMA SDK
// writes it (5 property bytes, the unzipped size in 8 bytes, the coded bytes); in Base64. A record
// of two camps of human players is an elite record too (the live list, ZALSALIO_EliteBattleRecordInfo):
// it counts its views and one vote per account.
using System;
using System.Collections.Generic;
using System.IO;
using PelneVia;
using SharpCompress.Compressors.LZMA;
using ZALSALIO.p003_NormalOp;

namespace WCG.Servers
{
    public class BattleRecord
    {
        public long recordId;
        public int roomType;
        public long dungeonId;
        public long battleResVersion;
        public long startMs;
        public long endTimeSec;
        public int battleTimeMs;
        /// <summary>
        /// The winning camp's index in camps; -1 when no camp won.
        /// </summary>
        public int winCampIndex = -1;
        public List<ZALSALIO_NormalBattleRecordCamp> camps = new List<ZALSALIO_NormalBattleRecordCamp>();
        /// <summary>
        /// Those who watched the battle (their record is a watcher's).
        /// </summary>
        public List<long> watcherUids = new List<long>();
        /// <summary>
        /// As an elite record: how often it was played, who played it and who voted for it.
        /// </summary>
        public int viewCount;
        public HashSet<long> viewerUids = new HashSet<long>();
        public HashSet<long> voterUids = new HashSet<long>();
        private List<byte[]> _m_lPackages = new List<byte[]>();

        /// <summary>
        /// The room comes first, its body alone (the replay reads it so, and deals each message
        /// after it as a full package).
        /// </summary>
        public void addRoom(_IALProtocolStructure _room)
        {
            ALProtocolBuf _body = ALProtocolBuf.allocate(_room.GetBufSize());
            _room.PutUnzipBuf(_body);
            _m_lPackages.Add(_body.getBuf());
        }

        public void add(_IALProtocolStructure _msg)
        {
            _m_lPackages.Add(_msg.makeFullPackage());
        }

        /// <summary>
        /// The index in camps of the camp _uid played in; -1 when it did not play.
        /// </summary>
        public int campOf(long _uid)
        {
            for (int i = 0; i < camps.Count; i++)
                foreach (ZALSALIO_NormalBattleRecordPlayerInfo _player in camps[i].getPlayers())
                    if (_player.getUid() == _uid)
                        return i;
            return -1;
        }

        /// <summary>
        /// The record as the list shows it to _uid (a watcher's, or a player's).
        /// </summary>
        public ZALSALIO_NormalBattleRecordInfo info(long _uid)
        {
            ZALSALIO_NormalBattleRecordInfo _info = new ZALSALIO_NormalBattleRecordInfo();
            _info.setRecordId(recordId);
            _info.setRoomType(roomType);
            int _players = 0;
            foreach (ZALSALIO_NormalBattleRecordCamp _camp in camps)
            {
                _players += _camp.getPlayers().Count;
                _info.addCamps(_camp);
            }
            _info.setPlayerNum(_players);
            _info.setEndTimeSec(endTimeSec);
            _info.setBattleTimeMs(battleTimeMs);
            _info.setDungeonId(dungeonId);
            _info.setWinCampIndex(winCampIndex);
            _info.setBattleResVersion(battleResVersion);
            _info.setIsOb(watcherUids.Contains(_uid));
            return _info;
        }

        /// <summary>
        /// Whether it is an elite record: two camps of human players.
        /// </summary>
        public bool isElite()
        {
            foreach (ZALSALIO_NormalBattleRecordCamp _camp in camps)
                if (_camp.getPlayers().Exists(_p => _p.getIsRobot()))
                    return false;
            return 2 == camps.Count;
        }

        /// <summary>
        /// The record as the live list shows it to _uid: each camp's players, and the camp's win
        /// index 1 when it won, 0 when it lost, -1 when no camp won (as the client reads it).
        /// </summary>
        public ZALSALIO_EliteBattleRecordInfo eliteInfo(long _uid)
        {
            ZALSALIO_EliteBattleRecordInfo _info = new ZALSALIO_EliteBattleRecordInfo();
            _info.setRecordId(recordId);
            _info.setViewCount(viewCount);
            _info.setEndTimeSec(endTimeSec);
            _info.setBattleTimeMs(battleTimeMs);
            _info.setDungeonId(dungeonId);
            _info.setCampA(_eliteCamp(0));
            _info.setCampB(_eliteCamp(1));
            _info.setIsViewed(viewerUids.Contains(_uid));
            _info.setBattleResVersion(battleResVersion);
            _info.setRoomType(roomType);
            _info.setVoteNum(voterUids.Count);
            _info.setIsVoted(voterUids.Contains(_uid));
            return _info;
        }

        private ZALSALIO_EliteBattleRecordCamp _eliteCamp(int _index)
        {
            ZALSALIO_EliteBattleRecordCamp _camp = new ZALSALIO_EliteBattleRecordCamp();
            _camp.setScore(camps[_index].getScore());
            _camp.setWinCampIndex(winCampIndex < 0 ? -1 : winCampIndex == _index ? 1 : 0);
            foreach (ZALSALIO_NormalBattleRecordPlayerInfo _p in camps[_index].getPlayers())
            {
                ZALSALIO_EliteBattleRecordPlayerInfo _player = new ZALSALIO_EliteBattleRecordPlayerInfo();
                _player.setUid(_p.getUid());
                _player.setIcon(_p.getIcon());
                _player.setPlayerName(_p.getPlayerName());
                _player.setGrade(_p.getGrade());
                _player.setStarHonor(_p.getStarHonor());
                _player.setLegendScore(_p.getLegendScore());
                _player.setLineup(_p.getLineup());
                _player.setIconBgk(_p.getIconBgk());
                _camp.addPlayers(_player);
            }
            return _camp;
        }

        /// <summary>
        /// The messages as sRecord carries them.
        /// </summary>
        public string data()
        {
            int _size = 4;
            foreach (byte[] _package in _m_lPackages)
                _size += 2 + _package.Length;
            ALProtocolBuf _buf = ALProtocolBuf.allocate(_size);
            _buf.putInt(_m_lPackages.Count);
            foreach (byte[] _package in _m_lPackages)
            {
                _buf.putShort((short)_package.Length);
                foreach (byte _b in _package)
                    _buf.put(_b);
            }
            byte[] _plain = _buf.getBuf();

            MemoryStream _coded = new MemoryStream();
            byte[] _properties;
            using (LzmaStream _lzma = new LzmaStream(new LzmaEncoderProperties(), false, _coded))
            {
                _properties = _lzma.Properties;
                _lzma.Write(_plain, 0, _plain.Length);
            }
            MemoryStream _zipped = new MemoryStream();
            _zipped.Write(_properties, 0, _properties.Length);
            _zipped.Write(BitConverter.GetBytes((long)_plain.Length), 0, 8);
            byte[] _codedBytes = _coded.ToArray();
            _zipped.Write(_codedBytes, 0, _codedBytes.Length);
            return Convert.ToBase64String(_zipped.ToArray());
        }
    }
}
