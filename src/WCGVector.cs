/*
 * A two-component vector on the map's x/z plane whose parts are WCGFloatValue. It can be built
 * from ints, WCGFloatValue or a DLMapPos. The operators and the add/sub/mul/div methods return new
 * vectors, while the setValue overloads overwrite the components in place. Static helpers combine
 * these for normalizing, interpolating between points, squared distances, dot products, the point
 * where a line meets its right-angle drop from a third point, and length clamping. Results go out
 * as DLMapPos, Vector2 or Vector3, and readPosList parses a list of vectors from a string.
 */
using UnityEngine;
// 重新定义 float / double 等无法使用伏点数的情况下

// 本文件定义常用的 Vector3Float 点数 来避免使用 float / double
// 构造函数尽量用 int , WCGFloatValue 方式构造
// deal Float 处理浮点类型
[System.Serializable]
public struct WCGVector
{
    // Lengths and radii in the tables are hundredths of a map cell: a cell distance times
    // CASE_SCALE, a squared cell distance times CASE_SCALE_POW2, compares with them.
    public const int CASE_SCALE = 100;
    /// <summary>
    /// This equals 10000, so 3 cells is 300 in table units and 9 square cells is 90000.
    /// </summary>
    public const int CASE_SCALE_POW2 = CASE_SCALE * CASE_SCALE;

    public static WCGVector createZero() { return new WCGVector(); }
    /// <summary>
    /// The unit vector (0, 1), pointing along +z.
    /// </summary>
    public static WCGVector createForward() { return new WCGVector(0, 1); }
    [SerializeField]
    WCGFloatValue _m_fX;
    [SerializeField]
    WCGFloatValue _m_fZ;
    public WCGVector(int _x, int _z)
    {
        _m_fX = new WCGFloatValue(_x);
        _m_fZ = new WCGFloatValue(_z);
    }
    public WCGVector(WCGFloatValue _x, WCGFloatValue _z)
    {
        _m_fX = new WCGFloatValue(_x);
        _m_fZ = new WCGFloatValue(_z);
    }
    public WCGVector(DLMapPos _pos)
    {
        _m_fX = new WCGFloatValue(_pos.x);
        _m_fZ = new WCGFloatValue(_pos.z);
    }

    public WCGVector(WCGVector _pos)
    {
        _m_fX = new WCGFloatValue(_pos._m_fX);
        _m_fZ = new WCGFloatValue(_pos._m_fZ);
    }

    /// <summary>
    /// Assigning x or z replaces a component only in the variable it is used on, since WCGVector is
    /// a struct.
    /// </summary>
    public WCGFloatValue x
    {
        get { return _m_fX; }
        set { _m_fX = value; }
    }
    public WCGFloatValue z
    {
        get { return _m_fZ; }
        set { _m_fZ = value; }
    }
    /// <summary>
    /// These read each component's fV and iV values. ToString, ToVector2 and ToVector3 use fV, and
    /// ToMapPos uses iV.
    /// </summary>
    public float xV { get { return _m_fX.fV; } }
    public float zV { get { return _m_fZ.fV; } }
    public int xIV { get { return _m_fX.iV; } }
    public int zIV { get { return _m_fZ.iV; } }

    /// <summary>
    /// Returns a new vector and leaves this one as it is.
    /// </summary>
    public WCGVector normalized { get { return Normalize(this); } }

    /// <summary>
    /// The setValue overloads write into the existing components through WCGFloatValue.setValue,
    /// unlike the operators and add/sub/mul/div, which build new vectors.
    /// </summary>
    public void setValue(WCGVector _vec)
    {
        _m_fX.setValue(_vec._m_fX);
        _m_fZ.setValue(_vec._m_fZ);

    }

    public void setValue(DLMapPos _pos)
    {    
        // A null map position leaves the vector unchanged.
        if (object.ReferenceEquals(null, _pos))
            return;
        _m_fX.setValue(_pos.x);
        _m_fZ.setValue(_pos.z);

    }

    public void setValue(WCGFloatValue _x, WCGFloatValue _z)
    {
        _m_fX.setValue(_x);
        _m_fZ.setValue(_z);
    }

    public void setValue(int _x, WCGFloatValue _z)
    {
        _m_fX.setValue(_x);
        _m_fZ.setValue(_z);
    }

