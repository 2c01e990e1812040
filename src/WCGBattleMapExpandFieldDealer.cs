/*
 * Runs breadth-first searches over map cells outward from a start cell, using one reusable node
 * list as a queue, to mark cells seen or half seen, to find empty, buildable, placeable or
 * walkable cells, and to find a chain of occupied cells that can be pushed into a free one. Each
 * search resets the read cursor and the live count, seeds the eight neighbours (four orthogonal
 * direct nodes and four diagonal ones), then processes nodes in order while processing appends
 * more. Orthogonal nodes keep stepping straight, while diagonal ones step diagonally and spawn two
 * orthogonal rays, so every cell has a single path and rings come out nearest first. The static
 * direction tables are built once, lazily, by the lookup methods. All searches share the queue
 * fields, so one instance can run only one search at a time.
 */
using System;
using System.Collections.Generic;

public class WCGBattleMapExpandFieldDealer
{
    /// <summary>
    /// One queued search step, used by every search here. What depth means depends on the caller:
    /// the ring index in the area searches, always zero in the sight walk, and an accumulated
    /// weight in the push search.
    /// </summary>
    public class WCGBattleMapExpandDealNode
    {
        /// <summary>
        /// Grid cell this node stands on. The add methods store the position after the step, so a
        /// node added from (2,3) with step (1,0) holds (3,3).
        /// </summary>
        public int x;
        public int z;
        /// <summary>
        /// The step that led here. Direct nodes repeat it, diagonal nodes use it to pick their
        /// expand list, and the push search uses it to pick the five knock directions.
        /// </summary>
        public int dX;
        public int dZ;
        /// <summary>
        /// _PushActor overwrites this after processing, either with -1 for a blocked node or with
        /// the node's value plus the occupant's weight, and the backtrack in PushActor matches
        /// against that.
        /// </summary>
        public int depth;
        /// <summary>
        /// Height passed to the cell tests as the height of the step's source. The sight walk
        /// carries the viewer's height all the way out, while the other searches store the height
        /// of the cell the step left.
        /// </summary>
        public short prePHeight;
        /// <summary>
        /// True for nodes that only continue straight in their own direction, false for diagonal
        /// nodes that fan out.
        /// </summary>
        public bool isDirectly;
        public WCGBattleMapExpandDealNode()
        {

        }

        /// <summary>
        /// Overwrites every field, so pooled nodes in the search list can be reused without
        /// allocating.
        /// </summary>
        public void setValue(int _x, int _z, short _prePHeight, int _dX, int _dZ, bool _isDirectly, int _depth)
        {
            this.x = _x;
            this.z = _z;
            this.prePHeight = _prePHeight;
            this.dX = _dX;
            this.dZ = _dZ;
            this.isDirectly = _isDirectly;
            this.depth = _depth;
        }

        /// <summary>
        /// Allocation path, taken only when the pool has no object at the write index.
        /// </summary>
        public static WCGBattleMapExpandDealNode createNode(int _x, int _z, short _prePHeight, int _dX, int _dZ, bool _isDirectly, int _depth)
        {
            return new WCGBattleMapExpandDealNode() { x = _x, z = _z, prePHeight = _prePHeight, dX = _dX, dZ = _dZ, isDirectly = _isDirectly, depth = _depth };
        }

    }

    /// <summary>
    /// Read cursor into the search list: the node the current search processes next.
    /// </summary>
    private int _m_iDealIdx;
    /// <summary>
    /// Number of live nodes for the current search. Entries at or past this index are leftovers
    /// from earlier searches waiting to be reused.
    /// </summary>
    private int _m_iTotalCount;
    /// <summary>
    /// Scratch copy of a node's depth while the sight walk adjusts it.
    /// </summary>
    private int _m_tempDepth;
    /// <summary>
    /// Pooled queue storage. It only grows: searches reset the count instead of clearing it, so
    /// node objects are reused across calls.
    /// </summary>
    private List<WCGBattleMapExpandDealNode> _m_tempSearchList = new List<WCGBattleMapExpandDealNode>();
    /// <summary>
    /// Scratch position for the PushActor overloads that derive the target from the actor's centre.
    /// Each call overwrites it.
    /// </summary>
    private DLMapPos _m_tmpPos = new DLMapPos();

    /// <summary>
    /// Queues the next nodes from a processed node, giving every child the supplied height as its
    /// source height and the given depth. The sight walk passes the node's own source height, so
    /// the viewer's height flows unchanged down each ray.
    /// </summary>
    public void expandNode(WCGBattleMapMgr _map, WCGBattleMapExpandDealNode _dealNode, short _srcHeight, int _depth)
    {
        // A direct node spawns one child, one more step along its own direction.
        if (_dealNode.isDirectly)
        {
            addDirectNode(_dealNode.x, _dealNode.z, _srcHeight, _dealNode.dX, _dealNode.dZ, _depth);
        }
        else
        {
            // A diagonal node spawns the next diagonal cell as another diagonal node, plus its two
            // orthogonal parts as direct nodes. From (1,1) with step (1,1) this gives (2,2)
            // diagonal, (1,2) going up and (2,1) going right. A cell (a,b) in that quadrant is
            // therefore reached once, by min(a,b) diagonal steps followed by straight steps. The
            // lists for orthogonal steps hold one entry, so non-direct nodes must carry a diagonal
            // step.
            List<WCGDirInfo> expandList = GetExpandDirectionList(_dealNode.dX, _dealNode.dZ);
            addNode(_dealNode.x, _dealNode.z, _srcHeight, expandList[0], _depth);
            addDirectNode(_dealNode.x, _dealNode.z, _srcHeight, expandList[1], _depth);
            addDirectNode(_dealNode.x, _dealNode.z, _srcHeight, expandList[2], _depth);
        }
    }

    /// <summary>
    /// Same expansion, but children take the height of the processed node's own cell as their
    /// source height. Each later test therefore compares a cell with its immediate predecessor.
    /// </summary>
    public void expandNode(WCGBattleMapMgr _map, WCGBattleMapExpandDealNode _dealNode, int _depth)
    {
        short srcHeight = _map.getPointHeight(_dealNode.x, _dealNode.z);
        if (_dealNode.isDirectly)
        {
            addDirectNode(_dealNode.x, _dealNode.z, srcHeight, _dealNode.dX, _dealNode.dZ, _depth);
        }
        else
        {
            List<WCGDirInfo> expandList = GetExpandDirectionList(_dealNode.dX, _dealNode.dZ);
            addNode(_dealNode.x, _dealNode.z, srcHeight, expandList[0], _depth);
            addDirectNode(_dealNode.x, _dealNode.z, srcHeight, expandList[1], _depth);
            addDirectNode(_dealNode.x, _dealNode.z, srcHeight, expandList[2], _depth);
        }
    }

    public void addNode(int _x, int _y, short _pointHeight, WCGDirInfo _direction, int _depth)
    {
        addNode(_x, _y, _pointHeight, _direction.x, _direction.z, _depth);
    }

    /// <summary>
    /// Queues a diagonal-style node one step from (_x,_y). If the pool already holds an object at
    /// the write index it is overwritten, otherwise a new one is appended; either way the live
    /// count grows by one.
    /// </summary>
    public void addNode(int _x, int _y, short _pointHeight, int _dX, int _dZ, int _depth)
    {
        if (_m_iTotalCount >= _m_tempSearchList.Count)
        {
            _m_tempSearchList.Add(WCGBattleMapExpandDealNode.createNode(_x + _dX, _y + _dZ, _pointHeight, _dX, _dZ, false, _depth));
        }
        else
        {
            _m_tempSearchList[_m_iTotalCount].setValue(_x + _dX, _y + _dZ, _pointHeight, _dX, _dZ, false, _depth);
        }
        _m_iTotalCount++;
    }

