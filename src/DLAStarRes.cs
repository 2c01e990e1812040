using System.Collections.Generic;

/// <summary>
/// A path found by DLAStar: the cells from the start (index 0) on, and the index of the cell the
/// unit stands on. Results are pooled (DLAStar.popAstarRes / pushbackAstarRes).
/// </summary>
public class DLAStarRes
{
    // A longer path is cut (checkPathLength): the unit searches again when it reaches the cut end.
    private const int _g_iMaxPathPointCount = 20;

    public List<DLAstarPos> pathPointList = new List<DLAstarPos>();
    public bool pathFound;
    public bool isPathCut;
    public short _pathIdx;

    // Cleared when the next cell turned out blocked; the path is then searched again.
    private bool _m_bPathDataEnable = true;

    /// <summary>
    /// Whether the path can still be followed: not found blocked, and a cell left ahead.
    /// </summary>
    public bool pathDataEnable
    {
        get { return _m_bPathDataEnable && _pathIdx + 1 < pathPointList.Count; }
    }

    public void reset()
    {
        pathPointList.Clear();
        pathFound = false;
        isPathCut = false;
        _pathIdx = 0;
        _m_bPathDataEnable = true;
    }

    public void setData(bool _pathFound, bool _isPathCut, short _idx)
    {
        pathFound = _pathFound;
        isPathCut = _isPathCut;
        _pathIdx = _idx;
        _m_bPathDataEnable = true;
    }

    /// <summary>
    /// Puts a cell before the others (the search adds from the end cell back to the start).
    /// </summary>
    public void insertNewResPoint(int _x, int _z)
    {
        pathPointList.Insert(0, new DLAstarPos(_x, _z));
    }

    public void AddResPoint(int _x, int _z)
    {
        pathPointList.Add(new DLAstarPos(_x, _z));
    }

    /// <summary>
    /// Cuts a long path to its first cells and marks it cut.
    /// </summary>
    public void checkPathLength()
    {
        if (pathPointList.Count > _g_iMaxPathPointCount)
        {
            pathPointList.RemoveRange(_g_iMaxPathPointCount, pathPointList.Count - _g_iMaxPathPointCount);
            isPathCut = true;
        }
    }

    /// <summary>
    /// The cell the unit was last sent to (the start before any step); null for an empty path.
    /// </summary>
    public DLMapPos curPos()
    {
        if (_pathIdx < 0 || _pathIdx >= pathPointList.Count)
        {
            return null;
        }
        return new DLMapPos(pathPointList[_pathIdx].x, pathPointList[_pathIdx].z);
    }

    /// <summary>
    /// Whether the next cell can still be entered from a cell of height _srcHeight.
    /// </summary>
    public bool isPathEnable(short _srcHeight, _IDLBasicMapData _map, int _weight, EWCGMoveType _moveType, bool _ignoreCollide)
    {
        if (_pathIdx + 1 >= pathPointList.Count)
        {
            return false;
        }
        DLAstarPos next = pathPointList[_pathIdx + 1];
        return _map.walkable(next.x, next.z, _srcHeight, _weight, _moveType, _ignoreCollide);
    }

    /// <summary>
    /// Steps to the next cell and returns it; at the end the last cell.
    /// </summary>
    public DLMapPos getNextPos()
    {
        if (_pathIdx + 1 < pathPointList.Count)
        {
            _pathIdx++;
        }
        return curPos();
    }

    /// <summary>
    /// As getNextPos, but a flying unit cuts corners: when the cell after next touches the current
    /// one (diagonally), it goes there at once.
    /// </summary>
    public DLMapPos getNextFlyPos()
    {
        if (_pathIdx + 2 < pathPointList.Count && _isNeighbour(pathPointList[_pathIdx], pathPointList[_pathIdx + 2]))
        {
            _pathIdx++;
        }
        return getNextPos();
    }

    /// <summary>
    /// As getNextPos; a blocked next cell marks the path for a new search.
    /// </summary>
    public DLMapPos getNextPos(short _srcHeight, _IDLBasicMapData _map, int _weight, EWCGMoveType _moveType, bool _ignoreCollide)
    {
        if (!isPathEnable(_srcHeight, _map, _weight, _moveType, _ignoreCollide))
        {
            _m_bPathDataEnable = false;
        }
        return getNextPos();
    }

    public DLMapPos getNextFlyPos(short _srcHeight, _IDLBasicMapData _map, int _weight, EWCGMoveType _moveType, bool _ignoreCollide)
    {
        if (!isPathEnable(_srcHeight, _map, _weight, _moveType, _ignoreCollide))
        {
            _m_bPathDataEnable = false;
        }
        return getNextFlyPos();
    }

    private static bool _isNeighbour(DLAstarPos _a, DLAstarPos _b)
    {
        return System.Math.Abs(_a.x - _b.x) <= 1 && System.Math.Abs(_a.z - _b.z) <= 1;
    }

    public override string ToString()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append(pathFound ? "found:" : "not found:");
        for (int i = 0; i < pathPointList.Count; i++)
        {
            sb.Append(pathPointList[i].ToString());
        }
        return sb.ToString();
    }
}
