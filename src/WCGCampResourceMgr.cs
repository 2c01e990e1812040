/*
 * Holds one counter per EWCGCampResouceType value for a camp, indexed by the enum's integer value.
 * AddResources and RemoveResources change a counter and then pass the manager, the type, the new
 * total and the amount to WCGCampResourceCountChgMonoTask.dealAction. SetValue and
 * resetResourceInfo change counters without that call. The list size is the enum's member count,
 * so the enum values must run from 0 without gaps.
 */
using System;
using System.Collections.Generic;

public class WCGCampResourceMgr
{
    /// <summary>
    /// Set once from the enum's member count; casting a type whose value is at or beyond this count
    /// makes the indexers throw ArgumentOutOfRangeException.
    /// </summary>
    public static readonly int g_ResourceTypeCount = System.Enum.GetValues(typeof (EWCGCampResouceType)).Length;

    private Action<EWCGCampResouceType, long, long> _m_dOnResourceCountChg;

    public Action<EWCGCampResouceType, long, long> onResourceCountChg
    {
        get { return _m_dOnResourceCountChg; }
        set { _m_dOnResourceCountChg = value; }
    }

    /// <summary>
    /// Pre-sized with zeros so index assignment works at once; List indexing does not grow the
    /// list.
    /// </summary>
    private List<long> _m_lResourceCountList = new List<long>(new long[g_ResourceTypeCount]);

    public WCGCampResourceMgr(WCGBattleCampInfo _camp)
    {
        for (int i = 0; i < g_ResourceTypeCount; i++) {
            _m_lResourceCountList[i] = 0;
        }
    }

    public long GetValue(EWCGCampResouceType _type) { return _m_lResourceCountList[(int)_type]; }

    public long GetValue(int _typeIndex) { return _m_lResourceCountList[_typeIndex]; }

    public void SetValue(int _typeIndex, long _value) { _m_lResourceCountList[_typeIndex] = _value; }

    public void SetValue(EWCGCampResouceType _type, long _value) { _m_lResourceCountList[(int)_type] = _value; }

    /// <summary>
    /// Zero is a no-op with no notification. The amount handed to dealAction is the positive _value
    /// even though the total drops, and no floor is applied: 5 minus 8 leaves -3.
    /// </summary>
    public void RemoveResources(EWCGCampResouceType _type, long _value, long _timeline)
    {
        if (_value == 0 ) {
            return;
        }

        addValue(_type, -_value, _timeline);
        WCGCampResourceCountChgMonoTask.dealAction(this, _type, GetValue(_type), _value);
    }

    public void AddResources(EWCGCampResouceType _type, long _value, long _timeline)
    {
        if (_value == 0) {
            return;
        }

        addValue(_type, _value, _timeline);
        WCGCampResourceCountChgMonoTask.dealAction(this, _type, GetValue(_type), _value);
    }

    /// <summary>
    /// Null entries are skipped and each entry sends its own notification; a null _resList throws.
    /// </summary>
    public void AddResources(List<WCGCampRes> _resList, long _timeline) 
    {
        WCGCampRes cost = null; 
        for (int i = 0; i < _resList.Count; i++) {
            cost = _resList[i];
            if (cost == null) {
                continue;
            }

            AddResources(cost.cost_resource_type, cost.count, _timeline);
        }
    }

    private void addValue(EWCGCampResouceType _type, long _value, long _timeline)
    {
        _m_lResourceCountList[(int)_type] += _value;
    }

    public void resetResourceInfo()
    {
        for (int i = 0; i < g_ResourceTypeCount; i++)
        {
            _m_lResourceCountList[i] = 0;
        }
    }
}