    public void addDirectNode(int _x, int _y, short _pointHeight, WCGDirInfo _direction, int _depth)
    {
        addDirectNode(_x, _y, _pointHeight, _direction.x, _direction.z, _depth);
    }

    /// <summary>
    /// Same as addNode, but the node is marked direct, so it will only continue straight.
    /// </summary>
    public void addDirectNode(int _x, int _y, short _pointHeight, int _dX, int _dZ, int _depth)
    {
        if (_m_iTotalCount >= _m_tempSearchList.Count)
        {
            _m_tempSearchList.Add(WCGBattleMapExpandDealNode.createNode(_x + _dX, _y + _dZ, _pointHeight, _dX, _dZ, true, _depth));
        }
        else
        {
            _m_tempSearchList[_m_iTotalCount].setValue(_x + _dX, _y + _dZ, _pointHeight, _dX, _dZ, true, _depth);
        }
        _m_iTotalCount++;
    }

    public void addTargetDirectNode(int _x, int _y, short _prePHeight, WCGDirInfo _direction, int _depth)
    {
        addTargetDirectNode(_x, _y, _prePHeight, _direction.x, _direction.z, _depth);
    }

    /// <summary>
    /// Unlike addDirectNode, the node is placed on (_x,_y) itself with no step applied. The push
    /// search therefore judges the target cell first, and the stored direction picks the knock
    /// list.
    /// </summary>
    public void addTargetDirectNode(int _x, int _y, short _prePHeight, int _dX, int _dZ, int _depth)
    {
        if (_m_iTotalCount >= _m_tempSearchList.Count)
        {
            _m_tempSearchList.Add(WCGBattleMapExpandDealNode.createNode(_x, _y, _prePHeight, _dX, _dZ, true, _depth));
        }
        else
        {
            _m_tempSearchList[_m_iTotalCount].setValue(_x, _y, _prePHeight, _dX, _dZ, true, _depth);
        }
        _m_iTotalCount++;
    }

    /// <summary>
    /// Marks every cell reached from (_x,_y) within _radius as seen, and the first viewable cell
    /// beyond the radius on each ray as half seen. With _enter false the same walk calls the out
    /// methods instead. An origin off the map does nothing, and the origin cell itself is not
    /// marked here.
    /// </summary>
    public void ExpandFieldOfView(WCGBattleMapMgr _mapMgr, int _x, int _y, int _radius,EWCGMoveType _moveType, bool _enter)
    {
        _m_iDealIdx = 0;
        _m_iTotalCount = 0;

        WCGPointInfo pointInfo = _mapMgr.GetPointInfo(_x, _y);
        if (pointInfo == null) { return; }
        short height = pointInfo.height;
        // A blocked cell cuts off every cell whose single path runs through it. If diagonal (1,1)
        // is not viewable, no cell with both offsets at least 1 is reached, even where a route
        // around it exists.
        addDirectNode(_x, _y, height, up, 0);
        addDirectNode(_x, _y, height, down, 0);
        addDirectNode(_x, _y, height, left, 0);
        addDirectNode(_x, _y, height, right, 0);
        addNode(_x, _y, height, up_left, 0);
        addNode(_x, _y, height, up_right, 0);
        addNode(_x, _y, height, down_left, 0);
        addNode(_x, _y, height, down_right, 0);
        // The loop reads _m_iTotalCount on each pass, so nodes queued during processing are picked
        // up until the queue drains.
        while (_m_iDealIdx < _m_iTotalCount)
        {
            _ExpandFieldOfView(_mapMgr, _x, _y, _radius, _moveType, _m_tempSearchList[_m_iDealIdx], _enter);
            _m_iDealIdx++;
        }
    }

    /// <summary>
    /// Handles one sight node. A cell that is not viewable from the carried height ends its ray
    /// without any mark.
    /// </summary>
    public void _ExpandFieldOfView(WCGBattleMapMgr _mapMgr, int _initX, int _initY, int _radius, EWCGMoveType _moveType, WCGBattleMapExpandDealNode _dealNode, bool _enter)
    {
        this._m_tempDepth = _dealNode.depth;
        if (!_mapMgr.viewable(_dealNode.x, _dealNode.z, _dealNode.prePHeight, _moveType))
        {
            return;
        }
        // The two increments turn depth into a flag. Inside the radius depth stays 0, and the
        // first cell outside goes from 0 to 1 here and from 1 to 2 below. With radius 2 going up
        // from (0,0), (0,1) and (0,2) have squared distances 1 and 4, not above 4, so they stay 0;
        // (0,3) has 9, ends at 2 and is half seen.
        if (WCGVector.SqrDistance(_dealNode.x,_dealNode.z,_initX,_initY) > _radius*_radius)
        {
            this._m_tempDepth++;
        }
        // Any depth already raised is pushed to at least 2, so only depth 0 reaches the full-sight
        // branch.
        if (this._m_tempDepth > 0)
        {
            this._m_tempDepth++;
        }
        if (this._m_tempDepth <= 1)
        {
            if (_enter)
            {
                _mapMgr.enterSeePoint(_dealNode.x, _dealNode.z, false);
            }
            else
            {
                _mapMgr.outSeePoint(_dealNode.x, _dealNode.z, false);
            }
        }
        else
        {
            if (_enter)
            {
                _mapMgr.enterHalfSeePoint(_dealNode.x, _dealNode.z, false);
            }
            else
            {
                _mapMgr.outHalfSeePoint(_dealNode.x, _dealNode.z, false);
            }
            // A half-seen cell is the edge of its ray, so it is not expanded.
            return;
        }
        // Children keep depth 0 and the viewer's height.
        expandNode(_mapMgr, _dealNode, _dealNode.prePHeight, this._m_tempDepth);
    }

    /// <summary>
    /// Collects up to _count empty cells around (_x,_y) into _recList, the origin first and then
    /// ring by ring outward. The limit is compared with the list's whole Count, so entries the
    /// caller already added count too. Here a _groupId of 0 means no area filter. A null list or an
    /// origin off the map returns without searching.
    /// </summary>
    public void tryGetExpandEmptyPoint(WCGBattleMapMgr _mapMgr, int _x, int _y, EWCGMoveType _moveType, int _count, List<DLMapPos> _recList, int _groupId, int _searchDepth = -1)
    {
        if (_recList == null) return;
        WCGPointInfo pointInfo = _mapMgr.GetPointInfo(_x, _y);
        if (pointInfo == null) return;
        // The origin is judged with its own height as source height, before any node is queued.
        _tryJudgeExpandEmptyPoint(_mapMgr, _moveType, pointInfo, _count, _recList, _groupId);
        short height = pointInfo.height;


        _m_iDealIdx = 0;
        _m_iTotalCount = 0;
        addDirectNode(_x, _y, height, up, 0);
        addDirectNode(_x, _y, height, down, 0);
        addDirectNode(_x, _y, height, left, 0);
        addDirectNode(_x, _y, height, right, 0);
        addNode(_x, _y, height, up_left, 0);
        addNode(_x, _y, height, up_right, 0);
        addNode(_x, _y, height, down_left, 0);
        addNode(_x, _y, height, down_right, 0);
        // Stops once enough cells are found, even if nodes are left in the queue.
        while (_m_iDealIdx < _m_iTotalCount && _recList.Count < _count)
        {
            _tryGetExpandEmptyPoint(_mapMgr, _moveType, _m_tempSearchList[_m_iDealIdx], _count, _recList, _groupId, _searchDepth);
            _m_iDealIdx++;
        }
    }

