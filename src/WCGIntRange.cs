/// <summary>
/// An int range where each bound is ignored when it is -1, as WCGLongRange and WCGFloatRange.
/// Both bounds are inclusive: with min 3 and max -1, 100 is accepted but 2 is not.
/// </summary>
public class WCGIntRange
{
	private int _m_iMin;
	private int _m_iMax;

	public WCGIntRange(int _min, int _max)
	{
		this._m_iMin = _min;
		this._m_iMax = _max;
	}

	// @ _minStr : -1 means unlimited
	// @ _maxStr : -1 means unlimited
	public WCGIntRange(string _minStr, string _maxStr)
	{
		this._m_iMin = int.Parse(_minStr);
		this._m_iMax = int.Parse(_maxStr);
	}

	public static bool inRange(long _value, long _min, long _max)
	{
		if (_min == -1L && _max == -1L)
		{
			return true;
		}
		if (_min != -1L && _value < _min)
		{
			return false;
		}
		if (_max != -1L && _value > _max)
		{
			return false;
		}
		return true;
	}

	public bool inRange(long _value)
	{
		return inRange(_value, _m_iMin, _m_iMax);
	}

	/// <summary>
	/// For a count that only grows: true once the count alone decides the range is met, that is
	/// the min is reached and there is no max that more additions could pass. With min 2 and max
	/// -1 a count of 2 settles it; with max 5 nothing is settled early.
	/// </summary>
	public bool preJudgeAddRes(long _count)
	{
		if (_m_iMax != -1)
		{
			return false;
		}
		return _m_iMin == -1 || _count >= _m_iMin;
	}
}
