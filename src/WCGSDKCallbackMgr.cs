/*
 * Hands out increasing serials for one-shot SDK request dealers and returns each dealer once, when
 * its reply comes in.
 */
using UnityEngine;

using System.Collections.Generic;

public class WCGSDKCallbackMgr
{
    private int                             _m_iSerialize;
    private Dictionary<int, _IWCGSDKCallbackDealer> _m_dicCallbackDic;

    public WCGSDKCallbackMgr()
    {
        // Starts at 1 so that 0 can mean no dealer; the first registration gets 1, the next 2.
        _m_iSerialize   = 1;
        _m_dicCallbackDic = new Dictionary<int, _IWCGSDKCallbackDealer>();
    }

    private int _makeNewSerialize { get { return _m_iSerialize++; } }

    public int regCallback(_IWCGSDKCallbackDealer _callback)
    {
        if (_callback == null)
        {
            return 0;
        }

        int newSerialize = _makeNewSerialize;

        _m_dicCallbackDic.Add(newSerialize, _callback);
        return newSerialize;
    }

    public _IWCGSDKCallbackDealer popCallbackDealer(int _callbackSerialize)
    {
        if (_callbackSerialize == 0)
        {
            return null;
        }

        if (false == _m_dicCallbackDic.ContainsKey(_callbackSerialize))
        {
            return null;
        }

        _IWCGSDKCallbackDealer dealer = _m_dicCallbackDic[_callbackSerialize];
        // Because the entry is removed here, a second reply with the same serial gets null.
        _m_dicCallbackDic.Remove(_callbackSerialize);
        return dealer;
    }
}
