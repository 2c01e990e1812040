/*
 * Steers one actor either along a chain of linked map segments (the main path) or straight toward
 * a given point, asking the battle map for A* results and issuing at most one MoveTo per call.
 * SearchBegin picks the begin segment and records a sideways distance (_m_fRadius) and a side sign
 * (_m_fSinAngle) for where the actor stands relative to that segment, then walks the chain to
 * cache its last point. Each tick, MoveMainPath reuses the held A* result while it still matches
 * the actor's position and stays passable. Otherwise it rebuilds the result through CalculatePath,
 * which advances the begin segment and searches toward a point offset sideways from the chosen
 * waypoint. A* results are pooled by DLAStar, and the held one is returned to the pool before
 * every replacement; toAIPathInfo and fromAIPathInfo copy this state to and from a message object.
 */
using System;
using UnityEngine;

using Common;
using ZALSALIO.p010_BattleOp;

public class WCGActorPath
{
    /// <summary>
    /// Position the begin segment was last measured from; _calculatePath compares the actor against
    /// it with the segment's research_distance to decide when to search for the start segment
    /// again.
    /// </summary>
    private DLMapPos _m_vPrePos = DLMapPos.createZero;
    /// <summary>
    /// Current segment of the linked chain; _calculatePath moves it forward through nextSegment as
    /// the actor progresses, and null means no start segment has been found.
    /// </summary>
    private WCGSegmentInfo _m_sBeginSegment;
    /// <summary>
    /// pointB of the last segment in the chain, cached by the chain walks; MoveMainPath stops
    /// issuing moves once the actor is inside its radius.
    /// </summary>
    private WCGPointObj _m_pEndPoint;
    private WCGActorLogic _m_alActor;

    /// <summary>
    /// Holds +1 or -1 after SearchBegin, telling which side of the segment the actor started on; it
    /// orients the sideways offset in _calculatePath.
    /// </summary>
    private WCGFloatValue _m_fSinAngle;
    /// <summary>
    /// Sideways distance to keep from the main path, derived in SearchBegin and clamped per
    /// waypoint in _calculatePath.
    /// </summary>
    private WCGFloatValue _m_fRadius;

    /// <summary>
    /// A* result kept across ticks; it must go back through releaseAstarRes before it is replaced
    /// or this object is dropped.
    /// </summary>
    private DLAStarRes _m_asAstarRes;

    /// <summary>
    /// Reused target of the main-path A* search, overwritten on every rebuild.
    /// </summary>
    private DLMapPos _m_vSearchPos = new DLMapPos();

    public WCGActorPath(WCGActorLogic _actor)
    {
        _m_alActor = _actor;
        // Seeds the reference position from where the actor stands when constructed, so the first
        // research-distance check measures from there.
        _m_vPrePos.set(_m_alActor.CenterPos);
        _m_asAstarRes = null;
    }

    /// <summary>
    /// Returns the held A* result to the pool; call this when the path owner is torn down.
    /// </summary>
    public void discard()
    {
        releaseAstarRes();
    }

    public void releaseAstarRes()
    {
        // Clearing the field right after the pushback keeps a later release from pushing the same
        // object twice.
        DLAStar.pushbackAstarRes(_m_asAstarRes);
        _m_asAstarRes = null;
    }

    public void duplicate(WCGActorPath other)
    {
        // A source with no begin segment leaves this instance unchanged.
        if (other._m_sBeginSegment == null)
        {
            return;
        }

        // Segment and end point refer to the same objects as the source, while the two positions
        // are copied into new DLMapPos instances; the held A* result is not copied.
        _m_sBeginSegment = other._m_sBeginSegment;
        _m_pEndPoint = other._m_pEndPoint;
        _m_vPrePos = new DLMapPos(other._m_vPrePos);
        _m_vSearchPos = new DLMapPos(other._m_vSearchPos);

        _m_fSinAngle = other._m_fSinAngle;
        _m_fRadius = other._m_fRadius;
    }

    public void refressPath(DLMapPos _pos)
    {
        // A null position is ignored; otherwise it becomes the new reference position and the
        // start segment is searched again without the research flag.
        if (object.ReferenceEquals(null, _pos))
        {
            return;
        }
        _m_vPrePos.set(_pos);
        SearchBegin(_pos, false);
    }

