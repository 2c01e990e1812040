/*
 * Indexes uniform item reference records by item type and sub id. init runs once: it makes one
 * dictionary per EWCGItemType member, with the enum's integer value as the list index, then files
 * each non-null record under its type and sub_id. getUniformRef reads from that index; before init
 * it logs an error and returns null.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

/// <summary>
/// 统一物品操作类
/// </summary>
public class WCGUniformRefMgr {
    /// <summary>
    /// Slot i holds the records whose type has integer value i.
    /// </summary>
    protected List<Dictionary<long, WCGSOUniformRefObj>> _m_lUniformRefList;
    protected bool _m_bIsInited;
    public WCGUniformRefMgr() {
        _m_bIsInited = false;
    }

    protected static WCGUniformRefMgr _g_instance = new WCGUniformRefMgr();
    
    public static WCGUniformRefMgr instance {
        get {
            if (null == _g_instance) {
                _g_instance = new WCGUniformRefMgr();
            }
            return _g_instance;
        }
    }

    public void init(List<WCGSOUniformRefObj> _allList) {
        if (_m_bIsInited) {
            return;
        }
        _m_bIsInited = true;
        _m_lUniformRefList = new List<Dictionary<long, WCGSOUniformRefObj>>();
        // With, say, five enum members, values 0 to 4 map to slots 0 to 4, and a type valued 5 or
        // more is logged and skipped by _getUniformDic.
        int count = ALCommon.getEnumCount(typeof(EWCGItemType));
        for (int i = 0; i < count; ++i) {
            _m_lUniformRefList.Add(new Dictionary<long, WCGSOUniformRefObj>());
        }

        // A null list still marks init done with empty dictionaries, so later lookups return null
        // without the not-inited error.
        if (null == _allList) {
            return;
        }

        WCGSOUniformRefObj refObj = null;
        Dictionary<long, WCGSOUniformRefObj> uniqueDic = null;
        for (int i = 0; i < _allList.Count; ++i) {
            refObj = _allList[i];
            if (null == refObj) {
                continue;
            }

            uniqueDic = _getUniformDic(refObj.type);
            if (null != uniqueDic) {
                // A second record with the same type and sub_id makes Dictionary.Add throw
                // ArgumentException.
                uniqueDic.Add(refObj.sub_id, refObj);
            }
        }
    }

    public WCGSOUniformRefObj getUniformRef(EWCGItemType _type, long _subId) {
        if (!_m_bIsInited) {
            Debug.LogError("Can not find uniform when not inited!");
            return null;
        }

        Dictionary<long, WCGSOUniformRefObj> list = _getUniformDic(_type);
        WCGSOUniformRefObj refObj = null;
        // Returns null when the type has no slot or the sub id is absent.
        if (null != list && list.TryGetValue(_subId, out refObj)) {
            return refObj;
        }
        return null;
    }

    protected Dictionary<long, WCGSOUniformRefObj> _getUniformDic(EWCGItemType _type) {
        int index = (int)_type;
        // Guards against type values beyond the slots that init created.
        if (index >= _m_lUniformRefList.Count) {
            Debug.LogError("Can not find uniform Dictionary where itemtype:  " + _type);
            return null;
        }
        return _m_lUniformRefList[index];
    }
}