    public void setValue(WCGFloatValue _x, int _z)
    {
        _m_fX.setValue(_x);
        _m_fZ.setValue(_z);
    }

    public void setValue(int _x, int _z)
    {
        _m_fX.setValue(_x);
        _m_fZ.setValue(_z);
    }

    /// <summary>
    /// The operators work component by component and return a new WCGVector. The * and / operators
    /// scale both axes by the same WCGFloatValue.
    /// </summary>
    public static WCGVector operator -(WCGVector lhs, WCGVector rhs)
    {
        return new WCGVector(lhs._m_fX.sub(rhs._m_fX), lhs._m_fZ.sub(rhs._m_fZ));
    }

    public static WCGVector operator -(WCGVector lhs, DLMapPos rhs)
    {
        return new WCGVector(lhs._m_fX.sub(rhs.x), lhs._m_fZ.sub(rhs.z));
    }
    public static WCGVector operator +(WCGVector lhs, WCGVector rhs)
    {
        return new WCGVector(lhs._m_fX.add(rhs._m_fX), lhs._m_fZ.add(rhs._m_fZ));
    }
    public static WCGVector operator *(WCGVector lhs, WCGFloatValue rhs)
    {
        return new WCGVector(lhs._m_fX.mul(rhs), lhs._m_fZ.mul(rhs));
    }
    public static WCGVector operator /(WCGVector lhs, WCGFloatValue rhs)
    {
        return new WCGVector(lhs._m_fX.div(rhs), lhs._m_fZ.div(rhs));
    }

    /// <summary>
    /// WCGVector 类型与DLMapPos类型的包括
    /// WCGFloatValue 的计算
    /// 并且不修改对应的对象
    /// </summary>
    public WCGVector add(DLMapPos rhs)
    {
        return new WCGVector(_m_fX.add(rhs.x), _m_fZ.add(rhs.z));
    }
    public WCGVector add(WCGVector rhs)
    {
        return new WCGVector(_m_fX.add(rhs.x), _m_fZ.add(rhs.z));
    }
    public WCGVector sub(WCGVector rhs)
    {
        return new WCGVector(_m_fX.sub(rhs._m_fX), _m_fZ.sub(rhs._m_fZ));
    }
    public WCGVector mul(WCGFloatValue rhs)
    {
        return new WCGVector(_m_fX.mul(rhs), _m_fZ.mul(rhs));
    }
    /// <summary>
    /// The same int divides both components.
    /// </summary>
    public WCGVector div(int _div)
    {
        return new WCGVector(_m_fX.div(_div), _m_fZ.div(_div));
    }
    public WCGVector div(WCGFloatValue rhs)
    {
        return new WCGVector(_m_fX.div(rhs), _m_fZ.div(rhs));
    }

    /// <summary>
    /// 转换成标准方向坐标
    /// </summary>
    public static WCGVector Normalize(WCGVector _vector)
    {
        // The length is Mathf.Sqrt of the float fV of x² + z², and each component is divided by
        // it. For example, (3, 4) has length 5 and becomes (0.6, 0.8).
        WCGFloatValue modeL = new WCGFloatValue(Mathf.Sqrt(_vector._m_fX.mul(_vector._m_fX).add(_vector._m_fZ.mul(_vector._m_fZ)).fV));
        return new WCGVector(_vector._m_fX.div(modeL), _vector._m_fZ.div(modeL));
    }

    public static WCGVector Normalize(DLMapPos _vector)
    {
        // The squares are summed as ints before the float cast, and each component is then
        // combined with the length through dived.
        WCGFloatValue modeL = new WCGFloatValue(Mathf.Sqrt((float)(_vector.x * _vector.x + _vector.z * _vector.z)));
        return new WCGVector(modeL.dived(_vector.x), modeL.dived(_vector.z));
    }

