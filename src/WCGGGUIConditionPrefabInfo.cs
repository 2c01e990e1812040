/*
 * Adds a condition string to the sub-prefab location fields and parses it into a condition group
 * on the first read of conditionGroup. Later edits to conditionStr are not parsed again.
 */
using System;
using UnityEngine;

[Serializable]
public class WCGGGUIConditionPrefabInfo : WCGGGUISubPrefabInfo
{
    public string conditionStr;

    // 缓存
    private bool _m_bIsInited = false;
    private WCGTutorialConditionGroupObj _m_cgConditionGroupObj;
    public WCGTutorialConditionGroupObj conditionGroup
    {
        get
        {
            if (_m_bIsInited)
                return _m_cgConditionGroupObj;

            _m_cgConditionGroupObj = WCGTutorialConditionGroupObj.readConditionGroupList(conditionStr, "condPref");

            _m_bIsInited = true;
            return _m_cgConditionGroupObj;
        }
    }
}
