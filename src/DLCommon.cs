using System;
using System.Collections.Generic;

/// <summary>
/// Number helpers of the battle logic: toInt drops the fraction (towards zero), roundToInt rounds
/// to the nearest integer with halves going up.
/// </summary>
public class DLCommon
{
    public static int toInt(long _value)
    {
        return (int)_value;
    }

    public static int toInt(float _value)
    {
        return (int)_value;
    }

    public static int roundToInt(float _value)
    {
        return (int)Math.Floor(_value + 0.5f);
    }

    /// <summary>
    /// Crossing test on the grid: true when _pos lies inside the polygon _points (closed or not;
    /// a closing repeat of the first point adds nothing).
    /// </summary>
    public static bool checkPointInPolygon(DLMapPos _pos, List<DLMapPos> _points)
    {
        if (null == _points || _points.Count < 3)
            return false;

        long px = _pos.x;
        long pz = _pos.z;
        bool inside = false;
        for (int i = 0, j = _points.Count - 1; i < _points.Count; j = i++)
        {
            long xi = _points[i].x;
            long zi = _points[i].z;
            long xj = _points[j].x;
            long zj = _points[j].z;
            if ((zi > pz) == (zj > pz))
                continue;

            // The edge crosses the line z = pz; _pos is left of the crossing when
            // px < xi + (xj - xi) * (pz - zi) / (zj - zi), compared without dividing.
            long lhs = (px - xi) * (zj - zi);
            long rhs = (xj - xi) * (pz - zi);
            if (zj > zi ? lhs < rhs : lhs > rhs)
                inside = !inside;
        }
        return inside;
    }
}
