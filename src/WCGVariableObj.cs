using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Formula operand text is "TYPE@info"; it is parsed into a concrete variable on first access.
/// </summary>
[Serializable]
public class WCGVariableObj
{
    // 变量类型
    public EWCGVariableType   variableType;
    // 变量意义
    public string                   infoStr;

    [NonSerialized]
    private bool                    _m_bInit = false;
    [NonSerialized]
    private _AWCGBasicVariableObj   _m_cVariableInfo = null;

    public _AWCGBasicVariableObj variableInfo
    {
        get
        {
            // Parsed at most once. A failed read is logged once and stays null.
            if (!_m_bInit)
            {
                _m_bInit = true;
                _m_cVariableInfo = _AWCGBasicVariableObj.readVariable(variableType, infoStr);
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

    /// <summary>
    /// Splits at the first '@' only, so info may contain more '@' (as OWNER_V does). Returns null when
    /// '@' is missing or at index 0, or for NONE. Unknown names throw.
    /// </summary>
    public static WCGVariableObj readVariable(string _str) 
    {
        int splitIndex = _str.IndexOf('@');
        if (0 >= splitIndex)
        {
            return null;
        }
        string typeStr = _str.Substring(0, splitIndex);
        EWCGVariableType varableType = (EWCGVariableType)Enum.Parse(typeof(EWCGVariableType), typeStr, true);
        string noTypeStr = _str.Substring(splitIndex + 1);
        if (EWCGVariableType.NONE == varableType)
        {
            return null;
        }
        return new WCGVariableObj()
        {
            variableType = varableType,
            infoStr = noTypeStr
        };
    }

    /// <summary>
    /// '*'-separated list. One bad entry makes the whole result null, and an empty string also
    /// gives null.
    /// </summary>
    public static List<WCGVariableObj> readVariablList(string _str)
    {
        List<WCGVariableObj> rec = new List<WCGVariableObj>();
        string[] strs               = _str.Split(new char[] {'*'});
        for (int loop = 0; loop < strs.Length; loop++)
        {
            string _tempStr         = strs[loop];
            int splitIndex          = _tempStr.IndexOf('@');
            if (0 >= splitIndex)
            {
                return null;
            }
            string typeStr          = _tempStr.Substring(0, splitIndex);
            EWCGVariableType varableType = (EWCGVariableType)Enum.Parse(typeof(EWCGVariableType), typeStr, true);
            string noTypeStr        = _tempStr.Substring(splitIndex + 1);
            if (EWCGVariableType.NONE == varableType)
            {
                return null;
            }
            WCGVariableObj newVariableObj = new WCGVariableObj();
            newVariableObj.variableType = varableType;
            newVariableObj.infoStr = noTypeStr;
            rec.Add(newVariableObj);
        }
        return rec;
    }
}