    /// <summary>
    /// Adds the origin if it is walkable ignoring collisions, lies inside area _groupId when that
    /// is non-zero, and is empty for this move type.
    /// </summary>
    public void _tryJudgeExpandEmptyPoint(WCGBattleMapMgr _mapMgr, EWCGMoveType _moveType, WCGPointInfo _point, int _count, List<DLMapPos> _recList, int _groupId)
    {
        if (_recList == null) return;
        if (_point == null||!_point.walkableIgnoreCollide(_point.height,_moveType)) return;

        if (_groupId!=0)
        {
            WCGArea area = _point.GetBelongArea(_groupId);
            if (area == null) return;
        }

        if (_point.isMoveAbleEmpty(_point.height, _moveType))
        {
            _recList.Add(new DLMapPos(_point.Pos));
        }
    }

    /// <summary>
    /// Judges one queued cell. A cell off the map, not walkable from the source height, or outside
    /// the group's area ends that ray. A walkable cell is recorded if it is empty and is expanded
    /// either way, so the search passes through occupied cells.
    /// </summary>
    public void _tryGetExpandEmptyPoint(WCGBattleMapMgr _mapMgr, EWCGMoveType _moveType, WCGBattleMapExpandDealNode _dealNode, int _count, List<DLMapPos> _recList, int _groupId, int _searchDepth = -1)
    {
        if (_recList == null) return;
        WCGPointInfo pointInfo = _mapMgr.GetPointInfo(_dealNode.x, _dealNode.z);
        if (pointInfo == null || !pointInfo.walkableIgnoreCollide(_dealNode.prePHeight, _moveType)) return;

        if (_groupId != 0)
        {
            WCGArea area = _mapMgr.GetBelongArea(_dealNode.x, _dealNode.z, _groupId);
            if (area == null) return;
        }

        if (pointInfo.isMoveAbleEmpty(_dealNode.prePHeight, _moveType))
        {
            _recList.Add(new DLMapPos(_dealNode.x, _dealNode.z));
        }

        // With _searchDepth 2, ring 1 nodes have depth 0 and ring 2 nodes depth 1, and both
        // expand. Ring 3 nodes have depth 2 and are judged but not expanded, so rings up to
        // _searchDepth + 1 are examined. A value of 0 or less sets no limit.
        if (_searchDepth > 0 && _dealNode.depth >= _searchDepth) return;
        expandNode(_mapMgr, _dealNode, _dealNode.depth + 1);
    }

    /// <summary>
    /// Passes -1 as the group, which means no area filter in the single-result search.
    /// </summary>
    public DLMapPos tryGetSingleExpandEmptyPoint(WCGBattleMapMgr _mapMgr, DLMapPos _pos, EWCGMoveType _moveType, int _searchDepth = -1)
    {
        return tryGetSingleExpandEmptyPoint(_mapMgr, _pos.x, _pos.z, _moveType,-1,_searchDepth);
    }

    /// <summary>
    /// Returns the nearest empty cell, checking the origin first and then ring by ring, or null if
    /// none is reached. Unlike tryGetExpandEmptyPoint, this search uses -1 to mean no area filter.
    /// </summary>
    public DLMapPos tryGetSingleExpandEmptyPoint(WCGBattleMapMgr _mapMgr, int _x, int _y, EWCGMoveType _moveType, int _groupId =-1, int _searchDepth = -1)
    {
        WCGPointInfo pointInfo = _mapMgr.GetPointInfo(_x, _y);
        if (pointInfo == null) return null;
        DLMapPos tempDL = null;
        tempDL = _tryJudgeSingleExpandEmptyPoint(_mapMgr, _moveType, pointInfo, _groupId);
        // ReferenceEquals tests for null by reference and bypasses any == overload on DLMapPos.
        if (!ReferenceEquals(null, tempDL)) return tempDL;
        short height = pointInfo.height;

        _m_iDealIdx = 0;
        _m_iTotalCount = 0;
        addDirectNode(_x, _y, height, up, 0);
        addDirectNode(_x, _y, height, down, 0);
        addDirectNode(_x, _y, height, left, 0);
        addDirectNode(_x, _y, height, right, 0);
        addNode(_x, _y, height, up_left, 0);
        addNode(_x, _y, height, up_right, 0);
        addNode(_x, _y, height, down_left, 0);
        addNode(_x, _y, height, down_right, 0);
        // Returns at the first hit, so ties within a ring go to the node queued earlier. In ring 1
        // that means the orthogonal seeds, up first, win over the diagonals.
        while (_m_iDealIdx < _m_iTotalCount )
        {
            tempDL = _tryGetSingleExpandEmptyPoint(_mapMgr, _moveType, _m_tempSearchList[_m_iDealIdx], _groupId, _searchDepth);
            if (!ReferenceEquals(null, tempDL)) return tempDL;
            _m_iDealIdx++;
        }
        return null;
    }

    /// <summary>
    /// Origin test for the single search: walkable ignoring collisions, inside the group's area
    /// when a group is given, and empty.
    /// </summary>
    public DLMapPos _tryJudgeSingleExpandEmptyPoint(WCGBattleMapMgr _mapMgr, EWCGMoveType _moveType, WCGPointInfo _point,int _groupId)
    {
        if (_point == null || !_point.walkableIgnoreCollide(_point.height, _moveType)) return null;
        if (_groupId != -1)
        {
            WCGArea area = _point.GetBelongArea(_groupId);
            if (area == null) return null;
        }
        if (_point.isMoveAbleEmpty(_point.height, _moveType))
        {
            return new DLMapPos(_point.Pos);
        }
        return null;
    }

    /// <summary>
    /// Like the multi-result node test, but returns the first empty cell. Being outside the group's
    /// area ends the ray as well as ruling out the match.
    /// </summary>
    public DLMapPos _tryGetSingleExpandEmptyPoint(WCGBattleMapMgr _mapMgr, EWCGMoveType _moveType, WCGBattleMapExpandDealNode _dealNode, int _groupId, int _searchDepth = -1)
    {
        WCGPointInfo pointInfo = _mapMgr.GetPointInfo(_dealNode.x, _dealNode.z);
        if (pointInfo == null || !pointInfo.walkableIgnoreCollide(_dealNode.prePHeight, _moveType)) return null;

        if (_groupId != -1)
        {
            WCGArea area = _mapMgr.GetBelongArea(_dealNode.x, _dealNode.z, _groupId);
            if (area == null) return null;
        }

        if (pointInfo.isMoveAbleEmpty(_dealNode.prePHeight, _moveType))
        {
            return new DLMapPos(_dealNode.x, _dealNode.z);
        }

        if (_searchDepth > 0 && _dealNode.depth >= _searchDepth) return null;
        expandNode(_mapMgr, _dealNode, _dealNode.depth + 1);
        return null;
    }

