/*
 * Hands out integer handles for bool callbacks and returns each callback once when its handle
 * comes back. Handles start at 1 and count up, and 0 stands for "no callback" in both regCallback
 * and popCallbackDealer.
 */
using System.Collections.Generic;


public class WCGSDKMainIdCallbackMgr : WCGSingleton<WCGSDKMainIdCallbackMgr>
{
    private int _m_iSerialize;
    private Dictionary<int, System.Action<bool>> _m_dicCallbackDic;

    public WCGSDKMainIdCallbackMgr()
    {
        _m_iSerialize = 1;
        _m_dicCallbackDic = new Dictionary<int, System.Action<bool>>();
    }

    private int _makeNewSerialize
    {
        // Post-increment returns the current value, so the first handle is 1 and each later one is
        // one higher.
        get { return _m_iSerialize++; }
    }

    ////////////////////////////////////////

    /// <summary>
    /// 注册回调
    /// </summary>
    /// <param name="_callback"></param>
    public int regCallback(System.Action<bool> _callback)
    {
        if (_callback == null)
        {
            return ((int)0);
        }

        int _as = _makeNewSerialize;
        // The entry stays in the dictionary until popCallbackDealer is called with this handle.
        _m_dicCallbackDic.Add(_as, _callback);
        return _as;
    }

    /// <summary>
    /// 弹出回调处理
    /// </summary>
    /// <param name="_callbackSerialize"></param>
    /// <returns></returns>
    public System.Action<bool> popCallbackDealer(int _callbackSerialize)
    {
        if (_callbackSerialize == 0)
        {
            return null;
        }
        // Unknown or already popped handles give null, the same as handle 0.
        if (!_m_dicCallbackDic.ContainsKey(_callbackSerialize))
        {
            return null;
        }

        // The entry is removed on lookup, so each handle is fetched once.
        System.Action<bool> _callback = _m_dicCallbackDic[_callbackSerialize];
        _m_dicCallbackDic.Remove(_callbackSerialize);
        return _callback;
    }
}