    public void SearchBegin(DLMapPos _startPos, bool _isResarch)
    {
        // Uses the start position as the current position too.
        SearchBegin(_startPos, _startPos, _isResarch);
    }

    public void SearchBegin(DLMapPos _curPos, DLMapPos _startPos, bool _isResarch)
    {
        // The held result led along the old begin segment, so it is dropped before the segment can
        // change.
        releaseAstarRes();

        // The previous begin segment and the research flag are handed to the map's search; when it
        // returns null the radius, sign and end point keep their earlier values.
        _m_sBeginSegment = _m_alActor.BelongTeam.BattleMgr.Map.SearchStart(_m_alActor.GroupID, _startPos, _m_alActor.ActorRef.move_type, _m_sBeginSegment, _isResarch);
        if (_m_sBeginSegment == null)
        {
            return;
        }

        DLMapPos curPosVector = _m_sBeginSegment.pointA.pos - _curPos;//当前位置到路径的矢量
        // The radius starts as the length from the actor to the segment's pointA.
        _m_fRadius = DLMapPos.Distance(curPosVector);
        // 半径
        if (_m_fRadius.v > 0)
        {
            // With v the vector to pointA and d the segment direction, this computes
            // |v|·sqrt((|v||d|/(v·d))² − 1); for d=(1,0) and v=(4,3) that is 5·sqrt(1.5625 − 1) =
            // 3.75.
            WCGFloatValue minIV = _m_fRadius.mul(DLMapPos.Distance(_m_sBeginSegment.direction)).dived(WCGVector.Dot(curPosVector, _m_sBeginSegment.direction));
            WCGFloatValue tempIV = minIV.pow2().subed(1);
            _m_fRadius = tempIV.sqrt().mul(_m_fRadius);
        }
        // 具体方向
        int TrnIN = curPosVector.x * _m_sBeginSegment.direction.z - curPosVector.z * _m_sBeginSegment.direction.x;
        WCGFloatValue TrnIV = new WCGFloatValue(TrnIN).div(Mathf.Abs(TrnIN));
        _m_fSinAngle = TrnIV.v > 0 ? new WCGFloatValue(1) : new WCGFloatValue(-1);

        WCGSegmentInfo curSegment = _m_sBeginSegment;
        // The walk stops after 100 steps, so a chain whose links loop cannot hang the search.
        int loopTime = 0;
        while (curSegment != null)
        {// 寻找最后的端点
            loopTime++;
            _m_pEndPoint = curSegment.pointB;
            curSegment = curSegment.nextSegment;
            if (loopTime > 100)
            {
                Debug.LogError("出现了路径死循环, 路点布置bug了. pointId: " + curSegment.pointB.point_id);
                break;
            }
        }
    }

