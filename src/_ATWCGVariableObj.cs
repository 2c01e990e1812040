using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Formula operand text is "TYPE@info" (the type one of _T_TYPE, whose first value is NONE); it is
/// parsed into a concrete variable (_T_INFO) on first access. The subclass names the reader.
/// </summary>
[Serializable]
public abstract class _ATWCGVariableObj<_T_TYPE, _T_INFO>
    where _T_TYPE : struct, Enum
    where _T_INFO : class
{
    // 变量类型
    public _T_TYPE                  variableType;
    // 变量意义
    public string                   infoStr;

    [NonSerialized]
    private bool                    _m_bInit = false;
    [NonSerialized]
    private _T_INFO                 _m_cVariableInfo = null;

    public _T_INFO variableInfo
    {
        get
        {
            // Parsed at most once. A failed read is logged once and stays null.
            if (!_m_bInit)
            {
                _m_bInit = true;
                _m_cVariableInfo = _readVariableInfo(variableType, infoStr);
                if (null == _m_cVariableInfo)
                {
                    Debug.LogError("计算公式数据读取失败:" + variableType + ":" + infoStr);
                }
                // infoStr is emptied after the first access, so it cannot be re-read or
                // re-serialized afterwards.
                infoStr = string.Empty;
            }
            return _m_cVariableInfo;
        }
    }

    // The concrete variable of the type read from its text, or null.
    protected abstract _T_INFO _readVariableInfo(_T_TYPE _variableType, string _infoStr);

    /// <summary>
    /// Splits at the first '@' only, so info may contain more '@' (as OWNER_V does). Returns null when
    /// '@' is missing or at index 0, or for NONE. Unknown names throw.
    /// </summary>
    protected static _T_OBJ _readVariable<_T_OBJ>(string _str) where _T_OBJ : _ATWCGVariableObj<_T_TYPE, _T_INFO>, new()
    {
        int splitIndex = _str.IndexOf('@');
        if (0 >= splitIndex)
        {
            return null;
        }
        string typeStr = _str.Substring(0, splitIndex);
        _T_TYPE varableType = (_T_TYPE)Enum.Parse(typeof(_T_TYPE), typeStr, true);
        string noTypeStr = _str.Substring(splitIndex + 1);
        // NONE is the type's first value.
        if (EqualityComparer<_T_TYPE>.Default.Equals(default(_T_TYPE), varableType))
        {
            return null;
        }
        return new _T_OBJ()
        {
            variableType = varableType,
            infoStr = noTypeStr
        };
    }
}