    // 百分圆梯形坐标
    public static WCGVector Percent(DLMapPos _begin, DLMapPos _end, WCGFloatValue _percent)
    {
        // The percent is passed through Clamp01 first, and the result is begin + percent·(end −
        // begin). For example, begin (0, 0), end (10, 20) and percent 0.5 give (5, 10).
        _percent = _percent.Clamp01();
        return new WCGVector(
            new WCGFloatValue(_percent.mul(_end.x - _begin.x).add(_begin.x)),
            new WCGFloatValue(_percent.mul(_end.z - _begin.z).add(_begin.z))
            );
    }
    //  WCGVector 版本
    public static WCGVector Percent(WCGVector _begin, DLMapPos _end, WCGFloatValue _percent)
    {
        _percent = _percent.Clamp01();
        return new WCGVector(
            new WCGFloatValue(_percent.mul(_begin._m_fX.subed(_end.x)).add(_begin._m_fX)),
            new WCGFloatValue(_percent.mul(_begin._m_fZ.subed(_end.z)).add(_begin._m_fZ))
            );
    }
    // 距离始点距离
    public static WCGFloatValue Distance(WCGVector _vec)
    {
        // This is the length from the origin, for example 10 for (6, 8).
        return new WCGFloatValue(Mathf.Sqrt(_vec._m_fX.mul(_vec._m_fX).add(_vec._m_fZ.mul(_vec._m_fZ)).fV));
    }
    // 距离始点距离的平方
    public static WCGFloatValue SqrDistance(WCGVector _vec)
    {
        // No square root is taken, so use this when only comparing lengths, as ClampMagnitude
        // does.
        return _vec._m_fX.mul(_vec._m_fX).add(_vec._m_fZ.mul(_vec._m_fZ));
    }
    public static WCGFloatValue SqrDistance(WCGVector _begin, WCGVector _end)
    {
        // Computes (bx − ex)² + (bz − ez)². For example, (1, 2) to (4, 6) gives 9 + 16 = 25.
        WCGFloatValue p1 = (_begin._m_fX.sub(_end._m_fX));
        WCGFloatValue p2 = p1.pow2();
        return p2.add(_begin._m_fZ.sub(_end._m_fZ).pow2());
    }
    /// <summary>
    /// WCGVector 对象 及 DLMapPos 对象 计算 
    /// </summary>
    public static WCGFloatValue SqrDistance(DLMapPos _begin, WCGVector _end)
    {
        WCGFloatValue p1 = _end._m_fX.subed(_begin.x);
        WCGFloatValue p2 = p1.pow2();
        return p2.add(_end._m_fZ.subed(_begin.z).pow2());
    }
    public static WCGFloatValue SqrDistance(WCGVector _begin, DLMapPos _end)
    {
        WCGFloatValue p1 = _begin._m_fX.subed(_end.x);
        WCGFloatValue p2 = p1.pow2();
        return p2.add(_begin._m_fZ.subed(_end.z).pow2());
    }
    /// <summary>
    /// 纯int型快速计算平方距离
    /// </summary>
    public static int SqrDistance(int _srcX, int _srcY, int _destX, int _destY)
    {
        // Uses plain int arithmetic with no WCGFloatValue. For example, (1, 2) and (4, 6) give 25.
        return (_srcX - _destX) * (_srcX - _destX) + (_srcY - _destY) * (_srcY - _destY);
    }
    /// <summary>
    /// 点积
    /// 结果大于0则_ptB在_ptA的正前方
    /// 结果等于0则_ptB与_ptA垂直
    /// 结果小于0则_ptB在_ptA的正后方
    /// </summary>
    public static WCGFloatValue Dot(WCGVector _pointA, WCGVector _pointB)
    {
        // Computes x·x' + z·z'. For example, forward (0, 1) with (3, 2) gives 2, which is
        // positive.
        return _pointA._m_fX.mul(_pointB._m_fX).add(_pointA._m_fZ.mul(_pointB._m_fZ));
    }

    public static WCGFloatValue Dot(WCGVector _pointA, DLMapPos _pointB)
    {
        return _pointA._m_fX.mul(_pointB.x).add(_pointA._m_fZ.mul(_pointB.z));
    }

    public static int Dot(DLMapPos _pointA, DLMapPos _pointB)
    {
        return _pointA.x * _pointB.x + _pointA.z * _pointB.z;
    }

