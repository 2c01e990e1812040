/*
 * Holds dealers for messages pushed from the SDK, each keyed by its mainId and subId combined into
 * one number. Lookups leave the entry in place, so one dealer handles every push of its kind.
 */
using UnityEngine;

using System.Collections.Generic;

public class WCGSDKToUnityCallBackMgr
{
    private int                             _m_iSerialize;
    private Dictionary<int, _IWCGSDKToUnityCallbackDealer>  _m_dicCallbackDic;

    public WCGSDKToUnityCallBackMgr()
    {
        _m_iSerialize   = 1;
        _m_dicCallbackDic = new Dictionary<int, _IWCGSDKToUnityCallbackDealer>();
    }

    public int serialize { get { return _m_iSerialize; } }

    private int _makeSerialize(int _mainId, int _subId)
    {
        // For example, mainId 2 and subId 15 give 200015; subIds must stay below 100000 for keys
        // to stay distinct.
        return _mainId * 100000 + _subId;
    }

    public int regCallback(int _mainId, int _subId, _IWCGSDKToUnityCallbackDealer _callback)
    {
        if (_callback == null)
        {
            return 0;
        }

        int newSerialize = _makeSerialize(_mainId, _subId);

        // Dictionary.Add throws if the same id pair is registered twice.
        _m_dicCallbackDic.Add(newSerialize, _callback);
        return newSerialize;
    }

    public _IWCGSDKToUnityCallbackDealer popCallbackDealer(int _mainId, int _subId)
    {
        int serialize = _makeSerialize(_mainId, _subId);

        // The key is 0 only for mainId 0 with subId 0, which is treated as no dealer.
        if (serialize == 0)
        {
            return null;
        }

        if (false == _m_dicCallbackDic.ContainsKey(serialize))
        {
            return null;
        }

        return _m_dicCallbackDic[serialize];
    }

    public _IWCGSDKToUnityCallbackDealer popCallbackDealer(int _callbackSerialize)
    {
        if (_callbackSerialize == 0)
        {
            return null;
        }

        if (false == _m_dicCallbackDic.ContainsKey(_callbackSerialize))
        {
            return null;
        }

        return _m_dicCallbackDic[_callbackSerialize];
    }
}