    // 移动到指定点
    public bool MoveToPos(DLMapPos _pos, WCGFloatValue _reachDis, long _timeline)
    {
        // Moves straight toward _pos within _reachDis without touching main-path state; the A*
        // result is used for one step and pushed back to the pool in finally, even if the move
        // throws. An actor with no speed, or a path with fewer than two points, returns false.
        if (_m_alActor.move_speed <= 0)
        {
            return false;
        }

        DLAStarRes astarRes = _m_alActor.BelongTeam.BattleMgr.Map.FindPath(_m_alActor.CenterPos, _pos, 8, _reachDis, _m_alActor);
        try
        {
            if (astarRes.pathPointList.Count > 1)
            {
                if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.drawDebug)
                {
                    WCGBattleCommon._drawPath(astarRes.pathPointList);
                }
                if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug)
                {
                    StringLog.AddLog(_timeline, string.Format("单位 id：{0}，sid：{1}， 向指定目标点寻路：{2}  {3}", _m_alActor.ActorRef.id, _m_alActor.Sid, _pos, astarRes));
                }
                return MoveToNextPos(astarRes, _timeline);
            }
            return false;
        }
        finally
        {
            DLAStar.pushbackAstarRes(astarRes);
        }
    }

    // 移动到路径上位置
    public bool MoveMainPath(long _timeline)
    {
        // Returns true when a move was issued, or when the held path is found but has no further
        // point; returns false when the actor cannot move, has no segment, or has reached the end
        // point.
        if (_m_alActor.move_speed <= 0)
        {
            return false;
        }

        if (_m_sBeginSegment == null)
        {
            // Lazily finds the start segment on first use, from the actor's current center.
            SearchBegin(_m_alActor.CenterPos, false);
        }
        if (_m_sBeginSegment == null)
        {
            return false;
        }

        WCGBattleMapMgr battleMap = _m_alActor.BelongTeam.BattleMgr.Map;

        // While the actor carries a mainPathBuff with a live caster, it paths toward the caster
        // instead of along the segments, using a one-off A* result that is returned to the pool in
        // finally.
        if (_m_alActor.mainPathBuff != null && _m_alActor.mainPathBuff.Caster != null)
        {// 主路径substitute
            DLAStarRes astarRes = battleMap.FindPath(_m_alActor.CenterPos, _m_alActor.mainPathBuff.Caster.CenterPos, 8, WCGFloatValue.zero, _m_alActor);
			if(astarRes == null)
			{
				return false;
			}
			if(astarRes.pathPointList.Count >=1000)
            {
                Debug.LogError(astarRes.pathPointList.Count);
            }
            try
            {
                if (astarRes.pathPointList.Count > 1)
                {
                    return MoveToNextPos(astarRes, _timeline);
                }
                return false;
            }
            finally
            {
                DLAStar.pushbackAstarRes(astarRes);
            }
        }

        // Squared distances are compared, so the end point counts as reached inside its radius
        // without a square root.
        if (DLMapPos.SqrDistance(_m_alActor.CenterPos, _m_pEndPoint.pos) <= _m_pEndPoint.radius * _m_pEndPoint.radius)
        {
            return false;
        }

        DLMapPos curMapPos = _m_alActor.CenterPos;
        short curHeight = battleMap.getPointHeight(curMapPos);
        // The held result is rebuilt in three cases: it has no valid data, the actor is no longer
        // at the position the result expects, or the path is no longer passable for the actor's
        // height, weight, move type and collision setting.
        if (_m_asAstarRes == null || !_m_asAstarRes.pathDataEnable)
        {
            releaseAstarRes();
            _m_asAstarRes = CalculatePath(_timeline);
        }
        else if (curMapPos == null || !_m_alActor.CenterPos.equals(_m_asAstarRes.curPos()))
        {
            releaseAstarRes();
            _m_asAstarRes = CalculatePath(_timeline);
        }
        else if (!_m_asAstarRes.isPathEnable(curHeight, battleMap, _m_alActor.weight, _m_alActor.ActorRef.move_type, _m_alActor.IgnoreCollide))
        {
            releaseAstarRes();
            _m_asAstarRes = CalculatePath(_timeline);
        }

        if (_m_asAstarRes == null)
        {
            return false;
        }

        // With one point or none left there is nothing to step to, and pathFound alone decides the
        // return value.
        if (_m_asAstarRes.pathPointList.Count <= 1)
        {
            if (_m_asAstarRes.pathFound)
            {
                return true;
            }
            return false;
        }

        if (_m_asAstarRes.pathPointList.Count > 1)
        {
            // This overload passes the current height and map, so the next step is chosen against
            // current terrain.
            return MoveToNextPos(_m_asAstarRes, curHeight, battleMap, _m_alActor.weight, _m_alActor.ActorRef.move_type, _m_alActor.IgnoreCollide, _timeline);
        }

        return false;
    }

    private DLAStarRes CalculatePath(long _timeline)
    {
        // The length check runs only on a non-null result.
        DLAStarRes res = _calculatePath(_timeline);
        if (res != null)
        {
            res.checkPathLength();
        }
        return res;
    }

    private DLAStarRes _calculatePath(long _timeline)
    {
        if (_m_sBeginSegment == null)
        {
            return null;
        }

        DLMapPos curMapPos = _m_alActor.CenterPos;
        // Flying actors ignore segment following and search straight to the end point.
        if (_m_alActor.ActorRef.move_type == EWCGMoveType.FLY)
        {// 飞行
            DLAStarRes rs = _m_alActor.BelongTeam.BattleMgr.Map.FindPath(curMapPos, _m_pEndPoint.pos, 8, WCGFloatValue.zero, _m_alActor);
            if(rs.pathPointList.Count >= 1000)
            {
                Debug.LogError(rs.pathPointList.Count);
            }
            return rs;
        }

        // A move longer than research_distance since the last reference triggers a research; with
        // research_distance 10, going from (0,0) to (8,7) gives 64 + 49 = 113 > 100.
        if (DLMapPos.SqrDistance(curMapPos, _m_vPrePos) > _m_sBeginSegment.segmentObj.research_distance * _m_sBeginSegment.segmentObj.research_distance)
        {// 重定向, 这里重定向路径可能会带来bug, 更新精度的过程中要十分注意, 在这里打断点看一下curMapPos
            SearchBegin(curMapPos, true);
            if (_m_sBeginSegment == null)
            {
                Debug.LogError("can not find path!");
                return null;
            }
        }

        // The reference is updated on every rebuild, so the research distance counts from the last
        // rebuild.
        _m_vPrePos.set(curMapPos);

        WCGPointObj pathPoint = null;
        // Chooses the waypoint: segments whose pointB is already reached are skipped. Near pointA
        // the target is pointB. If the actor's perpendicular foot lies on the segment, the loop
        // moves on to the next segment when that one is closer. Being nearer pointA than pointB
        // targets pointB; otherwise the loop advances, or targets pointB on the last segment.
        while (_m_sBeginSegment != null)
        {
            long srcDis = DLMapPos.SqrDistance(curMapPos, _m_sBeginSegment.pointA.pos);
            long desDis = DLMapPos.SqrDistance(curMapPos, _m_sBeginSegment.pointB.pos);

            if (desDis <= _m_sBeginSegment.pointB.radius * _m_sBeginSegment.pointB.radius)
            {
                _m_sBeginSegment = _m_sBeginSegment.nextSegment;
                continue;
            }

            if (srcDis <= _m_sBeginSegment.pointA.radius * _m_sBeginSegment.pointA.radius)
            {
                pathPoint = _m_sBeginSegment.pointB;
                break;
            }

            int minDis = _judgeVerticalPInSeg(curMapPos, _m_sBeginSegment);
            if (minDis >= 0)
            {
                WCGSegmentInfo nextSegment = _m_sBeginSegment.nextSegment;
                if (nextSegment != null)
                {// 判断是否更短
                    // The next segment is taken only if the unit's foot point lies on it and it is
                    // strictly closer; otherwise the loop stops here.
                    int newMinDis = _judgeVerticalPInSeg(curMapPos, nextSegment, minDis);
                    if (newMinDis >= 0)
                    {
                        _m_sBeginSegment = nextSegment;
                        continue;
                    }
                }
                pathPoint = _m_sBeginSegment.pointB;
                break;
            }

            if (srcDis < desDis)
            {
                pathPoint = _m_sBeginSegment.pointB;
                break;
            }

            if (_m_sBeginSegment.nextSegment != null)
            {
                _m_sBeginSegment = _m_sBeginSegment.nextSegment;
            }
            else
            {// 没有下条路了
                pathPoint = _m_sBeginSegment.pointB;
                break;
            }
        }

        DLMapPos pathVector = _m_sBeginSegment.pointB.pos - _m_sBeginSegment.pointA.pos;
        // Rotating the segment vector (x,z) to (−z,x) gives a perpendicular, and the side sign
        // flips it to the actor's side.
        WCGVector angleVector = new WCGVector(_m_fSinAngle.mul(-pathVector.z), _m_fSinAngle.mul(pathVector.x));
        // The offset length is capped at the smaller of the waypoint radius times 100 and the
        // stored radius, the same factor of 100 used when .v values are compared with map
        // coordinates.
        angleVector = WCGVector.ClampMagnitude(angleVector, WCGFloatValue.makeFromValue(Mathf.Min(pathPoint.radius * 100, _m_fRadius.v)));

        _m_vSearchPos.set(pathPoint.pos.x + angleVector.xIV, pathPoint.pos.z + angleVector.zIV);
        // 临时解决方案, 解决寻路参考点和当前点是一个点的问题
        if (_m_vSearchPos.equals(curMapPos))
        {
            _m_vSearchPos.set(pathPoint.pos);
        }

        // If even the plain waypoint equals the current position there is nothing to search, and
        // null is returned.
        if (_m_vSearchPos.equals(curMapPos))
        {
            return null;
        }

        DLAStarRes res = _m_alActor.BelongTeam.BattleMgr.Map.FindPath(curMapPos, _m_vSearchPos, 8, WCGFloatValue.zero, _m_alActor);
        if(res.pathPointList.Count >= 1000)
        {
            Debug.LogError(res.pathPointList.Count);
        }
        // Debug drawing and logging happen only for results with more than one point.
        if (res.pathPointList.Count > 1)
        {
            if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.drawDebug)
            {
                WCGBattleCommon._drawPath(res.pathPointList);
            }
            if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug)
            {
                StringLog.AddLog(_timeline, string.Format("单位 id：{0}，sid：{1}， 向主路径目标点寻路：{2}  {3}", _m_alActor.ActorRef.id, _m_alActor.Sid, _m_vSearchPos, res));
            }
        }
        return res;
    }

    // 判断垂点是否在段里, 返回距离
    protected int _judgeVerticalPInSeg(DLMapPos _pos, WCGSegmentInfo _segment)
    {
        WCGVector crossPoint = WCGVector.CrossPoint(_segment.pointA.pos, _segment.pointB.pos, _pos);

        // 坐标叉乘, 最大最小范围
        int xMin = Mathf.Min(_segment.pointA.pos.x, _segment.pointB.pos.x);
        int xMax = Mathf.Max(_segment.pointA.pos.x, _segment.pointB.pos.x);
        int yMin = Mathf.Min(_segment.pointA.pos.z, _segment.pointB.pos.z);
        int yMax = Mathf.Max(_segment.pointA.pos.z, _segment.pointB.pos.z);

        if (crossPoint.x.v >= xMin * 100 && crossPoint.x.v <= xMax * 100 && crossPoint.z.v >= yMin * 100 && crossPoint.z.v <= yMax * 100)
        {
            return WCGVector.SqrDistance(_pos, crossPoint).v;
        }
        return -1;
    }

    // 判断垂点是否在段里, 返回距离
    protected int _judgeVerticalPInSeg(DLMapPos _pos, WCGSegmentInfo _segment, int _minDis)
    {
        WCGVector crossPoint = WCGVector.CrossPoint(_segment.pointA.pos, _segment.pointB.pos, _pos);

        // 坐标叉乘, 最大最小范围
        int xMin = Mathf.Min(_segment.pointA.pos.x, _segment.pointB.pos.x);
        int xMax = Mathf.Max(_segment.pointA.pos.x, _segment.pointB.pos.x);
        int yMin = Mathf.Min(_segment.pointA.pos.z, _segment.pointB.pos.z);
        int yMax = Mathf.Max(_segment.pointA.pos.z, _segment.pointB.pos.z);

        if (crossPoint.x.v >= xMin * 100 && crossPoint.x.v <= xMax * 100 && crossPoint.z.v >= yMin * 100 && crossPoint.z.v <= yMax * 100)
        {
            int sqrDistance = WCGVector.SqrDistance(_pos, crossPoint).v;
            // Equal distances also give -1, so only a strictly closer segment wins.
            return _minDis <= sqrDistance ? -1 : sqrDistance;
        }
        return -1;
    }

    // 移动到下一个点
    private bool MoveToNextPos(DLAStarRes _astarRes, long _timeline)
    {
        if (_astarRes == null)
        {
            return false;
        }
        if (_m_alActor.ActorRef.move_type == EWCGMoveType.FLY)
        {
            _m_alActor.MoveTo(_astarRes.getNextFlyPos(), _m_alActor.move_speed, _timeline);
        }
        else
        {
            _m_alActor.MoveTo(_astarRes.getNextPos(), _m_alActor.move_speed, _timeline);
        }
        return true;
    }

    /// <summary>
    /// Same as the overload above, but the next position is picked using the given height, map,
    /// weight, move type and collision flag.
    /// </summary>
    private bool MoveToNextPos(DLAStarRes _astarRes, short _srcHeight, _IDLBasicMapData _map, int _weight, EWCGMoveType _moveType, bool _ignoreCollide, long _timeline)
    {
        if (_astarRes == null)
        {
            return false;
        }
        if (_m_alActor.ActorRef.move_type == EWCGMoveType.FLY)
        {
            _m_alActor.MoveTo(_astarRes.getNextFlyPos(_srcHeight, _map, _weight, _moveType, _ignoreCollide), _m_alActor.move_speed, _timeline);
        }
        else
        {
            _m_alActor.MoveTo(_astarRes.getNextPos(_srcHeight, _map, _weight, _moveType, _ignoreCollide), _m_alActor.move_speed, _timeline);
        }
        return true;
    }

    public ZALSALIO_010_002_Iner_ActorAIPathInfo toAIPathInfo()
    {
        ZALSALIO_010_002_Iner_ActorAIPathInfo info = new ZALSALIO_010_002_Iner_ActorAIPathInfo();
        info.setPrePos(WCGBattleCommon.toMapPos(_m_vPrePos));
        // The segment id is written only when the segment has a segmentObj.
        if (_m_sBeginSegment != null && _m_sBeginSegment.segmentObj != null)
        {
            info.setSegmentBeginPointId(_m_sBeginSegment.segmentObj.point_id);
        }

        info.setRadius(_m_fRadius.v);
        info.setSinAngle(_m_fSinAngle.v);

        if (_m_asAstarRes == null || !_m_asAstarRes.pathFound)
        {
            info.setIsPathFound(false);
        }
        else
        {
            info.setIsPathFound(true);
            info.setIsPathCut(_m_asAstarRes.isPathCut);
            info.setPathIdx(_m_asAstarRes._pathIdx);
            for (int i = 0; i < _m_asAstarRes.pathPointList.Count; i++)
            {
                // At most the first 20 path points are stored, so a restored path holds no more
                // than 20.
                if (i >= 20)
                {
                    break;
                }
                Common_MapPos ci = new Common_MapPos();
                ci.setX(_m_asAstarRes.pathPointList[i].x);
                ci.setZ(_m_asAstarRes.pathPointList[i].z);
                info.addPathList(ci);
            }
        }

        return info;
    }

    public void fromAIPathInfo(ZALSALIO_010_002_Iner_ActorAIPathInfo _info)
    {
        _m_vPrePos.set(_info.getPrePos().getX(), _info.getPrePos().getZ());

        // The segment is looked up by its saved id, and the end point is rebuilt by walking the
        // chain again rather than read from the message.
        _m_sBeginSegment = _m_alActor.BelongTeam.BattleMgr.Map.GetSegment(_m_alActor.GroupID, _info.getSegmentBeginPointId());

        WCGSegmentInfo curSegment = _m_sBeginSegment;
        int loopTime = 0;
        while (curSegment != null)
        {// 寻找最后的端点
            loopTime++;
            _m_pEndPoint = curSegment.pointB;
            curSegment = curSegment.nextSegment;
            if (loopTime > 100)
            {
                Debug.LogError("出现了路径死循环, 路点布置bug了.");
                break;
            }
        }
        _m_fRadius = WCGFloatValue.makeFromValue(_info.getRadius());
        _m_fSinAngle = WCGFloatValue.makeFromValue(_info.getSinAngle());

        // The held result goes back to the pool before a fresh one is popped and filled from the
        // saved points.
        releaseAstarRes();

        if (_info.getIsPathFound())
        {
            _m_asAstarRes = DLAStar.popAstarRes();
            _m_asAstarRes.setData(_info.getIsPathFound(), _info.getIsPathCut(), _info.getPathIdx());
            _m_asAstarRes.pathPointList.Clear();
            for (int i = 0; i < _info.getPathList().Count; i++)
            {
                _m_asAstarRes.AddResPoint(_info.getPathList()[i].getX(), _info.getPathList()[i].getZ());
            }
        }
    }
}
