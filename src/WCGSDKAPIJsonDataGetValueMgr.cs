/*
 * Reads a LitJson.JsonData value as a string, int or long and returns the caller's default instead
 * of throwing. A null node, or for numbers an empty text form, sends "jsonData = null" to the
 * optional error callback. A failed parse sends "ex:" plus the exception text. Every path returns
 * a value, so callers can chain reads without try blocks.
 */
using System;

public class WCGSDKAPIJsonDataGetValueMgr : WCGSingleton<WCGSDKAPIJsonDataGetValueMgr>
{
    #region 构造函数

    public WCGSDKAPIJsonDataGetValueMgr()
    {

    }

    #endregion

    #region 公有方法

    public string getString(LitJson.JsonData _jsonData, string _defauleValue, Action<string> _errorCallBack)
    {
        if (null == _jsonData)
        {
            if (null != _errorCallBack)
            {
                _errorCallBack("jsonData = null");
            }
            _errorCallBack = null;
            return _defauleValue;
        }

        try
        {
            // Any non-null node is converted with ToString, so an empty value returns an empty
            // string rather than the default.
            return _jsonData.ToString();
        }
        catch (System.Exception ex)
        {
            if (null != _errorCallBack)
            {
                _errorCallBack("ex:" + ex.ToString());
            }
            _errorCallBack = null;

            return _defauleValue;
        }
    }

    public int getInt(LitJson.JsonData _jsonData, int _defauleValue, Action<string> _errorCallBack)
    {
        // The null test runs first so ToString is never called on null; an empty text form counts
        // as missing and gives the same message.
        if (null == _jsonData || _jsonData.ToString().Length < 1)
        {
            if (null != _errorCallBack)
            {
                _errorCallBack("jsonData = null");
            }
            _errorCallBack = null;
            return _defauleValue;
        }

        try
        {
            // e.g. "42" gives 42, while "4.5", "abc" or "3000000000" (above int.MaxValue) throw,
            // report through the callback and return the default.
            return int.Parse(_jsonData.ToString());
        }
        catch (System.Exception ex)
        {
            if (null != _errorCallBack)
            {
                _errorCallBack("ex:" + ex.ToString());
            }
            _errorCallBack = null;

            return _defauleValue;
        }
    }

    public long getLong(LitJson.JsonData _jsonData, long _defauleValue, Action<string> _errorCallBack)
    {
        if (null == _jsonData || _jsonData.ToString().Length < 1)
        {
            if (null != _errorCallBack)
            {
                _errorCallBack("jsonData = null");
            }
            _errorCallBack = null;
            return _defauleValue;
        }

        try
        {
            // Same flow with the 64-bit range, so "3000000000" parses here; fractional or
            // non-numeric text still falls back to the default.
            return long.Parse(_jsonData.ToString());
        }
        catch (System.Exception ex)
        {
            if (null != _errorCallBack)
            {
                _errorCallBack("ex:" + ex.ToString());
            }
            _errorCallBack = null;

            return _defauleValue;
        }
    }

    #endregion
}