    /// <summary>
    /// 返回两个点90度点的交点
    /// </summary>
    public static WCGVector CrossPoint(WCGVector _pointA, WCGVector _pointB, DLMapPos _crossPoint)
    {
        // Forwards to the WCGFloatValue overload with C's integer coordinates.
        return CrossPoint(_pointA._m_fX, _pointA._m_fZ, _pointB._m_fX, _pointB._m_fZ, _crossPoint.x, _crossPoint.z);
    }
    public static WCGVector CrossPoint(WCGFloatValue _ax, WCGFloatValue _ay, WCGFloatValue _bx, WCGFloatValue _by, int _cx, int _cy)
    {
        // returnVec starts at the default value and is filled by exactly one of the three paths
        // below.
        WCGVector returnVec = new WCGVector();
        // 为了平面宽度区分，当两点的横坐标一样的情况下，必须返回cy
        if (_bx.equal(_ax))
        {
            // Returning here keeps bx − ax = 0 out of the slope division. For a vertical AB the
            // result is B's x and C's z.
            returnVec.setValue(_bx, _cy);
            return returnVec;
        }
        // 优化判断，当两点的纵坐标一样的情况下，必须返回cx
        if (_by.equal(_ay))
        {
            // A horizontal AB would give slope 0, and tempB is derived from the slope, so this
            // case returns early with C's x and B's z.
            returnVec.setValue(_cx, _by);
            return returnVec;
        }

        // 斜率
        WCGFloatValue slope = _by.sub(_ay).div(_bx.sub(_ax));
        // bc 点方程的常数项
        WCGFloatValue tempB = slope.dived(-1);
        // The x formula solves slope·(x − bx) + by = tempB·(x − cx) + cy, which is where line AB
        // meets the line of slope tempB through C, and z is then read off line AB. With slope 1
        // and tempB −1, the points A (0, 0), B (2, 2) and C (2, 0) give x = (2 − 4) / −2 = 1 and z
        // = 1·(1 − 2) + 2 = 1, so the result is (1, 1).
        WCGFloatValue c = _by.sub(_cy);
        returnVec._m_fX = c.sub(slope.mul(_bx).sub(tempB.mul(_cx))).div(tempB.sub(slope));
        returnVec._m_fZ = (slope.mul(returnVec._m_fX.sub(_bx))).add(_by);
        return returnVec;
    }

    public static WCGVector CrossPoint(DLMapPos _pointA, WCGVector _pointB, DLMapPos _crossPoint)
    {
        // Here A is given as ints and B as WCGFloatValue, with the same branches and formula as
        // above.
        return CrossPoint(_pointA.x, _pointA.z, _pointB._m_fX, _pointB._m_fZ, _crossPoint.x, _crossPoint.z);
    }
    /// <summary>
    /// This matches the WCGFloatValue overload except that A's coordinates arrive as ints.
    /// </summary>
    public static WCGVector CrossPoint(int _ax, int _ay, WCGFloatValue _bx, WCGFloatValue _by, int _cx, int _cy)
    {
        WCGVector returnVec = new WCGVector();
        // 为了平面宽度区分，当两点的横坐标一样的情况下，必须返回cy
        if (_bx.equal(_ax))
        {
            returnVec.setValue(_bx, _cy);
            return returnVec;
        }
        // 优化判断，当两点的纵坐标一样的情况下，必须返回cx
        if (_by.equal(_ay))
        {
            returnVec.setValue(_cx, _by);
            return returnVec;
        }

        // 斜率
        WCGFloatValue slope = _by.sub(_ay).div(_bx.sub(_ax));
        // bc 点方程的常数项
        WCGFloatValue tempB = slope.dived(-1);
        WCGFloatValue c = _by.sub(_cy);
        returnVec._m_fX = c.sub(slope.mul(_bx).sub(tempB.mul(_cx))).div(tempB.sub(slope));
        returnVec._m_fZ = (slope.mul(returnVec._m_fX.sub(_bx))).add(_by);
        return returnVec;
    }

