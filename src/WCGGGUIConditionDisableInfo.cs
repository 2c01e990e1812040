/*
 * Parses conditionStr into a condition group on the first read of conditionGroup and caches it.
 * WCGGGUIMonoCustomConditionDisable compares that group's result with isFixConditionEnable to
 * decide whether the objects in go are shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class WCGGGUIConditionDisableInfo
{
    public string conditionStr;
    public bool isFixConditionEnable;
    public List<GameObject> go;

    // 缓存
    private bool _m_bIsInited = false;
    private WCGTutorialConditionGroupObj _m_cgConditionGroupObj;
    public WCGTutorialConditionGroupObj conditionGroup
    {
        get
        {
            // The flag marks the cache, not the result, so a null parse is also kept, and edits to
            // conditionStr after the first read are never parsed.
            if (_m_bIsInited)
                return _m_cgConditionGroupObj;

            _m_cgConditionGroupObj = WCGTutorialConditionGroupObj.readConditionGroupList(conditionStr, "condPref");

            _m_bIsInited = true;
            return _m_cgConditionGroupObj;
        }
    }
}