    /// <summary>
    /// Finds the nearest cell where the actor can be built, origin first and then ring by ring,
    /// using the actor's move type for walkability. With _groupId -1, Buildable is tested without a
    /// group; otherwise the cell must also be in the group's area.
    /// </summary>
    public DLMapPos tryGetBuildAbleExpandEmptyPoint(WCGBattleMapMgr _mapMgr, int _x, int _y, WCGActorRefObj _actorRef, int _groupId ,int _searchDepth = -1)
    {
        #region dealFirstTime

        WCGPointInfo pointInfo = _mapMgr.GetPointInfo(_x, _y);
        if (pointInfo == null) return null;
        DLMapPos tempDL = null;
        tempDL = _tryJudgeBuildAbleExpandEmptyPoint(_mapMgr, _actorRef, pointInfo, _groupId);
        if (!ReferenceEquals(null, tempDL)) return tempDL;
        short height = pointInfo.height;

        _m_iDealIdx = 0;
        _m_iTotalCount = 0;
        addDirectNode(_x, _y, height, up, 0);
        addDirectNode(_x, _y, height, down, 0);
        addDirectNode(_x, _y, height, left, 0);
        addDirectNode(_x, _y, height, right, 0);
        addNode(_x, _y, height, up_left, 0);
        addNode(_x, _y, height, up_right, 0);
        addNode(_x, _y, height, down_left, 0);
        addNode(_x, _y, height, down_right, 0);

        #endregion

        #region dealNode

        while (_m_iDealIdx < _m_iTotalCount)
        {
            tempDL = _tryGetBuildAbleExpandEmptyPoint(_mapMgr, _actorRef, _m_tempSearchList[_m_iDealIdx],_groupId, _searchDepth);
            if (!ReferenceEquals(null, tempDL)) return tempDL;
            _m_iDealIdx++;
        }

        #endregion

        return null;
    }


    /// <summary>
    /// Origin test for the build search, with the same group rule as the node test below.
    /// </summary>
    public DLMapPos _tryJudgeBuildAbleExpandEmptyPoint(WCGBattleMapMgr _mapMgr, WCGActorRefObj _actorRef, WCGPointInfo _point , int _groupId)
    {
        if (_point == null || !_point.walkableIgnoreCollide(_point.height,_actorRef.move_type)) return null;
        if (_groupId != -1)
        {
            if (_point.InGroupArea(_groupId) && _mapMgr.Buildable(_point.Pos.x, _point.Pos.z, _actorRef, _groupId))
            {
                return new DLMapPos(_point.Pos);
            }
        }
        else
        {
            if (_mapMgr.Buildable(_point.Pos.x, _point.Pos.z, _actorRef))
            {
                return new DLMapPos(_point.Pos);
            }
        }
        return null;
    }

    /// <summary>
    /// Node test for the build search. Unlike the empty-cell searches, a walkable cell that is
    /// outside the group's area or not buildable still expands, so the search can cross other areas
    /// to reach a valid cell farther out.
    /// </summary>
    public DLMapPos _tryGetBuildAbleExpandEmptyPoint(WCGBattleMapMgr _mapMgr, WCGActorRefObj _actorRef, WCGBattleMapExpandDealNode _dealNode, int _groupId, int _searchDepth = -1)
    {
        WCGPointInfo pointInfo = _mapMgr.GetPointInfo(_dealNode.x, _dealNode.z);
        if (pointInfo == null || !pointInfo.walkableIgnoreCollide(_dealNode.prePHeight, _actorRef.move_type)) return null;

        if (_groupId != -1)
        {
            if (_mapMgr.InGroupArea(_dealNode.x, _dealNode.z, _groupId) && _mapMgr.Buildable(_dealNode.x, _dealNode.z, _actorRef, _groupId))
            {
                return new DLMapPos(_dealNode.x, _dealNode.z);
            }
        }
        else 
        {
            if (_mapMgr.Buildable(_dealNode.x, _dealNode.z, _actorRef))
            {
                return new DLMapPos(_dealNode.x, _dealNode.z);
            }
        }

        if (_searchDepth > 0 && _dealNode.depth >= _searchDepth) return null;
        expandNode(_mapMgr, _dealNode, _dealNode.depth + 1);
        return null;
    }


    /// <summary>
    /// Finds the nearest walkable empty cell for the move type, origin first and then outward,
    /// optionally inside group _groupId, where -1 means any area.
    /// </summary>
    public DLMapPos tryGetPutAbleExpandEmptyPoint(WCGBattleMapMgr _mapMgr, int _x, int _y, EWCGMoveType _moveType, int _groupId =-1, int _searchDepth = -1)
    {
        #region dealFirstTime

        WCGPointInfo pointInfo = _mapMgr.GetPointInfo(_x, _y);
        if (pointInfo == null) return null;
        DLMapPos tempDL = null;
        tempDL = _tryJudgePutAbleExpandEmptyPoint(_mapMgr, _moveType, pointInfo, _groupId);
        if (!ReferenceEquals(null, tempDL)) return tempDL;
        short height = pointInfo.height;

        _m_iDealIdx = 0;
        _m_iTotalCount = 0;
        addDirectNode(_x, _y, height, up, 0);
        addDirectNode(_x, _y, height, down, 0);
        addDirectNode(_x, _y, height, left, 0);
        addDirectNode(_x, _y, height, right, 0);
        addNode(_x, _y, height, up_left, 0);
        addNode(_x, _y, height, up_right, 0);
        addNode(_x, _y, height, down_left, 0);
        addNode(_x, _y, height, down_right, 0);

        #endregion

        #region dealNode

        while (_m_iDealIdx < _m_iTotalCount)
        {
            tempDL = _tryGetPutAbleExpandEmptyPoint(_mapMgr, _moveType, _m_tempSearchList[_m_iDealIdx], _groupId, _searchDepth);
            if (!ReferenceEquals(null, tempDL)) return tempDL;
            _m_iDealIdx++;
        }

        #endregion

        return null;
    }

    /// <summary>
    /// Origin test for the placement search. The group check and the emptiness check are combined
    /// in one condition.
    /// </summary>
    public DLMapPos _tryJudgePutAbleExpandEmptyPoint(WCGBattleMapMgr _mapMgr, EWCGMoveType _moveType, WCGPointInfo _point, int _groupId)
    {
        if (_point == null || !_point.walkableIgnoreCollide(_point.height,_moveType)) return null;

        if (_groupId != -1)
        {
            if (_point.InGroupArea(_groupId) && _point.isMoveAbleEmpty(_point.height,_moveType))
            {
                return new DLMapPos(_point.Pos);
            }
        }
        else
        {

            if (_point.isMoveAbleEmpty(_point.height, _moveType))
            {
                return new DLMapPos(_point.Pos);
            }
        }
        return null;
    }

    /// <summary>
    /// Node test for the placement search. A cell outside the area still expands, unlike in
    /// _tryGetSingleExpandEmptyPoint, where it ends the ray.
    /// </summary>
    public DLMapPos _tryGetPutAbleExpandEmptyPoint(WCGBattleMapMgr _mapMgr, EWCGMoveType _moveType, WCGBattleMapExpandDealNode _dealNode, int _groupId, int _searchDepth = -1)
    {
        WCGPointInfo pointInfo = _mapMgr.GetPointInfo(_dealNode.x, _dealNode.z);
        if (pointInfo == null || !pointInfo.walkableIgnoreCollide(_dealNode.prePHeight, _moveType)) return null;

        if (_groupId != -1)
        {
            if (_mapMgr.InGroupArea(_dealNode.x, _dealNode.z, _groupId) && pointInfo.isMoveAbleEmpty(_dealNode.prePHeight, _moveType))
            {
                return new DLMapPos(_dealNode.x, _dealNode.z);
            }

        }
        else
        {
            if (pointInfo.isMoveAbleEmpty(_dealNode.prePHeight, _moveType))
            {
                return new DLMapPos(_dealNode.x, _dealNode.z);
            }
        }

        if (_searchDepth > 0 && _dealNode.depth >= _searchDepth) return null;
        expandNode(_mapMgr, _dealNode, _dealNode.depth + 1);
        return null;
    }

