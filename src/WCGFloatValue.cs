/*
 * Fixed-point number with two decimal places, stored as an int count of hundredths. Constructors
 * and setValue convert from a float by rounding up, or from a whole int by multiplying by 100.
 * makeFromValue and setVritualValue take raw hundredths unchanged. Every arithmetic method returns
 * a new value and leaves the receiver as it was. mul, div, dived and pow2 rescale by 100, and
 * integer division truncates their results toward zero.
 */
using UnityEngine;

[System.Serializable]
public struct WCGFloatValue
{
    /// <summary>
    /// Raw value in hundredths; SerializeField makes Unity store it even though it is private. For
    /// example, 1.25 is stored as 125.
    /// </summary>
    [SerializeField]
    private int _m_iValue;

    /// <summary>
    /// Shared zero; because this is a struct, the zero property returns copies, so callers cannot
    /// alter this instance.
    /// </summary>
    static private WCGFloatValue _g_fZero = new WCGFloatValue(0);

    public WCGFloatValue(float _value)
    {
        // CeilToInt rounds toward positive infinity: 1.234 becomes 124 (1.24), while -1.234
        // becomes -123 (-1.23).
        _m_iValue = Mathf.CeilToInt(_value * 100);
    }

    public WCGFloatValue(int _value)
    {
        _m_iValue = _value * 100;
    }

    public WCGFloatValue(WCGFloatValue _value)
    {
    	_m_iValue = _value._m_iValue;
    }

    static public WCGFloatValue zero
    {
        get{ return _g_fZero; }
    }

    /// <summary>
    /// Takes raw hundredths without scaling: makeFromValue(125) is 1.25, whereas new
    /// WCGFloatValue(125) is 125.00.
    /// </summary>
    static public WCGFloatValue makeFromValue(int _value)
    {
        return new WCGFloatValue() { _m_iValue = _value };
    }

    static public WCGFloatValue makeFromValue(long _value)
    {
        // The long is cast to int unchecked, so values outside the int range wrap.
        return new WCGFloatValue() { _m_iValue = (int)_value };
    }

    public int v
    {
        get { return _m_iValue; }
        private set { _m_iValue = value; }
    }

    public float fV
    {
        get { return (_m_iValue / 100f); }
    }

    public int iV
    {
        // Integer division truncates toward zero: 199 gives 1 and -199 gives -1.
        get { return _m_iValue / 100; }
    }

    public int roundIV
    {
        // Adding 50 before dividing rounds half up for non-negative values (149 gives 1, 150 gives
        // 2); negative sums still truncate toward zero.
        get { return (_m_iValue + 50) / 100; }
    }    

    /// <summary>
    /// 相等
    /// </summary>
    public bool equal(WCGFloatValue _value)
    {
    	if(_m_iValue == _value._m_iValue)
    	{
    		return true;
    	}

    	return false;
    }

    public bool equal(int _value)
    {
    	if(_m_iValue == _value * 100)
    	{
    		return true;
    	}

    	return false;
    }


    /// <summary>
    /// 加
    /// </summary>
    public WCGFloatValue add(WCGFloatValue _value)
    {
    	return WCGFloatValue.makeFromValue(_m_iValue + _value._m_iValue);
    }

    public WCGFloatValue add(int _value)
    {
        return WCGFloatValue.makeFromValue(_m_iValue + _value * 100);
    }


    /// <summary>
    /// 减
    /// </summary>
    public WCGFloatValue sub(WCGFloatValue _value)
    {
    	return WCGFloatValue.makeFromValue(_m_iValue - _value._m_iValue);
    }
    public WCGFloatValue sub(int _value)
    {
        return WCGFloatValue.makeFromValue(_m_iValue - _value * 100);
    }


    /// <summary>
    /// 反过来减
    /// </summary>
    public WCGFloatValue subed(WCGFloatValue _value)
    {
        return WCGFloatValue.makeFromValue(_value._m_iValue - _m_iValue);
    }
    public WCGFloatValue subed(int _value)
    {
        return WCGFloatValue.makeFromValue(_value * 100 - _m_iValue);
    }

