using System;
using UnityEngine;

/// <summary>
/// A cell of the battle map grid: x across, z along the map, whole cells. The world position of a
/// cell is (x, height / 100, z). Equal cells are equal values (Equals/GetHashCode), so a position
/// can key a dictionary; == stays a reference test, callers compare with equals.
/// </summary>
[Serializable]
public class DLMapPos
{
    public int x;
    public int z;

    public DLMapPos()
    {
        x = 0;
        z = 0;
    }

    public DLMapPos(int _x, int _z)
    {
        x = _x;
        z = _z;
    }

    public DLMapPos(DLMapPos _pos)
    {
        x = _pos.x;
        z = _pos.z;
    }

    /// <summary>
    /// The cell of a fixed-point position (fractions dropped, as WCGVector.ToMapPos).
    /// </summary>
    public DLMapPos(WCGVector _vec)
    {
        x = _vec.xIV;
        z = _vec.zIV;
    }

    /// <summary>
    /// The cell nearest a world position: (3.6, y, -1.4) is cell (4, -1).
    /// </summary>
    public DLMapPos(Vector3 _worldPos)
    {
        x = DLCommon.roundToInt(_worldPos.x);
        z = DLCommon.roundToInt(_worldPos.z);
    }

    /// <summary>
    /// A new (0,0) each time, so a caller may change what it gets.
    /// </summary>
    public static DLMapPos createZero
    {
        get { return new DLMapPos(); }
    }

    public static DLMapPos zero
    {
        get { return new DLMapPos(); }
    }

    public void set(int _x, int _z)
    {
        x = _x;
        z = _z;
    }

    public void set(DLMapPos _pos)
    {
        x = _pos.x;
        z = _pos.z;
    }

    public bool equals(int _x, int _z)
    {
        return x == _x && z == _z;
    }

    public bool equals(DLMapPos _pos)
    {
        if (object.ReferenceEquals(null, _pos))
        {
            return false;
        }
        return x == _pos.x && z == _pos.z;
    }

    public static bool isEqual(DLMapPos _a, DLMapPos _b)
    {
        if (object.ReferenceEquals(_a, _b))
        {
            return true;
        }
        if (object.ReferenceEquals(null, _a))
        {
            return false;
        }
        return _a.equals(_b);
    }

    /// <summary>
    /// Direction of this offset with length 1.
    /// </summary>
    public WCGVector normalized
    {
        get { return WCGVector.Normalize(this); }
    }

    public static DLMapPos operator +(DLMapPos _lhs, DLMapPos _rhs)
    {
        return new DLMapPos(_lhs.x + _rhs.x, _lhs.z + _rhs.z);
    }

    public static DLMapPos operator -(DLMapPos _lhs, DLMapPos _rhs)
    {
        return new DLMapPos(_lhs.x - _rhs.x, _lhs.z - _rhs.z);
    }

    public static WCGVector operator -(DLMapPos _lhs, WCGVector _rhs)
    {
        return new WCGVector(_rhs.x.subed(_lhs.x), _rhs.z.subed(_lhs.z));
    }

    /// <summary>
    /// Squared distance in cells: (0,0) to (3,4) gives 25.
    /// </summary>
    public static int SqrDistance(DLMapPos _begin, DLMapPos _end)
    {
        return SqrDistance(_begin.x, _begin.z, _end.x, _end.z);
    }

    public static int SqrDistance(int _srcX, int _srcZ, int _destX, int _destZ)
    {
        return (_srcX - _destX) * (_srcX - _destX) + (_srcZ - _destZ) * (_srcZ - _destZ);
    }

    /// <summary>
    /// Distance in cells with two decimals: (0,0) to (1,1) gives 1.42 (rounded up to the hundredth).
    /// </summary>
    public static WCGFloatValue Distance(DLMapPos _begin, DLMapPos _end)
    {
        return new WCGFloatValue(Mathf.Sqrt(SqrDistance(_begin, _end)));
    }

    /// <summary>
    /// Length of an offset.
    /// </summary>
    public static WCGFloatValue Distance(DLMapPos _vector)
    {
        return new WCGFloatValue(Mathf.Sqrt(_vector.x * _vector.x + _vector.z * _vector.z));
    }

    /// <summary>
    /// Ground distance (x and z only) between a cell and a world position.
    /// </summary>
    public static float Distance(DLMapPos _pos, Vector3 _viewPos)
    {
        float dx = _pos.x - _viewPos.x;
        float dz = _pos.z - _viewPos.z;
        return Mathf.Sqrt(dx * dx + dz * dz);
    }

    /// <summary>
    /// World position _percent of the way from _begin to the cell _end (with its height on _map);
    /// _percent is clamped to 0..1.
    /// </summary>
    public static Vector3 Percent(Vector3 _begin, DLMapPos _end, float _percent, _IDLBasicMapData _map)
    {
        return Vector3.Lerp(_begin, _end.ToVector3(_map), _percent);
    }

    /// <summary>
    /// World position of the cell, its height read from _map (hundredths of a unit).
    /// </summary>
    public Vector3 ToVector3(_IDLBasicMapData _map)
    {
        return new Vector3(x, _map.getPointHeight(x, z) * 0.01f, z);
    }

    public Vector3 ToVector3(float _y = 0f)
    {
        return new Vector3(x, _y, z);
    }

    public override bool Equals(object _obj)
    {
        return equals(_obj as DLMapPos);
    }

    public override int GetHashCode()
    {
        return (x << 16) ^ z;
    }

    public override string ToString()
    {
        return string.Format("({0},{1})", x, z);
    }
}