    /// <summary>
    /// Finds the nearest cell that passes walkable for the given weight, origin first and then
    /// outward. A cell that is walkable only when collisions are ignored is passed through and
    /// expanded.
    /// </summary>
    public DLMapPos tryGetTakeAbleExpandPoint(WCGBattleMapMgr _mapMgr, int _x, int _y, EWCGMoveType _moveType,int _weight, int _searchDepth = -1)
    {
        #region dealFirstTime

        WCGPointInfo pointInfo = _mapMgr.GetPointInfo(_x, _y);
        if (pointInfo == null) return null;
        DLMapPos tempDL = null;
        tempDL = _tryJudgeTakeAbleExpandPoint(_mapMgr, _moveType, pointInfo, _weight);
        if (!ReferenceEquals(null, tempDL)) return tempDL;
        short height = pointInfo.height;

        _m_iDealIdx = 0;
        _m_iTotalCount = 0;
        addDirectNode(_x, _y, height, up, 0);
        addDirectNode(_x, _y, height, down, 0);
        addDirectNode(_x, _y, height, left, 0);
        addDirectNode(_x, _y, height, right, 0);
        addNode(_x, _y, height, up_left, 0);
        addNode(_x, _y, height, up_right, 0);
        addNode(_x, _y, height, down_left, 0);
        addNode(_x, _y, height, down_right, 0);

        #endregion

        #region dealNode

        while (_m_iDealIdx < _m_iTotalCount )
        {
            tempDL = _tryJudgeTakeAbleExpandPoint(_mapMgr, _moveType, _m_tempSearchList[_m_iDealIdx], _weight,_searchDepth);
            if (!ReferenceEquals(null, tempDL)) return tempDL;
            _m_iDealIdx++;
        }

        #endregion

        return null;
    }

    /// <summary>
    /// Origin test. The caller has already ruled out a null point.
    /// </summary>
    public DLMapPos _tryJudgeTakeAbleExpandPoint(WCGBattleMapMgr _mapMgr, EWCGMoveType _moveType, WCGPointInfo _point, int _weight)
    {
        if (_point.walkable(_point.height,_weight,_moveType,false))
        {
            return new DLMapPos(_point.Pos);
        }
        return null;
    }

    /// <summary>
    /// Node test for the take search. A cell that fails walkability even with collisions ignored
    /// ends the ray.
    /// </summary>
    public DLMapPos _tryJudgeTakeAbleExpandPoint(WCGBattleMapMgr _mapMgr, EWCGMoveType _moveType, WCGBattleMapExpandDealNode _dealNode, int _weight, int _searchDepth = -1)
    {
        WCGPointInfo pointInfo = _mapMgr.GetPointInfo(_dealNode.x, _dealNode.z);
        if (pointInfo == null || !pointInfo.walkableIgnoreCollide( _dealNode.prePHeight, _moveType)) return null;

        if (pointInfo.walkable(_dealNode.prePHeight, _weight, _moveType, false))
        {
            return new DLMapPos(_dealNode.x, _dealNode.z);
        }

        if (_searchDepth > 0 && _dealNode.depth >= _searchDepth) return null;
        expandNode(_mapMgr, _dealNode, _dealNode.depth + 1);
        return null;
    }

    /// <summary>
    /// Pushes starting from the cell next to the actor's centre in _direction, using the actor's
    /// own weight.
    /// </summary>
    public bool PushActor(WCGBattleMapMgr _mapMgr, WCGActorLogic _fromActor, DLMapPos _direction, List<WCGPointInfo> _recPushList)
    {
        if (_fromActor == null) return false;
        // Writes the shared scratch position, which the main overload then uses as the target.
        _m_tmpPos.x = _fromActor.CenterPos.x + _direction.x;
        _m_tmpPos.z = _fromActor.CenterPos.z + _direction.z;
        return PushActor(_mapMgr, _fromActor, _fromActor.ActorRef.weight, _m_tmpPos, _direction.x, _direction.z, _recPushList);
    }

    public bool PushActor(WCGBattleMapMgr _mapMgr, WCGActorLogic _fromActor, WCGDirInfo _direction, List<WCGPointInfo> _recPushList)
    {
        if (_fromActor == null) return false;
        _m_tmpPos.x = _fromActor.CenterPos.x + _direction.x;
        _m_tmpPos.z = _fromActor.CenterPos.z + _direction.z;
        return PushActor(_mapMgr, _fromActor, _fromActor.ActorRef.weight, _m_tmpPos, _direction.x, _direction.z, _recPushList);
    }

    /// <summary>
    /// A null direction becomes (0,0), which makes the main overload try all four orthogonal
    /// directions from the target.
    /// </summary>
    public bool PushActor(WCGBattleMapMgr _mapMgr, WCGActorLogic _fromActor, int _weight, DLMapPos _targetPos, DLMapPos _direction, List<WCGPointInfo> _recPushList)
    {
        if (ReferenceEquals(null, _direction)) return PushActor(_mapMgr, _fromActor, _weight, _targetPos, 0, 0, _recPushList);
        return PushActor(_mapMgr, _fromActor, _weight, _targetPos, _direction.x, _direction.z, _recPushList);
    }

    public bool PushActor(WCGBattleMapMgr _mapMgr, WCGActorLogic _fromActor, int _weight, DLMapPos _targetPos, WCGDirInfo _direction, List<WCGPointInfo> _recPushList)
    {
        return PushActor(_mapMgr, _fromActor, _weight, _targetPos, _direction.x, _direction.z, _recPushList);
    }

