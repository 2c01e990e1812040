using System;

/// <summary>
/// Straight lines on the map grid: the cells a line from one cell to another passes (Bresenham,
/// integers only, so every client walks the same cells), whether a unit can walk it and whether it
/// can be seen along.
/// </summary>
public class DLPathLineCheckCommonFun
{
    /// <summary>
    /// Fills _result with the cells from _startPoint towards _endPoint, the start first; the line
    /// stops at the first cell within _reachDis of the end (the end cell itself with a zero reach).
    /// </summary>
    public static void getLinePath(DLMapPos _startPoint, DLMapPos _endPoint, DLAStarRes _result, WCGFloatValue _reachDis)
    {
        _result.pathPointList.Clear();
        _result._pathIdx = 0;
        int reachSqr = _reachDis.pow2().iV;

        LineWalker walker = new LineWalker(_startPoint.x, _startPoint.z, _endPoint.x, _endPoint.z);
        _result.AddResPoint(walker.x, walker.z);
        while (DLMapPos.SqrDistance(walker.x, walker.z, _endPoint.x, _endPoint.z) > reachSqr && walker.step())
        {
            _result.AddResPoint(walker.x, walker.z);
        }
    }

    /// <summary>
    /// Whether the unit can walk the straight line until it is within _reachDis of the end, each
    /// cell entered from the height of the cell before. Only the first _judgeLineWalkCount cells are
    /// checked against the units standing on them (they will have moved before a farther cell is
    /// reached); the rest only against the ground. A count of 0 or less checks every cell fully.
    /// </summary>
    public static bool lineWalkable(DLMapPos _startPoint, DLMapPos _endPoint, _IDLBasicMapData _map, WCGFloatValue _reachDis, int _weight, EWCGMoveType _moveType, bool _ignoreCollide, int _judgeLineWalkCount)
    {
        int reachSqr = _reachDis.pow2().iV;
        LineWalker walker = new LineWalker(_startPoint.x, _startPoint.z, _endPoint.x, _endPoint.z);
        short srcHeight = _map.getPointHeight(walker.x, walker.z);
        int stepCount = 0;
        while (DLMapPos.SqrDistance(walker.x, walker.z, _endPoint.x, _endPoint.z) > reachSqr && walker.step())
        {
            stepCount++;
            bool ignoreCollide = _ignoreCollide || (_judgeLineWalkCount > 0 && stepCount > _judgeLineWalkCount);
            if (!_map.walkable(walker.x, walker.z, srcHeight, _weight, _moveType, ignoreCollide))
            {
                return false;
            }
            srcHeight = _map.getPointHeight(walker.x, walker.z);
        }
        return true;
    }

    /// <summary>
    /// Whether every cell of the line can be seen from the height of the start cell.
    /// </summary>
    public static bool lineVisable(int _startX, int _startZ, int _endX, int _endZ, _IDLBasicMapData _map, EWCGMoveType _moveType)
    {
        LineWalker walker = new LineWalker(_startX, _startZ, _endX, _endZ);
        short srcHeight = _map.getPointHeight(_startX, _startZ);
        while (walker.step())
        {
            if (!_map.viewable(walker.x, walker.z, srcHeight, _moveType))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Bresenham walk from one cell to another; step moves to the next cell, false at the end.
    /// </summary>
    private struct LineWalker
    {
        public int x;
        public int z;
        private int _m_iEndX;
        private int _m_iEndZ;
        private int _m_iDx;
        private int _m_iDz;
        private int _m_iStepX;
        private int _m_iStepZ;
        private int _m_iErr;

        public LineWalker(int _startX, int _startZ, int _endX, int _endZ)
        {
            x = _startX;
            z = _startZ;
            _m_iEndX = _endX;
            _m_iEndZ = _endZ;
            _m_iDx = Math.Abs(_endX - _startX);
            _m_iDz = -Math.Abs(_endZ - _startZ);
            _m_iStepX = _startX < _endX ? 1 : -1;
            _m_iStepZ = _startZ < _endZ ? 1 : -1;
            _m_iErr = _m_iDx + _m_iDz;
        }

        public bool step()
        {
            if (x == _m_iEndX && z == _m_iEndZ)
            {
                return false;
            }
            int err2 = 2 * _m_iErr;
            if (err2 >= _m_iDz)
            {
                _m_iErr += _m_iDz;
                x += _m_iStepX;
            }
            if (err2 <= _m_iDx)
            {
                _m_iErr += _m_iDx;
                z += _m_iStepZ;
            }
            return true;
        }
    }
}