    public static WCGVector CrossPoint(DLMapPos _pointA, DLMapPos _pointB, DLMapPos _crossPoint)
    {
        // Forwards all three map positions to the all-int overload.
        return CrossPoint(_pointA.x, _pointA.z, _pointB.x, _pointB.z, _crossPoint.x, _crossPoint.z);
    }
    /// <summary>
    /// The vertical and horizontal checks use plain int ==, and WCGFloatValue is only used for the
    /// slope math after them.
    /// </summary>
    public static WCGVector CrossPoint(int _ax, int _ay, int _bx, int _by, int _cx, int _cy)
    {
        WCGVector returnVec = new WCGVector();
        // 为了平面宽度区分，当两点的横坐标一样的情况下，必须返回cy
        if (_bx == _ax)
        {
            returnVec.setValue(_bx, _cy);
            return returnVec;
        }
        // 优化判断，当两点的纵坐标一样的情况下，必须返回cx
        if (_by == _ay)
        {
            returnVec.setValue(_cx, _by);
            return returnVec;
        }

        // bc 点方程的常数项
        WCGFloatValue temp = new WCGFloatValue(_by).sub(_ay);
        WCGFloatValue slope = temp.div(new WCGFloatValue(_bx).sub(_ax));
        WCGFloatValue tempB = slope.dived(-1);
        WCGFloatValue tempC = new WCGFloatValue(_by);
        WCGFloatValue c = tempC.sub(_cy);
        returnVec._m_fX = c.sub(slope.mul(_bx).sub(tempB.mul(_cx))).div(tempB.sub(slope));
        returnVec._m_fZ = (slope.mul(returnVec._m_fX.sub(_bx))).add(_by);
        return returnVec;
    }

    /// <summary>
    /// 限定向量长度
    /// </summary>
    public static WCGVector ClampMagnitude(WCGVector _vec, WCGFloatValue _length)
    {
        // Compares squared lengths through the raw v values, so a vector that already fits is
        // returned without a square root. For example, (3, 4) against length 2 gives 25 > 4 and
        // goes on to be shortened.
        if (SqrDistance(_vec).v <= _length.pow2().v)
            return _vec;

        // 需要重新计算
        WCGVector tempVec = _vec.normalized;
        // tempVec is a local struct from normalized, so these edits do not touch _vec.
        tempVec._m_fX.setValue(tempVec._m_fX.mul(_length));
        tempVec._m_fZ.setValue(tempVec._m_fZ.mul(_length));
        return tempVec;
    }

    /// <summary>
    /// 格式化
    /// </summary>
    public override string ToString()
    {
        return string.Format("({0},{1})", _m_fX.fV, _m_fZ.fV);
    }

    public DLMapPos ToMapPos()
    {
        // Each component's iV becomes the map cell coordinate.
        return new DLMapPos(_m_fX.iV, _m_fZ.iV);
    }

    public Vector3 ToVector3(_IDLBasicMapData _map)
    {
        // The height is looked up at the integer cell and multiplied by 0.01 to become y, while x
        // and z keep their float values.
        return new Vector3(_m_fX.fV, (float)_map.getPointHeight(_m_fX.iV, _m_fZ.iV) * 0.01f, _m_fZ.fV);
    }

    public Vector3 ToVector3(float _y = 0.0f)
    {
        // y is 0 unless a height is passed.
        return new Vector3(_m_fX.fV, _y, _m_fZ.fV);
    }

    public Vector2 ToVector2()
    {
        return new Vector2(_m_fX.fV, _m_fZ.fV);
    }

    // 基本属性读
    // 写属性框数据 "x:y;x:y;...."
    public static System.Collections.Generic.List<WCGVector> readPosList(string _str)
    {
        System.Collections.Generic.List<WCGVector> outList = new System.Collections.Generic.List<WCGVector>();
        // Pieces are "x:z" pairs split by ';'. For example, "1.5:2;;3:4" gives (1.5, 2) and (3,
        // 4), because empty pieces are skipped. Pieces without ':' are logged and skipped, and any
        // ':' parts past the second are ignored. A null _str throws at Split.
        string[] typeStrList = _str.Split(new char[] { ';' });
        foreach (string typeStr in typeStrList)
        {
            if (string.IsNullOrEmpty(typeStr))
                continue;
            string[] strList = typeStr.Split(new char[] { ':' });
            if (strList.Length < 2)
            {
                Debug.LogError("read property info err! : " + typeStr);
                continue;
            }
            // float.Parse throws on a non-numeric part and reads the decimal separator of the
            // current culture.
            outList.Add(new WCGVector(new WCGFloatValue(float.Parse(strList[0])), new WCGFloatValue(float.Parse(strList[1]))));
        }
        return outList;
    }

    public override bool Equals(object obj)
    {
        // If parameter is null return false.
        if (obj == null || !(obj is WCGVector))
        {
            // Anything that is not a boxed WCGVector, null included, is unequal.
            return false;
        }

        WCGVector p = (WCGVector)obj;

        // Both axes must match under WCGFloatValue.equal.
        return (this._m_fX.equal(p._m_fX)) && (this._m_fZ.equal(p._m_fZ));
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }


}