    /// <summary>
    /// Searches for a free cell that the occupants around _targetPos can be pushed into. On success
    /// it fills _recPushList and returns true; it returns false if the queue drains or the work cap
    /// is reached.
    /// </summary>
    public bool PushActor(WCGBattleMapMgr _mapMgr, WCGActorLogic _fromActor, int _weight, DLMapPos _targetPos, int _dX, int _dZ, List<WCGPointInfo> _recPushList)
    {

        // A target cell off the map cannot take a push, so the search fails at once.
        WCGPointInfo targetInfo = _mapMgr.GetPointInfo(_targetPos);
        if (targetInfo == null) return false;
        // The target cell's own height is the source height for the seed nodes.
        short srcHeight = targetInfo.height;
        _m_iDealIdx = 0;
        _m_iTotalCount = 0;
        // With no direction, the target is seeded four times, once per orthogonal direction, all
        // on the target cell itself.
        if (_dX == 0 && _dZ == 0)
        {
            addTargetDirectNode(_targetPos.x, _targetPos.z, srcHeight, up, 0);
            addTargetDirectNode(_targetPos.x, _targetPos.z, srcHeight, down, 0);
            addTargetDirectNode(_targetPos.x, _targetPos.z, srcHeight, left, 0);
            addTargetDirectNode(_targetPos.x, _targetPos.z, srcHeight, right, 0);
        }
        else
        {
            addTargetDirectNode(_targetPos.x, _targetPos.z, srcHeight, _dX, _dZ, 0);
        }
        while (_m_iDealIdx < _m_iTotalCount)
        {
            if (_PushActor(_mapMgr, _fromActor, _weight, _m_tempSearchList[_m_iDealIdx]))
            {
                // Rebuilds the chain from the free cell back to the target. The list is cleared
                // first, so it holds only this chain, ordered from the free cell to the target.
                _recPushList.Clear();
                WCGBattleMapExpandDealNode endNode = _m_tempSearchList[_m_iDealIdx];
                WCGPointInfo curPoint = _mapMgr.GetPointInfo(endNode.x, endNode.z);
                int curdepth = endNode.depth;
                _recPushList.Add(curPoint);

                WCGBattleMapExpandDealNode temp = null;
                // Walks backward through the queue. A node's parent was queued earlier, sits next
                // to it, and after processing has a depth equal to the child's inherited depth, so
                // matching on adjacency and depth finds it.
                for (int i = _m_iDealIdx - 1; i >= 0; i--)
                {
                    temp = _m_tempSearchList[i];
                    if (Math.Abs(temp.x - endNode.x) <= 1 && Math.Abs(temp.z - endNode.z) <= 1 && temp.depth == curdepth)
                    {
                        endNode = temp;
                        curPoint = _mapMgr.GetPointInfo(temp.x, temp.z);
                        // Sets the expected depth to the parent's own inherited value by removing
                        // the parent's occupant weight. Example pushing up: the target (0,1) holds
                        // weight 2, so its node becomes depth 2 and its children get depth 2. If
                        // child (0,2) is empty, the backtrack adds (0,2), finds the target node at
                        // depth 2, adds it, and then expects 0.
                        curdepth = temp.depth- curPoint.getActor(_fromActor.ActorRef.move_type).ActorRef.weight;
                        _recPushList.Add(curPoint);
                    }
                }

                return true;
            }


            // Gives up once the node at index 650 has been processed, even with nodes left. Cells
            // are not marked visited, so a cell can be queued more than once, and this cap is what
            // limits the work.
            if (_m_iDealIdx >= 650) {
                return false;
            }
            _m_iDealIdx++;
        }
        return false;
    }

    /// <summary>
    /// Judges one push node. It returns true when the cell is empty for the actor's move type. An
    /// occupied cell that passes walkable for _weight is expanded with the occupant's weight added
    /// to the depth; any other cell is a dead end.
    /// </summary>
    protected bool _PushActor(WCGBattleMapMgr _mapMgr, WCGActorLogic _fromActor, int _weight, WCGBattleMapExpandDealNode _dealNode)
    {
        WCGPointInfo pointInfo  = _mapMgr.GetPointInfo(_dealNode.x, _dealNode.z);
        if (pointInfo == null) return false;

        if (pointInfo.isMoveAbleEmpty(_dealNode.prePHeight,_fromActor.ActorRef.move_type))
        {       
            return true;
        }

        if (!pointInfo.walkable(_dealNode.prePHeight,_weight,_fromActor.ActorRef.move_type, _fromActor.IgnoreCollide))
        {
            // -1 records that this node was blocked.
            _dealNode.depth = -1;
            return false;
        }
        // Children get the accumulated weight as their depth and this cell's height as their
        // source height. The node's own depth is then raised to the same value so the backtrack
        // can find it.
        expandPushNode(_dealNode, pointInfo.height, pointInfo.getActor(_fromActor.ActorRef.move_type).weight+_dealNode.depth);
        _dealNode.depth = pointInfo.getActor(_fromActor.ActorRef.move_type).weight + _dealNode.depth;
        return false;
    }

    /// <summary>
    /// Queues five direct nodes from the processed node: the five neighbours that do not point back
    /// against its step. A node whose step matches no direction is not expanded.
    /// </summary>
    public void expandPushNode(WCGBattleMapExpandDealNode _dealNode, short _dealNodeHeight, int _depth)
    {
        // No more nodes are added once 650 are live. The check comes before the five adds, so the
        // count can reach 654.
        if (_m_iTotalCount >= 650|| _dealNode == null) return;
        List<WCGDirInfo> _knockList = GetKnockDirectionList(_dealNode.dX, _dealNode.dZ);
        if (ReferenceEquals(_knockList, null)) return;
        addDirectNode(_dealNode.x, _dealNode.z, _dealNodeHeight, _knockList[0], _depth);
        addDirectNode(_dealNode.x, _dealNode.z, _dealNodeHeight, _knockList[1], _depth);
        addDirectNode(_dealNode.x, _dealNode.z, _dealNodeHeight, _knockList[2], _depth);
        addDirectNode(_dealNode.x, _dealNode.z, _dealNodeHeight, _knockList[3], _depth);
        addDirectNode(_dealNode.x, _dealNode.z, _dealNodeHeight, _knockList[4], _depth);
    }

    /// <summary>
    /// Wraps the integer distances as WCGFloatValue and delegates.
    /// </summary>
    public DLMapPos CenterPushActorDisFromCenter(WCGBattleMapMgr _mapMgr, DLMapPos _centerPos, WCGActorLogic _actor, int _weight, int _distance, int _maxMoveDis, List<WCGPointInfo> _recPushList, out WCGFloatValue _realMovDis)
    {
        return CenterPushActorDisFromCenter(_mapMgr, _centerPos, _actor, _weight, WCGFloatValue.makeFromValue(_distance), WCGFloatValue.makeFromValue(_maxMoveDis), _recPushList, out _realMovDis);
    }

