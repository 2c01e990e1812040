/*
 * Tests the battle map's cell positions, the A* path search over a grid drawn as text, and the
 * player state machine's moves from a server state push through stage loading into battle. GridMap
 * gives the path searches a flat map where only '#' and cells off the grid block. assertSteps
 * checks any path found against that map one step at a time. Each result from DLAStar.findPath is
 * handed back with pushbackAstarRes once checked. The class is in the "EngineLoop" collection, so
 * xUnit does not run it in parallel with other classes there; this matters because the state test
 * resets the engine and replaces the singleton player info.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using ZALSALIO.p001_BasicOp;
using ZALSALIO.p002_MatchOp;

/// <summary>
/// The battle map grid (DLMapPos), path finding on it (DLAStar) and the player's match and battle
/// state as the game server's dealers move it.
/// </summary>
[Collection("EngineLoop")]
public class BattleMapTests
{
    /// <summary>
    /// A map of flat walkable ground with walls ('#'); row i of the text is z = i, column j is x = j.
    /// </summary>
    class GridMap : _IDLBasicMapData
    {
        /// <summary>
        /// Every row must be as long as row 0, because the width and the bounds check read only
        /// that row.
        /// </summary>
        readonly string[] _rows;

        public GridMap(params string[] _rows) { this._rows = _rows; }

        public int mapWidth { get { return _rows[0].Length; } }
        public int mapLength { get { return _rows.Length; } }

        bool wall(int _x, int _z)
        {
            // Any cell off the grid counts as a wall, so a search cannot step outside it. For
            // example, on a 7×5 map both (7, 0) and (0, 5) are blocked.
            return _x < 0 || _z < 0 || _z >= _rows.Length || _x >= _rows[0].Length || _rows[_z][_x] == '#';
        }

        public short getPointHeight(DLMapPos _pos) { return 0; }
        public short getPointHeight(int _x, int _y) { return 0; }
        public float getPosHeight(float _x, float _y, int _endX, int _endZ) { return 0f; }
        public short getShowPointHeight(DLMapPos _pos) { return 0; }
        public short getShowPointHeight(int _x, int _y) { return 0; }
        /// <summary>
        /// Height, weight, move type and the collide flag are ignored: only walls block, both for
        /// walking and for sight.
        /// </summary>
        public bool walkable(int _x, int _y, short _srcHeight, int _weight, EWCGMoveType _moveType, bool _ignoreCollide) { return !wall(_x, _y); }
        public bool viewable(int _x, int _y, short _srcHeight, EWCGMoveType _moveType) { return !wall(_x, _y); }
    }

    [Fact]
    public void MapPositionsSubtractMeasureAndKeyDictionariesByCell()
    {
        // a − b is (3, 4), which gives a squared distance of 9 + 16 = 25 and a distance of 5.
        DLMapPos a = new DLMapPos(7, 9);
        DLMapPos b = new DLMapPos(4, 5);

        DLMapPos offset = a - b;
        Assert.True(offset.equals(3, 4));
        Assert.True((b + offset).equals(a));
        Assert.Equal(25, DLMapPos.SqrDistance(a, b));
        // Distance's raw .v is expected to be 500 for that distance of 5.
        Assert.Equal(500, DLMapPos.Distance(a, b).v);
        Assert.Equal(new Vector3(7f, 0f, 9f), a.ToVector3());
        // A world point belongs to the nearest cell.
        Assert.True(new DLMapPos(new Vector3(3.6f, 2f, -1.4f)).equals(4, -1));

        // The lookup matches keys by cell value: (3, 4), built separately, is found through
        // offset, while (0, 0) is absent.
        Dictionary<DLMapPos, string> cells = new Dictionary<DLMapPos, string>();
        cells[new DLMapPos(3, 4)] = "offset";
        Assert.Equal("offset", cells[offset]);
        Assert.False(cells.ContainsKey(DLMapPos.zero));
    }

    /// <summary>
    /// Passes when each point after the first is walkable and lies exactly one cell from the one
    /// before, along x or along z only. The first point is not checked, and a path of zero or one
    /// point passes untouched.
    /// </summary>
    static void assertSteps(DLAStarRes _res, GridMap _map)
    {
        for (int i = 1; i < _res.pathPointList.Count; i++)
        {
            DLAstarPos pre = _res.pathPointList[i - 1];
            DLAstarPos cur = _res.pathPointList[i];
            Assert.Equal(1, System.Math.Abs(cur.x - pre.x) + System.Math.Abs(cur.z - pre.z));
            Assert.True(_map.walkable(cur.x, cur.z, 0, 0, EWCGMoveType.GROUND, false));
        }
    }

    [Fact]
    public void PathGoesAroundAWallAndAUnitWalksItStepByStep()
    {
        // The wall spans x = 2..4 on z = 2, which blocks the straight column x = 3, so the path
        // must go round at x = 1 or x = 5.
        GridMap map = new GridMap(
            ".......",
            ".......",
            "..###..",
            ".......",
            ".......");
        DLMapPos start = new DLMapPos(3, 0);
        DLMapPos end = new DLMapPos(3, 4);

        DLAStarRes res = DLAStar.findPath(start, end, map, 0, WCGFloatValue.zero, 1, EWCGMoveType.GROUND, false, 2);
        try
        {
            Assert.True(res.pathFound);
            // The list begins with the start cell itself, so its 9 points hold 8 steps.
            Assert.True(res.curPos().equals(start));
            DLAstarPos last = res.pathPointList[res.pathPointList.Count - 1];
            Assert.Equal(end.x, last.x);
            Assert.Equal(end.z, last.z);
            assertSteps(res, map);
            // Around a 3-cell wall: 4 steps along z and 2 sideways to pass it and 2 back.
            Assert.Equal(9, res.pathPointList.Count);

            // A unit walks the path one cell at a time until nothing is left.
            int steps = 0;
            // Each getNextPos call moves curPos on by one cell and returns that cell, so 8 calls
            // walk from start to end.
            while (res.pathDataEnable)
            {
                DLMapPos next = res.getNextPos(0, map, 1, EWCGMoveType.GROUND, false);
                Assert.True(next.equals(res.curPos()));
                steps++;
            }
            Assert.Equal(8, steps);
            Assert.True(res.curPos().equals(end));
        }
        finally
        {
            // Placed in finally so the result goes back to DLAStar even when an assertion throws.
            DLAStar.pushbackAstarRes(res);
        }
    }

    [Fact]
    public void StraightWalkableLineIsTakenAsItIsAndAWalledOffEndGivesTheNearestCell()
    {
        GridMap open = new GridMap(
            ".....",
            ".....",
            ".....");
        DLAStarRes line = DLAStar.findPath(new DLMapPos(0, 1), new DLMapPos(4, 1), open, 0, WCGFloatValue.zero, 1, EWCGMoveType.GROUND, false, 2);
        Assert.True(line.pathFound);
        // From (0, 1) to (4, 1) nothing is in the way, so the straight row of 4 steps plus the
        // start gives 5 points.
        Assert.Equal(5, line.pathPointList.Count);
        DLAStar.pushbackAstarRes(line);

        // Column x = 3 is walled on every row, so (4, 1) cannot be reached from (0, 1).
        GridMap closed = new GridMap(
            "...#.",
            "...#.",
            "...#.");
        DLAStarRes res = DLAStar.findPath(new DLMapPos(0, 1), new DLMapPos(4, 1), closed, 0, WCGFloatValue.zero, 1, EWCGMoveType.GROUND, false, 2);
        try
        {
            Assert.False(res.pathFound);
            // Even without a full path, the search returns one that ends at (2, 1), the reachable
            // cell nearest the end and two cells short of it.
            DLAstarPos last = res.pathPointList[res.pathPointList.Count - 1];
            Assert.Equal(2, last.x);
            Assert.Equal(1, last.z);
            assertSteps(res, closed);
        }
        finally
        {
            DLAStar.pushbackAstarRes(res);
        }
    }

    /// <summary>
    /// Builds a room holding one user per uid, in the order given; with no uids the room has no
    /// users.
    /// </summary>
    static ZALSALIO_002_010_RetNormalRoomInfo _room(params long[] _uids)
    {
        ZALSALIO_002_010_RetNormalRoomInfo room = new ZALSALIO_002_010_RetNormalRoomInfo();
        foreach (long uid in _uids)
        {
            ZALSALIO_002_010_NormalRoomUserInfo user = new ZALSALIO_002_010_NormalRoomUserInfo();
            user.setUid(uid);
            room.addUserInfo(user);
        }
        return room;
    }

    [Fact]
    public void ServerStateThenRoomLoadingThenBattleStartMoveThePlayerState()
    {
        // A reset engine loop on a fresh data path and a new player info make the state machine
        // start IDLE, whatever earlier tests left behind.
        EngineLoop.reset(GameRun.newDataPath());
        WCGSingleton<WCGPlayerMgr>.instance.playerInfo = new WCGPlayerInfo();
        WCGPlayerStateMachine machine = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine;
        Assert.Equal(EWCGUserClientState.IDLE, machine.curState.state);

        // The server says a match was found (as after login or a state push).
        ZALSALIO_001_005_RetUserState userState = new ZALSALIO_001_005_RetUserState();
        userState.setActionState((int)EWCGUserState.CONFIRMING);
        userState.setTeamState((int)EWCGUserTeamState.IDLE);
        // The user state is packed and handed to its dealer as a protocol buffer. The dealer sets
        // the client state to CONFIRMING and records the server's state alongside it.
        new WCGGSSubDealer_001_005_RetUserState().dealProtocol(null, new PelneVia.ALProtocolBuf(userState.makePackage()));
        Assert.Equal(EWCGUserClientState.CONFIRMING, machine.curState.state);
        Assert.Equal(EWCGUserState.CONFIRMING, machine.curState.serverState);
        // The battle cannot start before its stage is loaded.
        Assert.False(machine.tryChgToState(new WCGPlayerBattleState(0L)));

        // The room comes: the stage loads (as WCGGSSubDealer_002_010_RetNormalRoomInfo does it).
        WCGPlayerBattleLoadingState loading = new WCGPlayerBattleLoadingState(machine.curState.state, 0);
        Assert.True(machine.tryChgToState(loading));
        // While one loading state is current, a second one is refused.
        Assert.False(machine.tryChgToState(new WCGPlayerBattleLoadingState(machine.curState.state, 0)));
        bool loadStarted = false;
        // The player is not in the room: it is watched.
        loading.initState(_room(11, 12), () => loadStarted = true);
        Assert.True(loadStarted);
        Assert.Equal(EWCGUserClientState.OB_STATE, loading.realSate);

        // Finishing the load is what moves the machine to BATTLE_LOAD_DONE. Only after that is the
        // battle state accepted, and it also sets the server state to BATTLE.
        loading.setLoadingDone();
        Assert.Equal(EWCGUserClientState.BATTLE_LOAD_DONE, machine.curState.state);
        // As the battle start does it.
        Assert.True(machine.tryChgToState(new WCGPlayerBattleState(0L)));
        Assert.Equal(EWCGUserClientState.BATTLE, machine.curState.state);
        Assert.Equal(EWCGUserState.BATTLE, machine.curState.serverState);
    }
}
