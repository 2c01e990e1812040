using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serialized form of one trigger setting. Only the type (one of _T_TYPE, whose first value is
/// NONE) and raw text are stored, and the typed trigger (_T_TRIGGER) is built from them on first
/// access. The subclass names the reader.
/// </summary>
[Serializable]
public abstract class _ATWCGTriggerObj<_T_OBJ, _T_TYPE, _T_TRIGGER>
    where _T_OBJ : _ATWCGTriggerObj<_T_OBJ, _T_TYPE, _T_TRIGGER>, new()
    where _T_TYPE : struct, Enum
    where _T_TRIGGER : class
{
    public _T_TYPE triggerType;
    public string infoStr;

    /// <summary>
    /// Not serialized, so a freshly loaded instance always starts unparsed and builds its trigger
    /// from infoStr the first time triggerInfo is read.
    /// </summary>
    [NonSerialized]
    private bool _m_bInit;

    [NonSerialized]
    private _T_TRIGGER _m_cTriggerInfo;

    public _T_TRIGGER triggerInfo
    {
        get
        {
            if (!_m_bInit)
            {
                // The flag is set before parsing, so parsing runs only once: a failed parse caches
                // null, and later reads return null without logging again.
                _m_bInit = true;
                _m_cTriggerInfo = _readTrigger(triggerType, infoStr);
                if (null == _m_cTriggerInfo)
                {
                    Debug.LogError(
                        "事件数据读取失败:" + triggerType + ":" +
                        infoStr);
                }

                // After the first read the raw text is dropped, and the parsed object is the only
                // copy. The cache fields are not serialized, so an instance serialized after this
                // point carries an empty infoStr and would parse that on its next first access.
                infoStr = string.Empty;
            }

            return _m_cTriggerInfo;
        }
    }

    // The typed trigger read from its text, or null.
    protected abstract _T_TRIGGER _readTrigger(_T_TYPE _triggerType, string _infoStr);

    public static List<_T_OBJ> readTriggerList(string _str)
    {
        var t_triggerList = new List<_T_OBJ>();
        // Null input throws here. Because entries are split on ';', a trigger value can never
        // contain ';'.
        string[] t_strs = _str.Split(';');
        foreach (string t_str in t_strs)
        {
            int t_index = t_str.IndexOf(':');
            // This catches a segment with no colon (-1) and one starting with a colon (0, an empty
            // type name). Either makes the whole list null and drops entries already read. A
            // trailing ';' yields an empty segment, so it also gives null.
            if (0 >= t_index)
            {
                return null;
            }

            string t_typeStr = t_str.Substring(0, t_index);
            // The match ignores case. An unknown name makes Enum.Parse throw, and nothing in this
            // method catches it. A numeric string is accepted as the matching enum value.
            var t_type = (_T_TYPE)Enum.Parse(
                typeof(_T_TYPE),
                t_typeStr,
                true);
            // Only the first colon separates the type from the value, so the value keeps its own
            // colons: "START_TIMER:12:3000" gives type START_TIMER and infoStr "12:3000". That
            // text is not parsed until triggerInfo is read.
            string t_valueStr = t_str.Substring(t_index + 1);
            // NONE is the type's first value.
            if (EqualityComparer<_T_TYPE>.Default.Equals(default(_T_TYPE), t_type))
            {
                return null;
            }

            var t_info = new _T_OBJ();
            t_info.triggerType = t_type;
            t_info.infoStr = t_valueStr;

            t_triggerList.Add(t_info);
        }

        return t_triggerList;
    }
}