    /// <summary>
    /// Moves _actor along the line from _centerPos through it, so that it ends at _distance from
    /// the centre but moves no more than _maxMoveDis. It walks the grid line toward that spot,
    /// stops at the first cell off the map or not walkable, and tries to push occupants out of the
    /// final cell. It returns the cell to move to, or null if the actor cannot move, and
    /// _recPushList receives the push chain.
    /// </summary>
    public DLMapPos CenterPushActorDisFromCenter(WCGBattleMapMgr _mapMgr, DLMapPos _centerPos, WCGActorLogic _actor, int _weight, WCGFloatValue _distance, WCGFloatValue _maxMoveDis, List<WCGPointInfo> _recPushList, out WCGFloatValue _realMovDis)
    {
        // WCGFloatValue is a struct, so this copies the cap; the setValue below writes only into
        // _realMovDis, never into the caller's _maxMoveDis.
        _realMovDis = _maxMoveDis;
        if (_actor == null) return null;
        DLMapPos pos = _actor.CenterPos;

        WCGVector vector;
        vector = new WCGVector();
        vector.x = new WCGFloatValue(pos.x - _centerPos.x);
        vector.z = new WCGFloatValue(pos.z - _centerPos.z);
        WCGFloatValue orignalDis = WCGVector.Distance(vector);
        // An actor on the centre has no direction from it, so its forward vector is normalised and
        // used instead.
        if (orignalDis.v==0)
        {
            vector.x = new WCGFloatValue(_actor.Forward.x);
            vector.z = new WCGFloatValue(_actor.Forward.z);
            vector = vector.normalized;
            orignalDis.setValue(0);
        }
        else
        {
            // Divides by the distance to get a unit vector from the centre toward the actor.
            vector.x = vector.x.div(orignalDis);
            vector.z = vector.z.div(orignalDis);
        }

        DLMapPos targetPos = new DLMapPos();

        // The planned move length is the gap between the current and the wanted distance,
        // whichever way the actor goes.
        _realMovDis.setValue(orignalDis.sub(_distance).abs());

        // Clamps the move. Example: an actor 5 from the centre with wanted distance 1 and cap 2
        // has a gap of 4, which exceeds 2. The move becomes 2, and because the actor is farther
        // than wanted, the target distance becomes 5 - 2 = 3. An actor at 1 wanting 5 would get 1
        // + 2 = 3.
        if (_realMovDis.v > _maxMoveDis.v)
        {
            _realMovDis = _maxMoveDis;
            if (orignalDis.v > _distance.v)
            {
                _distance = orignalDis.sub(_maxMoveDis);
            }
            else
            {
                _distance = orignalDis.add(_maxMoveDis);
            }
        }



        // The target cell is the centre plus the unit vector times the final distance, taken as
        // integer grid coordinates.
        targetPos.x = vector.x.mul(_distance).add(_centerPos.x).iV;
        targetPos.z = vector.z.mul(_distance).add(_centerPos.z).iV;

        // Gets the grid cells on the line from the actor to the target. The walk treats index 0 as
        // the starting cell.
        DLAStarRes pos0 = DLAStar.getLinePath(pos, targetPos,WCGFloatValue.zero);
        WCGPointInfo curPointInfo=null;
        WCGPointInfo lastPointInfo = _mapMgr.GetPointInfo(pos0.pathPointList[0]);
        WCGPointInfo bestPoint=null;
        try
        {
            // Walks the line cell by cell, judging each step against the previous cell's height.
            // lastPointInfo ends on the farthest reachable cell, and bestPoint on the farthest of
            // those that was empty.
            for (int i = 1; i < pos0.pathPointList.Count; i++)
            {
                curPointInfo = _mapMgr.GetPointInfo(pos0.pathPointList[i]);
                if (curPointInfo == null) { break; }
                if (!curPointInfo.walkable(lastPointInfo.height, _weight, _actor.ActorRef.move_type,  false)) { break; }
                if (curPointInfo.isMoveAbleEmpty(lastPointInfo.height, _actor.ActorRef.move_type))
                {
                    bestPoint = curPointInfo;
                }
                lastPointInfo = curPointInfo;
            }
        }
        finally 
        {
            // Returns the path result to DLAStar even if the walk throws.
            DLAStar.pushbackAstarRes(pos0);
        }
        if (lastPointInfo == null) return null;
        // The walk did not get past the start cell, so there is no move.
        if (lastPointInfo.Pos.x == pos.x && lastPointInfo.Pos.z == pos.z)
        {
            return null;
        }
        // The farthest reached cell may be occupied, so a push is tried from it along the move
        // direction. If that cell is empty, the push succeeds at once with a one-cell list.
        if (!PushActor(_mapMgr, _actor, _weight, lastPointInfo.Pos, getDirection(pos, lastPointInfo.Pos), _recPushList))
        {
            _recPushList.Clear();
            // Without a push chain, the actor settles on the farthest empty cell it passed, or
            // does not move.
            return bestPoint == null ? null : bestPoint.Pos;
        }

        return lastPointInfo.Pos;
    }

    /// <summary>
    /// Set once the direction tables are filled. InitDirectionList appends without clearing, so it
    /// must run only once.
    /// </summary>
    public static bool hasInit = false;
    /// <summary>
    /// All eight unit steps, used by GetRndDirection.
    /// </summary>
    public static List<WCGDirInfo> allDirectionList = new List<WCGDirInfo>();

    /// <summary>
    /// Unit steps on the grid, with up as +z and right as +x.
    /// </summary>
    public static readonly WCGDirInfo up = new WCGDirInfo(0, 1);
    public static readonly WCGDirInfo down = new WCGDirInfo(0, -1);
    public static readonly WCGDirInfo left = new WCGDirInfo(-1, 0);
    public static readonly WCGDirInfo right = new WCGDirInfo(1, 0);
    /// <summary>
    /// Diagonals are sums of two orthogonal steps. They are declared after those steps because
    /// static initialisers run in textual order and must read values that are already set.
    /// </summary>
    public static readonly WCGDirInfo up_left = new WCGDirInfo(up.x + left.x, up.z + left.z);
    public static readonly WCGDirInfo up_right = new WCGDirInfo(up.x + right.x, up.z + right.z);
    public static readonly WCGDirInfo down_left = new WCGDirInfo(down.x + left.x, down.z + left.z);
    public static readonly WCGDirInfo down_right = new WCGDirInfo(down.x + right.x, down.z + right.z);

    /// <summary>
    /// Five-step fans per direction, filled by InitDirectionList: the direction first, then its two
    /// nearest neighbours, then the next two.
    /// </summary>
    public static List<WCGDirInfo> upList = new List<WCGDirInfo>();
    public static List<WCGDirInfo> downList = new List<WCGDirInfo>();
    public static List<WCGDirInfo> leftList = new List<WCGDirInfo>();
    public static List<WCGDirInfo> rightList = new List<WCGDirInfo>();
    
    public static List<WCGDirInfo> up_leftList = new List<WCGDirInfo>();
    public static List<WCGDirInfo> up_rightList = new List<WCGDirInfo>();
    public static List<WCGDirInfo> down_leftList = new List<WCGDirInfo>();
    public static List<WCGDirInfo> down_rightList = new List<WCGDirInfo>();

    /// <summary>
    /// Expand lists used by expandNode: one entry for an orthogonal step, and for a diagonal the
    /// diagonal followed by its vertical and horizontal parts.
    /// </summary>
    public static List<WCGDirInfo> upExpandList = new List<WCGDirInfo>();
    public static List<WCGDirInfo> downExpandList = new List<WCGDirInfo>();
    public static List<WCGDirInfo> leftExpandList = new List<WCGDirInfo>();
    public static List<WCGDirInfo> rightExpandList = new List<WCGDirInfo>();

    public static List<WCGDirInfo> up_leftExpandList = new List<WCGDirInfo>();
    public static List<WCGDirInfo> up_rightExpandList = new List<WCGDirInfo>();
    public static List<WCGDirInfo> down_leftExpandList = new List<WCGDirInfo>();
    public static List<WCGDirInfo> down_rightExpandList = new List<WCGDirInfo>();


    /// <summary>
    /// Knock lists used by expandPushNode: the five neighbours that do not point back against the
    /// step.
    /// </summary>
    public static List<WCGDirInfo> upKnockList = new List<WCGDirInfo>();
    public static List<WCGDirInfo> downKnockList = new List<WCGDirInfo>();
    public static List<WCGDirInfo> leftKnockList = new List<WCGDirInfo>();
    public static List<WCGDirInfo> rightKnockList = new List<WCGDirInfo>();

    public static List<WCGDirInfo> up_leftKnockList = new List<WCGDirInfo>();
    public static List<WCGDirInfo> up_rightKnockList = new List<WCGDirInfo>();
    public static List<WCGDirInfo> down_leftKnockList = new List<WCGDirInfo>();
    public static List<WCGDirInfo> down_rightKnockList = new List<WCGDirInfo>();

