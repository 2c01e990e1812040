/// <summary>
/// Holds an inclusive long range where -1 at either end leaves that end unbounded. inRange checks a
/// value against the stored bounds, and the static overload does the same for bounds passed in. The
/// single-string constructor reads "min:max": "10:20" accepts 10 through 20, while "10" sets max to
/// -1 and accepts any value from 10 up.
/// </summary>
public class WCGLongRange
{
	public WCGLongRange(long _min, long _max)
	{
		this._m_lMin = _min;
		this._m_lMax = _max;
	}

	public WCGLongRange(string _minStr, string _maxStr)
	{
		this._m_lMin = long.Parse(_minStr);
		this._m_lMax = long.Parse(_maxStr);
	}

	public WCGLongRange(string _str)
	{
		string[] array = _str.Split(new char[]
		{
			':'
		});
		if (array.Length > 0)
		{
			this._m_lMin = long.Parse(array[0]);
		}
		if (array.Length > 1)
		{
			this._m_lMax = long.Parse(array[1]);
		}
		else
		{
			this._m_lMax = -1L;
		}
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
		if (this._m_lMin == -1L && this._m_lMax == -1L)
		{
			return true;
		}
		if (this._m_lMin != -1L && _value < this._m_lMin)
		{
			return false;
		}
		if (this._m_lMax != -1L && _value > this._m_lMax)
		{
			return false;
		}
		return true;
	}

	private long _m_lMin;

	private long _m_lMax;
}