    /// <summary>
    /// 乘
    /// </summary>
    public WCGFloatValue mul(WCGFloatValue _value)
    {
        // Both raw values carry a factor of 100, so one factor is divided out: 1.50 * 2.00 is 150
        // * 200 / 100 = 300, or 3.00. The product is formed in int before the division.
        return WCGFloatValue.makeFromValue((_m_iValue * _value._m_iValue) / 100);
    }

    public WCGFloatValue mul(int _value)
    {
        // An int multiplier carries no scale, so no rescaling is needed: 1.50 * 3 gives raw 450.
        return WCGFloatValue.makeFromValue(_m_iValue * _value);
    }


    /// <summary>
    /// 除
    /// </summary>
    public WCGFloatValue div(WCGFloatValue _value)
    {
        // A zero divisor returns raw * 100, the same result as dividing by raw 1 (0.01), instead
        // of throwing.
        if(_value._m_iValue == 0)
        {
            return WCGFloatValue.makeFromValue(_m_iValue * 100);
        }

        // The dividend is scaled up first to keep two decimals: 3.00 / 1.50 is 300 * 100 / 150 =
        // 200, or 2.00.
        return WCGFloatValue.makeFromValue((_m_iValue * 100) / _value._m_iValue);
    }

    public WCGFloatValue div(int _value)
    {
        if(_value == 0)
        {
            // A zero int divisor returns raw * 100, which matches division by 0.01.
            return WCGFloatValue.makeFromValue(_m_iValue * 100);
        }

        // No rescaling is needed for an int divisor: 3.00 / 2 is 300 / 2 = 150, or 1.50.
        return WCGFloatValue.makeFromValue(_m_iValue / _value);
    }


    /// <summary>
    /// 反过来除
    /// </summary>
    public WCGFloatValue dived(WCGFloatValue _value)
    {
        // Computes _value / this; when this is zero, the result equals dividing by raw 1.
        if(_m_iValue == 0)
        {
            return WCGFloatValue.makeFromValue(_value._m_iValue * 100);
        }

        return WCGFloatValue.makeFromValue((_value._m_iValue * 100) / _m_iValue);
    }
    public WCGFloatValue dived(int _value)
    {
        if(_m_iValue == 0)
        {
            // The int is scaled by 100 twice: once to convert it to hundredths and once to keep
            // two decimals.
            return WCGFloatValue.makeFromValue(_value * 10000);
        }
        
        // Example: 3 / 1.50 is 30000 / 150 = 200, or 2.00.
        return WCGFloatValue.makeFromValue((_value * 10000) / _m_iValue);
    }


    /// <summary>
    /// 设置值
    /// </summary>
    public void setValue(float _value)
    {
        _m_iValue = Mathf.CeilToInt(_value * 100);
    }
    public void setVritualValue(int _value)
    {
        // Stores the argument as raw hundredths, like makeFromValue.
        _m_iValue = _value;
    }
    public void setValue(int _value)
    {
    	_m_iValue = _value * 100;
    }

    public void setValue(WCGFloatValue _value)
    {
        _m_iValue = _value._m_iValue;
    }


    /// <summary>
    /// 乘自己
    /// </summary>
    public WCGFloatValue pow2()
    {
        // Uses the same rescaling as mul: 1.50 squared is 22500 / 100 = 225, or 2.25.
        return WCGFloatValue.makeFromValue((_m_iValue * _m_iValue) / 100);
    }


    /// <summary>
    /// 限定
    /// </summary>
    public WCGFloatValue Clamp01()
    {
        // The result always lies in raw 0..100, that is 0.00 to 1.00.
        if(_m_iValue < 0)
        {
            return new WCGFloatValue(0);
        }

        return WCGFloatValue.makeFromValue(System.Math.Min(_m_iValue, 100));
    }


    /// <summary>
    /// 开根
    /// </summary>
    public WCGFloatValue sqrt()
    {
        // Works through float: raw 225 (2.25) gives 1.5 * 100, and DLCommon.toInt turns that into
        // the raw result.
        return WCGFloatValue.makeFromValue(DLCommon.toInt(Mathf.Sqrt(_m_iValue / 100f) * 100f));        
    }


    /// <summary>
    /// 绝对值
    /// </summary>
    public WCGFloatValue abs()
    {
        return WCGFloatValue.makeFromValue(System.Math.Abs(_m_iValue));
    }
}