    /// <summary>
    /// Fills every table. Orthogonal knock lists put the two diagonals first, and diagonal knock
    /// lists put the two orthogonal parts first.
    /// </summary>
    public static void InitDirectionList()
    {
        allDirectionList.Add(up);allDirectionList.Add(down); allDirectionList.Add(left); allDirectionList.Add(right);
        allDirectionList.Add(up_left);allDirectionList.Add(up_right); allDirectionList.Add(down_left); allDirectionList.Add(down_right);


        upList.Add(up);upList.Add(up_left);upList.Add(up_right);upList.Add(left);upList.Add(right);
        downList.Add(down);downList.Add(down_left);downList.Add(down_right);downList.Add(left);downList.Add(right);
        leftList.Add(left);leftList.Add(up_left);leftList.Add(down_left);leftList.Add(up);leftList.Add(down);
        rightList.Add(right);rightList.Add(up_right);rightList.Add(down_right);rightList.Add(up);rightList.Add(down);

        up_leftList.Add(up_left);up_leftList.Add(up);up_leftList.Add(left);up_leftList.Add(up_right);up_leftList.Add(down_left);
        up_rightList.Add(up_right);up_rightList.Add(up);up_rightList.Add(right);up_rightList.Add(up_left);up_rightList.Add(down_right);
        down_leftList.Add(down_left);down_leftList.Add(down);down_leftList.Add(left);down_leftList.Add(down_right);down_leftList.Add(up_left);
        down_rightList.Add(down_right);down_rightList.Add(down);down_rightList.Add(right);down_rightList.Add(down_left);down_rightList.Add(up_right);

        upExpandList.Add(up);
        downExpandList.Add(down);
        leftExpandList.Add(left);
        rightExpandList.Add(right);

        up_leftExpandList.Add(up_left); up_leftExpandList.Add(up); up_leftExpandList.Add(left);
        up_rightExpandList.Add(up_right); up_rightExpandList.Add(up); up_rightExpandList.Add(right);
        down_leftExpandList.Add(down_left); down_leftExpandList.Add(down); down_leftExpandList.Add(left);
        down_rightExpandList.Add(down_right); down_rightExpandList.Add(down); down_rightExpandList.Add(right);

        upKnockList.Add(up_left); upKnockList.Add(up_right); upKnockList.Add(up); upKnockList.Add(left); upKnockList.Add(right);
        downKnockList.Add(down_left); downKnockList.Add(down_right); downKnockList.Add(down); downKnockList.Add(left); downKnockList.Add(right);
        leftKnockList.Add(up_left); leftKnockList.Add(down_left); leftKnockList.Add(left); leftKnockList.Add(up); leftKnockList.Add(down);
        rightKnockList.Add(up_right); rightKnockList.Add(down_right); rightKnockList.Add(right); rightKnockList.Add(up); rightKnockList.Add(down);

        up_leftKnockList.Add(up); up_leftKnockList.Add(left); up_leftKnockList.Add(up_left);up_leftKnockList.Add(up_right); up_leftKnockList.Add(down_left);
        up_rightKnockList.Add(up); up_rightKnockList.Add(right); up_rightKnockList.Add(up_right); up_rightKnockList.Add(up_left);up_rightKnockList.Add(down_right);
        down_leftKnockList.Add(down); down_leftKnockList.Add(left); down_leftKnockList.Add(down_left); down_leftKnockList.Add(down_right); down_leftKnockList.Add(up_left);
        down_rightKnockList.Add(down); down_rightKnockList.Add(right); down_rightKnockList.Add(down_right); down_rightKnockList.Add(down_left); down_rightKnockList.Add(up_right);
    }

    /// <summary>
    /// Picks one of the eight steps with the battle's random source for _timeline, building the
    /// tables first if needed.
    /// </summary>
    public static WCGDirInfo GetRndDirection(WCGBattleMgr _battleMgr, long _timeline)
    {
        if (!hasInit)
        {
            // The second check inside the lock keeps a caller that waited on the lock from
            // building the tables again.
            lock (WCGSingleton<WCGBattleMapExpandFieldDealer>.instance)
            {
                if (!hasInit)
                {
                    InitDirectionList();
                    hasInit = true;
                }
            }
        }
        return allDirectionList[_battleMgr.Random(allDirectionList.Count, _timeline)];
    }

    /// <summary>
    /// Maps the sign of the offset from _src to _tarSrc to one of the eight steps. The offset may
    /// be any size, so (0,0) to (5,-2) gives down_right.
    /// </summary>
    public static WCGDirInfo getDirection(DLMapPos _src, DLMapPos _tarSrc)
    {
        if (_tarSrc.x > _src.x)
        {
            if (_tarSrc.z > _src.z)
            {
                return up_right;
            }
            else if (_tarSrc.z == _src.z)
            {
                return right;
            }
            else
            {
                return down_right;
            }

        }
        else if (_tarSrc.x == _src.x)
        {
            if (_tarSrc.z > _src.z)
            {
                return up;
            }
            else if (_tarSrc.z == _src.z)
            {
                // Identical positions give up.
                return up;
            }
            else
            {
                return down;
            }
        }
        else
        {
            if (_tarSrc.z > _src.z)
            {
                return up_left;
            }
            else if (_tarSrc.z == _src.z)
            {
                return left;
            }
            else
            {
                return down_left;
            }
        }
    }

    /// <summary>
    /// Returns the knock list for a unit step, or null for any other pair such as (0,0). It builds
    /// the tables first if needed, without the lock that GetRndDirection takes.
    /// </summary>
    public static List<WCGDirInfo> GetKnockDirectionList(int _x, int _z)
    {
        if (!hasInit)
        {
            InitDirectionList();
            hasInit = true;
        }

        if (up.equals(_x, _z))
        {
            return upKnockList;
        }
        if (down.equals(_x, _z))
        {
            return downKnockList;
        }
        if (left.equals(_x, _z))
        {
            return leftKnockList;
        }
        if (right.equals(_x, _z))
        {
            return rightKnockList;
        }
        if (up_left.equals(_x, _z))
        {
            return up_leftKnockList;
        }
        if (up_right.equals(_x, _z))
        {
            return up_rightKnockList;
        }
        if (down_left.equals(_x, _z))
        {
            return down_leftKnockList;
        }
        if (down_right.equals(_x, _z))
        {
            return down_rightKnockList;
        }
        return null;
    }

    /// <summary>
    /// Returns the expand list for a unit step, or null otherwise. expandNode indexes the result
    /// directly.
    /// </summary>
    public static List<WCGDirInfo> GetExpandDirectionList(int _x, int _z)
    {

        if (!hasInit)
        {
            InitDirectionList();
            hasInit = true;
        }
        if (up_left.equals(_x, _z))
        {
            return up_leftExpandList;
        }
        if (up_right.equals(_x, _z))
        {
            return up_rightExpandList;
        }
        if (down_left.equals(_x, _z))
        {
            return down_leftExpandList;
        }
        if (down_right.equals(_x, _z))
        {
            return down_rightExpandList;
        }
        if (up.equals(_x, _z))
        {
            return upExpandList;
        }
        if (down.equals(_x, _z))
        {
            return downExpandList;
        }
        if (left.equals(_x, _z))
        {
            return leftExpandList;
        }
        if (right.equals(_x, _z))
        {
            return rightExpandList;
        }
        return null;
    }

    /// <summary>
    /// Grid step as a value type; the static fields hold copies of it.
    /// </summary>
    public struct WCGDirInfo
    {
        public int x;
        public int z;
        public WCGDirInfo(int _x, int _z)
        {
            this.x = _x;
            this.z = _z;
        }
        

        /// <summary>
        /// Component-wise comparison with a raw (x, z) pair.
        /// </summary>
        public bool equals(int _x, int _z)
        {
            if (this.x == _x && this.z == _z) return true;
            return false;
        }
    }

}
